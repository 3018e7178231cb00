/*
 * Shows the end-of-level result. Score 0 or less takes the failure layout; any positive score
 * takes the success layout. OnInit reads the settlement data, starts the crown animation and shows
 * the Next button only when there is a next level. It then draws the stars and picks the layout.
 * On failure, the score cached on the level, its retry count and whether recovery was already used
 * decide which ad offer appears. The buttons only close the panel or broadcast events: menu load,
 * level load, or an ad request with a purpose.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static LORSAFEN.Extension.Extensions;

namespace QFramework.SpellGame
{
    public class UISpellSettlementData : UIPanelData
    {
        //结算信息
        public ILevel CurLevelCache;
        /// <summary>
        /// The stars earned in this run; 0 or less counts as failure, and 3 or more is passed on as
        /// perfect.
        /// </summary>
        public int Score;
        public bool HasCrown;
    }
    public partial class UISpellSettlement : UIPanel
    {

        private SpellLogicData mSpData;
        //====================================================
        //================	生命周期定义	======================
        //====================================================
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as UISpellSettlementData ?? new UISpellSettlementData();

            mSpData = LogicDataMgr.GetLogicData<SpellLogicData>();

            //基本结算情况
            StartCoroutine(FnCrownAnim(mData.HasCrown));
           // The button's parent is toggled, so the whole button group hides when the run failed
           // or the level has no successor.
           Btn_Next.transform.parent.SetActive(mData.Score > 0 && mData.CurLevelCache.nextLevel != null);
            FnSetScoreDisplay(mData.Score,mData.HasCrown, "");

            // This fires on every fifth game. It also fires when TotalGameNum is 0, since 0 % 5 is
            // 0.
            if (mSpData.PlayerDataCache.TotalGameNum % 5 == 0)
                EventCenter.BroadCast<AdPurpose>((int)EventId.AdReward, AdPurpose.ForForce);
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();

            Btn_Exit.AddOnClick(go => {
                CloseSelf();
                // The panel closes before the menu load is requested.
                EventCenter.BroadCast((int) EventId.LoadMenu);
            });

            Btn_Next.AddOnClick(go => {
                // This reads nextLevel at click time. OnInit hides the button when nextLevel is
                // null, so it is not clickable in that case.
                EventCenter.BroadCast<ILevel>((int)EventId.LoadGameLevel, mData.CurLevelCache.nextLevel);
            });

            Btn_Retry.AddOnClick(go => {
                EventCenter.BroadCast<ILevel>((int)EventId.LoadGameLevel, mData.CurLevelCache);
            });

            Btn_Recovery.AddOnClick(go =>
            {
                EventCenter.BroadCast<AdPurpose>((int)EventId.AdReward, AdPurpose.ForFuHuo);
            });

            Btn_JumpLevel.AddOnClick(go => 
            {
                EventCenter.BroadCast<AdPurpose>((int)EventId.AdReward, AdPurpose.ForJumpLevel);
            });
        }

        //设置分数显示的逻辑
        public void FnSetScoreDisplay(int score,bool hasCrown,string hint)
        {
            MyDebug.Log("得分 = " + score);
            Img_Score1.sprite = score > 0 ? Img_Score1.sprite : Singleton<AtlasManager>.Instance.FnGetSprite("SpellAtlas", "js_xingxinghui");
            Img_Score2.sprite = score > 1 ? Img_Score1.sprite: Singleton<AtlasManager>.Instance.FnGetSprite("SpellAtlas", "js_xingxinghui");
            Img_Score3.sprite = score > 2 ? Img_Score1.sprite : Singleton<AtlasManager>.Instance.FnGetSprite("SpellAtlas", "js_xingxinghui");
            if (score <= 0)
            {
                FnFailure(hint);
            }
            else
            {
                // Scores of 3 or more are passed as perfect; scores 1 and 2 still take the success
                // layout.
                FnSuccess(score>=3,hasCrown);
            }
        }

        private void FnFailure(string hint)
        {
            Tr_Failure.SetActive(true);
            Tr_Success.SetActive(false);

            // A cached level score above -1 never offers a level skip. It offers recovery only if
            // recovery has not been used on this level.
            if (mData.CurLevelCache.Score > -1)
            {
                if (mSpData.CurLevelHasRecovery)
                {
                    Btn_JumpLevel.transform.parent.SetActive(false);
                    Btn_Recovery.transform.parent.SetActive(false);
                    Txt_Recovery.SetActive(false);
                }
                else
                {
                    Btn_JumpLevel.transform.parent.SetActive(false);
                    Btn_Recovery.transform.parent.SetActive(true);
                    Txt_Recovery.SetActive(true);
                    // The count shown comes from global config key 1027 and is inserted into {0}
                    // of the prompt.
                    Txt_Recovery.text = string.Format("观看广告可额外获得{0}次挑战机会",GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>().GetValueById(GlobalDataChildKey.spellballresurgence_1027));
                }
            }
            else
            {
                // A cached score of -1 first compares the retry count with the limit from config
                // id 1026. Reaching or passing the limit offers a level skip in place of recovery.
                if (mData.CurLevelCache.RetryTime >= GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>().GetValueById(1026).TryToIntOrZero())
                {
                    Btn_JumpLevel.transform.parent.SetActive(true);
                    Btn_Recovery.transform.parent.SetActive(false);
                    Txt_Recovery.SetActive(true);
                    Txt_Recovery.text = "观看广告可暂时跳过此关";

                }
                else
                {
                    if (!mSpData.CurLevelHasRecovery)
                    {
                        Btn_JumpLevel.transform.parent.SetActive(false);
                        Btn_Recovery.transform.parent.SetActive(true);
                        Txt_Recovery.SetActive(true);
                        Txt_Recovery.text = string.Format("观看广告可额外获得{0}次挑战机会", GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>().GetValueById(GlobalDataChildKey.spellballresurgence_1027));
                    }
                    else
                    {
                        // Recovery was already used and the retry limit is not reached, so every
                        // offer is hidden.
                        Btn_Recovery.transform.parent.SetActive(false);
                        Btn_JumpLevel.transform.parent.SetActive(false);
                        Txt_Recovery.SetActive(false);
                    }
                }
            }
            GameLogic.Instance.Cls_AudioManager.FnPlayEffect("Audio_Failure",false);

            //随机播放某个动画,播放失败动画
            FnRandomActivePet(Tr_FailPet);
        }

        private void FnSuccess(bool isPerfect,bool hasCrown)
        {
            Btn_Recovery.transform.parent.SetActive(false);
            Btn_JumpLevel.transform.parent.SetActive(false);
            // This hides the parent of the recovery text, unlike the failure path, which toggles
            // the text itself.
            Txt_Recovery.transform.parent.SetActive(false);

            ResLoader loader = ResLoader.Allocate();
            // The effect is created under Tr_SuccEffect, and its local position is then zeroed so
            // it sits on the parent's origin rather than at world zero.
            GameObject successEffect = Object.Instantiate(loader.LoadSync<GameObject>("SuccessEffect"), Vector3.zero, Quaternion.identity, Tr_SuccEffect);
            successEffect.transform.localPosition = Vector3.zero;
            // The loader goes back to the cache right after instantiation; the created effect
            // object stays in the scene.
            loader.Recycle2Cache();

            Tr_Failure.SetActive(false);
            Tr_Success.SetActive(true);

            // A second crown coroutine starts here, in addition to the one OnInit started.
            StartCoroutine(FnCrownAnim(hasCrown));

            GameLogic.Instance.Cls_AudioManager.FnPlayEffect("Audio_Victory",false);

            //随机播放某个动画,播放成功动画
            FnRandomActivePet(Tr_SuccPet);
        }

        /// <summary>
        /// Random.Range with int bounds excludes the upper bound, so the index runs 0 to
        /// childCount-1. The root must have at least one child, or GetChild throws. The chosen
        /// child is activated; other children are left as they are.
        /// </summary>
        private void FnRandomActivePet(Transform petRoot)
        {
            int randomIndex = Random.Range(0, petRoot.childCount);

            petRoot.GetChild(randomIndex).SetActive(true);
        }

        /// <summary>
        /// With a crown, it hides the crown for 0.5 s, then scales it from 0 to 1 over 0.35 s. It
        /// then pulses its Icon child between 0.9 and 1.1, each leg lasting 0.48 s, so one cycle
        /// takes 0.96 s. The loop never ends on its own; Unity stops it when this component is
        /// destroyed or its object is deactivated. Without a crown, it only hides the crown.
        /// </summary>
        IEnumerator FnCrownAnim(bool hasCrown)
        {
            if (hasCrown)
            {
                Rt_Crown.SetActive(false);
                yield return new WaitForSeconds(0.5f);

                Rt_Crown.SetActive(true);
                // Starting at scale 0 makes the following tween read as a pop-in.
                Rt_Crown.SetLocalScaleXY(0, 0);
                Rt_Crown.DOScale(Vector3.one, 0.35f);
                yield return new WaitForSeconds(0.35f);

                Transform animTrans = Rt_Crown.Find("Icon");

                float loopTimer = 0.48f;
                while (true)
                {
                    animTrans.DOScale(new Vector3(0.9f, 0.9f, 0.9f), loopTimer);
                    yield return new WaitForSeconds(loopTimer);
                    animTrans.DOScale(new Vector3(1.1f, 1.1f, 1.1f), loopTimer);
                    yield return new WaitForSeconds(loopTimer);
                }
            }
            else
            {
                Rt_Crown.SetActive(false);
                yield return null;
            }
        }
        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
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

        private UISpellSettlementData mPrivateData = null;

        /// <summary>
        /// Creates an empty data object on demand and mirrors writes into the base panel's mUIData.
        /// </summary>
        public UISpellSettlementData mData
        {
            get { return mPrivateData ?? (mPrivateData = new UISpellSettlementData()); }
            set { mUIData = value; mPrivateData = value; }
        }

        protected override void ClearUIComponents()
        {
            Btn_JumpLevel = null;
            Btn_Recovery = null;
            Btn_Retry = null;
            Btn_Exit = null;
            Btn_Next = null;
            Tr_Success = null;
            Tr_SuccPet = null;
            Img_Title = null;
            Rt_Crown = null;
            Tr_SuccEffect = null;
            Tr_Failure = null;
            Tr_FailPet = null;
            Txt_Recovery = null;
            Img_Score1 = null;
            Img_Score2 = null;
            Img_Score3 = null;
            mData = null;
        }
    }
}
