/*
 * Asks the player whether to watch an ad for more attempts. The prompt shows how many attempts the
 * current level would grant. The count comes from a config string split by '|', where each entry
 * holds chapter_minLevel_maxLevel_count. The first entry whose chapter matches and whose level
 * range includes the level wins; otherwise "10" is shown. Confirm broadcasts an ad request and
 * closes, and Cancel only closes.
 */
using UnityEngine.UI;
using static LORSAFEN.Extension.Extensions;
using System;
using UnityEngine;

namespace QFramework.SpellGame
{
	public class UISpellTimeRecoveryData : UIPanelData
	{
        /// <summary>
        /// This must be set by the caller; OnInit reads its ChapterId and LevelId for the range
        /// lookup.
        /// </summary>
        public ILevel CurLevel;
	}
	public partial class UISpellTimeRecovery : UIPanel
	{
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }


        //====================================================
        //================	生命周期定义	======================
        //====================================================
        protected override void OnInit(IUIData uiData)
		{
            mData = uiData as UISpellTimeRecoveryData ?? new UISpellTimeRecoveryData();

            // The ad request is broadcast before the panel closes.
            Btn_Confirm.AddOnClick(go =>
            {
                EventCenter.BroadCast<AdPurpose>((int)EventId.AdReward, AdPurpose.ForRecovery);
                CloseSelf();
            });

            Btn_Cancle.AddOnClick(go =>
            {
                CloseSelf();
            });

            // This default is shown when no config entry matches the current chapter and level.
            string chanceCount = "10";
            string[] chapterRanges = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>().GetValueById(GlobalDataChildKey.newspellballrecovery_1025).Split('|');
            foreach (var item in chapterRanges)
            {
                // Every entry needs at least four '_' fields, and the first three must be
                // integers; otherwise int.Parse or the indexing throws.
                string[] range = item.Split('_');
                // Both range ends are inclusive. For example, with entry "2_1_10_5" and chapter 2,
                // level 7, the check passes and "5" is shown.
                if (int.Parse(range[0]) == mData.CurLevel.ChapterId && mData.CurLevel.LevelId >= int.Parse(range[1]) && mData.CurLevel.LevelId <= int.Parse(range[2]))
                {
                    // The count is used as text and is not parsed, and break keeps the first
                    // matching entry.
                    chanceCount = range[3];
                    break;
                }
            }

            Txt_Content.text = string.Format("观看广告可增加{0}次挑战机会", chanceCount);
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
		private UISpellTimeRecoveryData mPrivateData = null;

		/// <summary>
		/// Creates an empty data object on demand and mirrors writes into the base panel's mUIData.
		/// </summary>
		public UISpellTimeRecoveryData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UISpellTimeRecoveryData()); }
			set { mUIData = value; mPrivateData = value; }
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
