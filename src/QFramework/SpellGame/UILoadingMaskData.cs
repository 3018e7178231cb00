namespace QFramework.SpellGame
{
	public class UILoadingMaskData : UIPanelData
	{
		public string Content = "加载中";
		/// <summary>
		/// Seconds until the mask closes itself, even if no ad callback closes it first.
		/// </summary>
		public float Delay = 6;
	}
}
