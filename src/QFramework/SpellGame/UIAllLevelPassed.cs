using UnityEngine;
using UnityEngine.UI;

namespace QFramework.SpellGame
{
	/// <summary>
	/// Congratulation shown once per chapter when its last level has been played.
	/// </summary>
	public class UIAllLevelPassed : UIPanel
	{
		public const string NAME = "UIAllLevelPassed";

		[SerializeField] public Image Btn_Close;

		protected override void RegisterUIEvent()
		{
			Btn_Close.AddOnClick(go => CloseSelf());
		}

		protected override void ClearUIComponents()
		{
			Btn_Close = null;
		}
	}
}
