/*
 * Handles the start screen. The start button leads on only while the terms toggle is on, the tips
 * text opens the agreement popup, and the label shows the server-cached version.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.SpellGame
{
	// Generate Id:fd1d4148-e09a-45de-a21a-d3ad7168171a
	public class UIMainElement : UIElement
	{
		[SerializeField] public Image Btn_Start;
		[SerializeField] public Toggle Toggle;
		[SerializeField] public Text Txt_Tips;
		[SerializeField] public Text Txt_Version;

        private void Awake()
        {
            Txt_Tips.AddOnClick(go =>
            {
                UIMgr.OpenPanel<UIAgreement>(UILevel.PopUI);
            });
            Btn_Start.AddOnClick(go =>
            {
                // Sending EnterChapter makes UISpellMain slide to the chapter list; with the
                // toggle off, a tip asks the player to accept the terms first.
                if(Toggle.isOn)
                {
                    this.SendEvent<QSpellMainEventId>(QSpellMainEventId.EnterChapter);
                }
                else
                {
                    UIMgr.GetPanel<UITips>().FnPopupTips("请确认及勾选同意服务条款，即可进入游戏");
                }
            });
            Txt_Version.text = $"V.{LogicDataMgr.GetLogicData<ServerLogicData>().ServerCch.Version}";
        }

		protected override void OnBeforeDestroy()
		{
		}

		public void Clear()
		{
			Btn_Start = null;
			Toggle = null;
			Txt_Tips = null;
			Txt_Version = null;
		}

		public override string ComponentName
		{
			get { return "UIMainElement"; }
		}
    }
}
