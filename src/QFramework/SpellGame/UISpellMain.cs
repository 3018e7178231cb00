/*
 * Hosts the main, chapter and page elements and slides between them as messages and the back
 * button select them. The header shows power, total stars and crowns only away from the main
 * element. Clouds drift left and wrap around, and a settings submenu slides between two anchors.
 * OnInit must run before Update or OnShow, since both read the logic data and max power it caches.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LORSAFEN.Extension;

namespace QFramework.SpellGame
{
	// Generate Id:834eeca8-70e7-4138-81c7-3373904e0064
	public class UISpellMain : UIPanel
	{
		public const string NAME = "UISpellMain";

		[SerializeField] public Canvas AllwayBack;
		[SerializeField] public RectTransform Rt_YunPos1;
		[SerializeField] public RectTransform Rt_YunPos2;
		[SerializeField] public RectTransform Rt_Yun1;
		[SerializeField] public RectTransform Rt_Yun2;
		[SerializeField] public UIMainElement UIMainElement;
		[SerializeField] public UIChapterElement UIChapterElement;
		[SerializeField] public UIPageElement UIPageElement;
		[SerializeField] public RectTransform Tr_Power;
		[SerializeField] public UIButton Btn_Add;
		[SerializeField] public Text Txt_Power;
		[SerializeField] public RectTransform Tr_Star;
		[SerializeField] public Text Txt_Star;
		[SerializeField] public RectTransform Tr_Crown;
		[SerializeField] public Text Txt_Crown;
		[SerializeField] public RectTransform Tr_SubSetting;
		[SerializeField] public UIButton Btn_Audio;
		[SerializeField] public UIButton Btn_Music;
		[SerializeField] public RectTransform Tr_SettingShowPos;
		[SerializeField] public RectTransform Tr_SettingHidePos;
		[SerializeField] public UIButton Btn_Setting;
		[SerializeField] public Image Btn_Back;

		/// <summary>
		/// EnterChapter comes from UIMainElement and SelectChapter from UIChapterElement. msgRef is
		/// read only for SelectChapter, which arrives as a QMsgSpell.
		/// </summary>
		protected override void ProcessMsg(int eventId, QMsg msg) {
			QMsgSpell msgRef = msg as QMsgSpell;
			switch ((QSpellMainEventId)eventId) {
				case QSpellMainEventId.EnterChapter:
					FnShowElement(UIChapterElement);
					break;
				case QSpellMainEventId.SelectChapter:
					UIPageElement.FnShowChapterPage(msgRef.Chapter);
					FnShowElement(UIPageElement);
					break;
			}
		}

		/// <summary>
		/// Starts at -1 so the first Update always writes the power text.
		/// </summary>
		private int mCurDispPower = -1;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UISpellMainData ?? new UISpellMainData();
			AllwayBack.overrideSorting = true;

			gControl = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>();
			mMaxPower = gControl.GetValueById((int)GlobalDataType.AllPowerNumMax).TryToIntOrZero();
			mSpellLogicData = LogicDataMgr.GetLogicData<SpellLogicData>();
			mSettingTweener = null;
			mCurUIElement = null;
			// Scales the screen width to a 750-unit height, for example 1920×1080 gives about
			// 1333. Sliding elements by this amount moves them fully off screen.
			mUIWidth = 750f / Screen.height * Screen.width;
			Btn_Audio.transform.Find("XieGan").SetActive(mSpellLogicData.AudioCch.IsAudioOff);
			Btn_Music.transform.Find("XieGan").SetActive(mSpellLogicData.AudioCch.IsMusicOff);
			FnShowElement(UIMainElement);
			GameLogic.Instance.Cls_AudioManager.FnPlayBg("Audio_BgMain");
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();
			Btn_Setting.AddOnClick(go =>
			{
				FnDisplaySetting(!Tr_SubSetting.gameObject.activeInHierarchy);
			});

			Btn_Back.AddOnClick(go =>
			{
				// From a page the back button returns to the chapter list, and from anywhere else
				// to the main element.
				UIElement showElement = mCurUIElement is UIPageElement ? UIChapterElement : UIMainElement;
				FnShowElement(showElement);
			});

			Btn_Add.AddOnClick(go =>
			{
				UIManager.Instance.OpenUI<UISpellPower>(UILevel.Forward);
			});

			Btn_Audio.AddOnClick(go =>
			{
				// Each indicator is set to the inverse of the off flag as read before the
				// broadcast.
				Btn_Audio.transform.Find("XieGan").SetActive(!mSpellLogicData.AudioCch.IsAudioOff);
				EventCenter.BroadCast(EventID.OnAudioOff, true);
			});

			Btn_Music.AddOnClick(go =>
			{
				Btn_Music.transform.Find("XieGan").SetActive(!mSpellLogicData.AudioCch.IsMusicOff);
				EventCenter.BroadCast(EventID.OnMusicOff, true);
			});
			// Registers event ids 3000, 3001 and 3002; the upper bound is exclusive.
			for (int eventId = 3000; eventId < 3003; eventId++)
			{
				this.RegisterEvent<int>(eventId);
			}
		}

		private void OnEnable()
		{
			UIPageElement.FnRefreshAll();
		}
		private void Update()
		{
			if(mCurDispPower != mSpellLogicData.PowerCch.ResidualPower)
			{
				mCurDispPower = mSpellLogicData.PowerCch.ResidualPower;
				Txt_Power.text = mSpellLogicData.PowerCch.ResidualPower.ToString() + "/" + mMaxPower.ToString();
			}
			FnCloudAnim();
		}

		private Vector3 mCloudStep;
		private void FnCloudAnim()
		{
			// Moves the clouds 0.8 world units per second leftward. A cloud that passes
			// Rt_YunPos1's x jumps to Rt_YunPos2's x, which makes the loop.
			mCloudStep = Time.deltaTime * Vector3.left * 0.8f;
			Rt_Yun1.position += mCloudStep;
			Rt_Yun2.position += mCloudStep;
			if (Rt_Yun1.position.x <= Rt_YunPos1.position.x)
			{
				Rt_Yun1.position = new Vector3(Rt_YunPos2.position.x, Rt_Yun1.position.y, Rt_Yun1.position.z);
			}
			if (Rt_Yun2.position.x <= Rt_YunPos1.position.x)
			{
				Rt_Yun2.position = new Vector3(Rt_YunPos2.position.x, Rt_Yun2.position.y, Rt_Yun2.position.z);
			}
		}

		private void FnShowElement(UIElement ShowElement)
		{
			// Reselecting the current element does nothing, which also skips the click sound.
			if(ShowElement == mCurUIElement)
			{
				return;
			}
			EventCenter.BroadCast(EventID.OnAudioClick, true);
			if (mCurUIElement != null)
			{
				if (ShowElement is UIMainElement)
				{
					UIMainElement.SetActive(true);
				}
				else if (ShowElement is UIChapterElement)
				{
					UIChapterElement.SetActive(true);
				}
				else
				{
                    UIPageElement.SetActive(true);
				}
				// Kill(true) completes a running slide before killing it, so its OnComplete still
				// hides the old element and clears the tweener field.
				mUIElementHideTweener?.Kill(true);
				mUIElementShowTweener?.Kill(true);
				UIElement hideElement = mCurUIElement;
				// The current element slides left by one screen width while the target starts one
				// width to the right and slides to zero, both over 0.5s.
				mUIElementHideTweener = hideElement.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-mUIWidth, 0),0.5f).OnComplete(() =>
				{
					mUIElementHideTweener = null;
					hideElement.SetActive(false);
				});

				ShowElement.GetComponent<RectTransform>().anchoredPosition = new Vector2(mUIWidth, 0);
				mUIElementShowTweener = ShowElement.GetComponent<RectTransform>().DOAnchorPos(Vector3.zero, 0.5f);
				ShowElement.SetActive(true);
				mUIElementShowTweener.OnComplete(() =>
				{
					mUIElementShowTweener = null;
				});
			}
			else
			{
				// The first call, when nothing is shown yet, places the target at once with no
				// slide and activates only that element.
				ShowElement.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
				UIMainElement.SetActive(ShowElement is UIMainElement);
				UIChapterElement.SetActive(ShowElement is UIChapterElement);
				UIPageElement.SetActive(ShowElement is UIPageElement);

			}
			bool isMain = ShowElement is UIMainElement;
			Btn_Back.SetActive(!isMain);
			Btn_Setting.SetActive(isMain);
			Tr_Power.SetActive(!isMain);
			Tr_Crown.SetActive(!isMain);
			Tr_Star.SetActive(!isMain);
			// Forced so that a running settings tween cannot block closing the submenu on each
			// switch.
			FnDisplaySetting(false, true);
			mCurUIElement = ShowElement;
		}

		private UIElement mCurUIElement;
		private float mUIWidth;
		private SpellLogicData mSpellLogicData;
		private GlobalDataControl gControl;
		private int mMaxPower;

		private void FnDisplaySetting(bool show, bool isForce = false)
		{
			// Forcing kills a running tween without completing it; otherwise requests are ignored
			// until the current tween ends.
			if(isForce && mSettingTweener != null)
			{
				mSettingTweener.Kill();
				mSettingTweener = null;
			}
			if(mSettingTweener != null)
			{
				return;
			}
			if (!show)
			{
				mSettingTweener = Tr_SubSetting.DOMove(Tr_SettingHidePos.position, 0.3f).OnComplete(() =>
				{
					mSettingTweener = null;
					Tr_SubSetting.SetActive(false);
				});
			}
			else
			{
				// Activated before the slide so the submenu is visible while moving; the hide path
				// deactivates it only after its tween completes.
				Tr_SubSetting.SetActive(true);
				mSettingTweener = Tr_SubSetting.DOMove(Tr_SettingShowPos.position, 0.3f).OnComplete(() =>
				{
					mSettingTweener = null;
				});
			}
		}
		private Tweener mSettingTweener;
		private Tweener mUIElementShowTweener;
		private Tweener mUIElementHideTweener;

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
			// The add-power button shows only while power is below the configured maximum.
			Btn_Add.SetActive(mSpellLogicData.PowerCch.ResidualPower < mMaxPower);
			Txt_Power.text = mSpellLogicData.PowerCch.ResidualPower.ToString() + "/" + mMaxPower.ToString();
			int star = 0;
			int crown = 0;
			// Stars add only positive level scores, so unplayed levels (-1) count nothing, and
			// crowns count levels with GotCrown set.
			foreach (var levelList in mSpellLogicData.LevelCchDic.Values)
			{
				foreach (var level in levelList)
				{
					star += (level.Score > 0 ? level.Score : 0);
					crown += (level.GotCrown ? 1 : 0);
				}
			}
			Txt_Crown.text = crown.ToString();
			Txt_Star.text = star.ToString();
			if(mCurUIElement is UIPageElement)
			{
				(mCurUIElement as UIPageElement).FnAutoTuning();
			}
		}

		protected override void OnHide() {}

		protected override void OnClose()
		{
		}

		#region UIData

		private UISpellMainData mPrivateData = null;

		public UISpellMainData mData
		{
			get
			{
				// Lazily creates data when none is set, including after ClearUIComponents sets it
				// to null.
				return mPrivateData ?? (mPrivateData = new UISpellMainData());
			}
			set
			{
				// Keeps the base class's mUIData in step with the typed copy.
				mUIData = value;
				mPrivateData = value;
			}
		}

		#endregion


		protected override void ClearUIComponents() {
			AllwayBack = null;
			Rt_YunPos1 = null;
			Rt_YunPos2 = null;
			Rt_Yun1 = null;
			Rt_Yun2 = null;
			UIMainElement = null;
			UIChapterElement = null;
			UIPageElement = null;
			Tr_Power = null;
			Btn_Add = null;
			Txt_Power = null;
			Tr_Star = null;
			Txt_Star = null;
			Tr_Crown = null;
			Txt_Crown = null;
			Tr_SubSetting = null;
			Btn_Audio = null;
			Btn_Music = null;
			Tr_SettingShowPos = null;
			Tr_SettingHidePos = null;
			Btn_Setting = null;
			Btn_Back = null;
			
			mData = null;
		}
	}
}
