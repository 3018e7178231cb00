/*
 * Shows the player's remaining power against its configured maximum, plus an mm:ss countdown taken
 * from SpellLogicData. OnInit caches the logic data and the global config control before filling
 * the texts once. It also hides the ad-reward button and title when the server reports no ad
 * platform. Update polls the countdown every frame but redraws only when its whole-second value
 * changes. The ad button only broadcasts a request, so the shown values change only through the
 * logic data.
 */
using UnityEngine;
using UnityEngine.UI;
using static LORSAFEN.Extension.Extensions;

namespace QFramework.SpellGame
{
	public class UISpellPowerData : UIPanelData
	{
	}
	public partial class UISpellPower : UIPanel
	{
		private SpellLogicData mSpellLogicData;

		/// <summary>
		/// The last whole-second countdown value drawn; Update compares against it to limit redraws
		/// to once per second.
		/// </summary>
		private int CountDownTimer;

		//控制对象
		private GlobalDataControl gControl;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}


		//====================================================
		//================	生命周期定义	======================
		//====================================================
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISpellPowerData ?? new UISpellPowerData();
			
			mSpellLogicData = LogicDataMgr.GetLogicData<SpellLogicData>();
			gControl = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>();

			Txt_PowerCount.text = "X" + gControl.GetValueById((int)GlobalDataType.PowerRecoveryNum).TryToIntOrZero();
			// This must be set before FnSetPower, which formats this cached value rather than
			// reading the logic data.
			CountDownTimer = (int)mSpellLogicData.PowerCDTimer;
			FnSetPower();

			// An AdPlatform of 0 hides both the watch-ad button and its reward title for the whole
			// life of the panel.
			if (LogicDataMgr.GetLogicData<ServerLogicData>().ServerCch.AdPlatform == 0)
			{
				Btn_Look.SetActive(false);
				Tr_RewardTitle.SetActive(false);
			}
				
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();
			Btn_Close.AddOnClick(go => { CloseSelf(); });
			Btn_Look.AddOnClick(go =>
			{
				EventCenter.BroadCast<AdPurpose>((int)EventId.AdReward, AdPurpose.ForPower);
			});
		}


		private void Update()
		{
			// The cast truncates the float timer, so readings of 59.9 and 59.1 both give 59 and
			// trigger no redraw.
			if (CountDownTimer !=  (int)mSpellLogicData.PowerCDTimer)
			{
				CountDownTimer= (int)mSpellLogicData.PowerCDTimer;
				FnSetPower();
			}
		}
		//====================================================
		//================		UI逻辑定义	==================
		//====================================================
		private void FnSetPower()
		{
			int totalSeconds = CountDownTimer;
			// Each part is padded to two digits by splitting out its digits. For example, 125
			// seconds gives minutes 2 and seconds 5, shown as "02:05". At 100 minutes or more,
			// minutes/10 has two digits, so three digits are printed.
			int minutes= totalSeconds / 60;
			int seconds = totalSeconds %60;

            Txt_CountDown.text = (minutes /10).ToString()+ (minutes % 10).ToString() + ":" + (seconds / 10).ToString() + (seconds % 10).ToString();

            Txt_Power.text = mSpellLogicData.PowerCch.ResidualPower.ToString() + "/" + gControl.GetValueById((int)GlobalDataType.AllPowerNumMax).TryToIntOrZero();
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


		//====================================================
		//================		公有的属性定义	================
		//====================================================
		private UISpellPowerData mPrivateData = null;
		public UISpellPowerData mData
		{
			// Creates an empty data object on demand, so mData is never null even after
			// ClearUIComponents assigns null.
			get { return mPrivateData ?? (mPrivateData = new UISpellPowerData()); }
			// Also writes the base panel's mUIData, so both references stay on the same object.
			set { mUIData = value; mPrivateData = value; }
		}
		protected override void ClearUIComponents()
		{
			Btn_Look = null;
			Btn_Close = null;
			Txt_Power = null;
			Txt_CountDown = null;
			Tr_RewardTitle = null;
			Txt_PowerCount = null;
			Txt_Count = null;
			mData = null;
		}
	}
}
