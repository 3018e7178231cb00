using UnityEngine;
using UnityEngine.UI;

namespace QFramework.SpellGame
{
	/// <summary>
	/// Shows a message (network or ad errors) until the player closes it.
	/// </summary>
	public class UIInfoTips : UIPanel
	{
		public const string NAME = "UIInfoTips";

		[SerializeField] public Text Txt_Content;
		[SerializeField] public Image Btn_Close;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UIInfoTipsData ?? new UIInfoTipsData();
		}

		protected override void RegisterUIEvent()
		{
			Btn_Close.AddOnClick(go => CloseSelf());
		}

		protected override void OnOpen(IUIData uiData)
		{
			// Opening it again while it is up shows the newer message.
			if (uiData is UIInfoTipsData) mData = (UIInfoTipsData)uiData;
			Txt_Content.text = mData.Content;
		}

		private UIInfoTipsData mPrivateData = null;
		public UIInfoTipsData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UIInfoTipsData()); }
			set { mUIData = value; mPrivateData = value; }
		}
		protected override void ClearUIComponents()
		{
			Txt_Content = null;
			Btn_Close = null;
			mData = null;
		}
	}
}
