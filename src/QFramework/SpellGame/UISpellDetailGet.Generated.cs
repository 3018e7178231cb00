/*
 * Asks the player to confirm before getting a detail answer. Cancle only closes the panel. Confirm
 * broadcasts SpellFreeFyDetailAnswer with AdPurpose.ForAnswer, then broadcasts RefreshSpellRemaind
 * with false, and closes the panel only after both broadcasts.
 */
namespace QFramework.SpellGame
{
	using global::UnityEngine;
	using global::UnityEngine.UI;
	using QFramework;
	
	// Generate Id:3b196959-4f92-4b0e-9092-b5da71d237bf
	public partial class UISpellDetailGet
	{
		public const string NAME = "UISpellDetailGet";
		[SerializeField]
		public UnityEngine.UI.Text Txt_Content;
		[SerializeField]
		public UnityEngine.UI.Image Btn_Cancle;
		[SerializeField]
		public UnityEngine.UI.Image Btn_Confirm;
		
		private UISpellDetailGetData mPrivateData = null;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISpellDetailGetData ?? new UISpellDetailGetData();
			Btn_Cancle.AddOnClick(go =>
			{
				CloseSelf();
			});
			Btn_Confirm.AddOnClick(go =>
			{
				EventCenter.BroadCast(UIEvent.SpellFreeFyDetailAnswer, AdPurpose.ForAnswer);
				EventCenter.BroadCast(UIEvent.RefreshSpellRemaind, false);
				CloseSelf();
			});
		}
		protected override void OnOpen(IUIData uiData)
		{
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
		}
		/// <summary>
		/// Setting stores the value in both the base mUIData and the typed field. Once
		/// ClearUIComponents has nulled it, reading it creates a fresh default instance.
		/// </summary>
		public UISpellDetailGetData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UISpellDetailGetData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			Txt_Content = null;
			Btn_Cancle = null;
			Btn_Confirm = null;
			
			mData = null;
		}
	}
}
