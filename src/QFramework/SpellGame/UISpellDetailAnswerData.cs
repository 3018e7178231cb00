namespace QFramework.SpellGame
{
	public class UISpellDetailAnswerData : UIPanelData
	{
		/// <summary>
		/// The level's hint; ';' separates its lines.
		/// </summary>
		public string DetailHint = "";
	}
}
