/*
 * A pause panel shown during a level. OnInit reads the sound-effect and music flags from
 * SpellLogicData and shows each button's "Xiegan" child when that sound is off. The audio buttons
 * update that child and broadcast a toggle request. Menu closes the panel and asks for the menu.
 * Continue closes the panel and broadcasts two false events. Retry reloads the cached level.
 */
using UnityEngine;
using static LORSAFEN.Extension.Extensions;

namespace QFramework.SpellGame
{
	public class UISpellStopData : UIPanelData
	{
        /// <summary>
        /// The level that was paused; Retry passes it back with LoadGameLevel.
        /// </summary>
        public ILevel CurLevelCache;
    }
	public partial class UISpellStop : UIPanel
	{
        private SpellLogicData mSpellLogicData;
        //====================================================
        //================	生命周期定义	======================
        //====================================================
        protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}


		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISpellStopData ?? new UISpellStopData();

            mSpellLogicData = LogicDataMgr.GetLogicData<SpellLogicData>();

            // The "Xiegan" child is active exactly when the matching sound is off, so it marks the
            // muted state.
            Btn_Audio.transform.Find("Xiegan").SetActive(mSpellLogicData.AudioCch.IsAudioOff);
            Btn_Music.transform.Find("Xiegan").SetActive(mSpellLogicData.AudioCch.IsMusicOff);
        }

        protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

            Btn_Audio.AddOnClick(go =>
                {
                    // The child is set from the flag as read before the broadcast. This shows the
                    // state the toggle request is expected to produce, without waiting for the
                    // handler.
                    Btn_Audio.transform.Find("Xiegan").SetActive(!mSpellLogicData.AudioCch.IsAudioOff);
                    EventCenter.BroadCast<bool>((int)EventId.SetAudio, true);
                });

            Btn_Music.AddOnClick(go =>
                {
                    Btn_Music.transform.Find("Xiegan").SetActive(!mSpellLogicData.AudioCch.IsMusicOff);
                    EventCenter.BroadCast<bool>((int)EventId.SetMusic, true);
                });

            Btn_Menu.AddOnClick(go => 
            {
                CloseSelf();
                EventCenter.BroadCast((int)EventId.LoadMenu);
            });
            Btn_Continue.AddOnClick(go => 
            {
                CloseSelf();
                // Two events go out, both with false, and the panel closes first.
                EventCenter.BroadCast<bool>((int)EventId.JugdeContinueOrPause, false);
                EventCenter.BroadCast<bool>((int)EventId.ContinueOrPause, false);
            });
            Btn_Retry.AddOnClick(go => 
            {
                // The same level is reloaded. This handler does not close the panel.
                EventCenter.BroadCast<ILevel>((int)EventId.LoadGameLevel, mData.CurLevelCache);
            });
        }


		//====================================================
		//================		UI逻辑定义	==================
		//====================================================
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


		//====================================================
		//================		公有的属性定义	================
		//====================================================
		private UISpellStopData mPrivateData = null;
		/// <summary>
		/// Creates an empty data object on demand and mirrors writes into the base panel's mUIData.
		/// </summary>
		public UISpellStopData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UISpellStopData()); }
			set { mUIData = value; mPrivateData = value; }
		}
		protected override void ClearUIComponents()
		{
			Btn_Retry = null;
			Btn_Menu = null;
			Btn_Continue = null;
			Btn_Audio = null;
			Btn_Music = null;
			mData = null;
		}
	}
}
