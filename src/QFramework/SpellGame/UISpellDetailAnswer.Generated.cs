/*
 * Shows a detail hint as text and closes on request. OnInit takes the passed data or a default,
 * formats its DetailHint into Txt_Content, and wires Btn_Close to close the panel and then
 * broadcast RefreshSpellRemaind with false.
 */
namespace QFramework.SpellGame
{
	using System;
	using global::UnityEngine;
	using global::UnityEngine.UI;
	using QFramework;
	
	// Generate Id:f96eac01-9124-45c9-9fe5-3ac06a337abb
	public partial class UISpellDetailAnswer
	{
		public const string NAME = "UISpellDetailAnswer";
		[SerializeField]
		public UnityEngine.UI.Text Txt_Content;
		[SerializeField]
		public UnityEngine.UI.Image Btn_Close;
		
		private UISpellDetailAnswerData mPrivateData = null;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISpellDetailAnswerData ?? new UISpellDetailAnswerData();
			Btn_Close.AddOnClick(go =>
			{
				CloseSelf();
				EventCenter.BroadCast(UIEvent.RefreshSpellRemaind, false);
			});
			// Tabs are stripped and ';' splits the hint into lines: the first segment is followed
			// by a blank line and empty later segments are skipped, so "a;b;;c" becomes "a",
			// blank, "b", "c".
			mData.DetailHint = mData.DetailHint.Replace("\t", "");
			string[] DescArray = mData.DetailHint.Split(';');
			Txt_Content.text = DescArray[0] + "\n";
			for (int i = 1; i < DescArray.Length; i++)
			{
				if (!string.IsNullOrEmpty(DescArray[i]))
				{
					Txt_Content.text += "\n" + DescArray[i];
				}
			}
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
		public UISpellDetailAnswerData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UISpellDetailAnswerData());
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
			Btn_Close = null;
			
			mData = null;
		}
	}
}
