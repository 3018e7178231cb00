using UnityEngine;
using UnityEngine.UI;

namespace QFramework.SpellGame
{
	/// <summary>
	/// The terms of service, opened from the main page's agreement text.
	/// </summary>
	public class UIAgreement : UIPanel
	{
		public const string NAME = "UIAgreement";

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
