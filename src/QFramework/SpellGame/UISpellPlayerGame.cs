/*
 * Runs one level of a cannon game inside a UI panel: it builds the level's balls and barriers from
 * mData.ObjList, keeps a queue of inactive shot balls, and turns a leftward drag on Rt_Player into
 * the cannon's angle and launch speed. Each fired ball is tracked in mPlayerShootingList, drawing
 * a dotted trail until its first collision, and Update recycles it once it has rested for 2
 * seconds or its fuse time runs out. The level is won when CorrectBallTransList empties and lost
 * when shots run out with none in flight; either way FnSettlement opens the settlement panel. A
 * 60-second crown countdown decides the crown, and Recovery and FuHuo messages add shots by
 * cloning more balls into the queue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using LORSAFEN.Extension;
using System.Linq;
using System;
using UnityEngine.EventSystems;

namespace QFramework.SpellGame
{
    public class UISpellPlayerGame : UIPanel
    {
        /// <summary>
        /// Per-shot state created in FnDoShoot and read each frame by Update until the ball is
        /// recycled and removed from mPlayerShootingList.
        /// </summary>
        public class ShootingBallBind
        {
            public Rigidbody2D rigid;
            public float stopTimer;  //小球静止计时器，当此计时器小于0.3f，表示小球处于静止状态
            /// <summary>
            /// Starts at the configured fuse time in FnDoShoot and counts down in unscaled seconds;
            /// when it reaches zero the ball is recycled whether or not it is still moving.
            /// </summary>
            public float forceRecycleTimer;
            /// <summary>
            /// Set by OnColliderEnter2DCallback on the ball's first collision; it ends the trail
            /// loop in FnShowTrack, and while it is false for an active fired ball FnDoShoot
            /// refuses to fire.
            /// </summary>
            public bool isStopDrawTrack;
        }
        public const string NAME = "UISpellPlayerGame";
        #region inspector object
        /// <summary>
        /// The children of Tr_Yun scroll left in FnCloudEffect; Tr_YunPos1 and Tr_YunPos2 give the
        /// x positions where a child wraps and where it reappears.
        /// </summary>
        [SerializeField]
        public RectTransform Tr_Yun;     //移动
        [SerializeField]
        public RectTransform Tr_YunPos1;
        [SerializeField]
        public RectTransform Tr_YunPos2;
        /// <summary>
        /// Template for trail dots; the inactive siblings under its parent are reused by
        /// FnShowTrack before any new copy is made.
        /// </summary>
        [SerializeField]
        public RectTransform Tr_Point;     //障碍物根结点
        /// <summary>
        /// Parent for every level object, every shot ball and the recycle effect spawned in Update.
        /// </summary>
        [SerializeField]
        public RectTransform Rt_Objects; 
        /// <summary>
        /// Gets a PointerEventHandler in OnInit, so drags that start on this area aim and fire the
        /// cannon.
        /// </summary>
        [SerializeField]
        public RectTransform Rt_Player; 
        /// <summary>
        /// Rotated by the drag angle, and each loaded ball waits at its position; FnShowPaoTouAnim
        /// shifts its localPosition for recoil.
        /// </summary>
        [SerializeField]
        public RectTransform Tr_DaPao; 
        [SerializeField]
        public RectTransform Rt_PaoTou;
        /// <summary>
        /// Its width grows from OpObjMinLength to OpObjMaxLength with drag strength, and its right
        /// direction is the launch direction.
        /// </summary>
        [SerializeField]
        public RectTransform Tr_PaoGan; 
        /// <summary>
        /// A ball is moved here at the moment of firing, and the aiming line starts here.
        /// </summary>
        [SerializeField]
        public RectTransform Tr_ShootPos;
        [SerializeField]
        public RectTransform UIAuxiliaryLine;
        [SerializeField]
        public RectTransform Tr_PaoKouEffect; 
        [SerializeField]
        public UIButton Btn_Stop;
        /// <summary>
        /// Shows the number of shots left, mNumShootCount, not a time.
        /// </summary>
        [SerializeField]
        public Text Txt_Time;
        /// <summary>
        /// Hidden when the ad platform is 0 and after a Recovery message; when clicked it opens the
        /// recovery panel.
        /// </summary>
        [SerializeField]
        public Image Btn_AddTime;
        [SerializeField]
        public Image Btn_CrownSpec;
        [SerializeField]
        public Text Txt_CrownSpec;
        /// <summary>
        /// Shows the crown countdown, first as plain seconds and then as mm:ss from Update.
        /// </summary>
        [SerializeField]
        public Text Txt_CrownTime;
        [SerializeField]
        public Image Img_Crown;
        [SerializeField]

        public UIButton Btn_Detail;
        #endregion

        #region UIEvent
        /// <summary>
        /// Drag messages go to the same handlers that the pointer handler calls directly, and only
        /// those cases use ex_msg. Recovery and FuHuo add shots by cloning inactive balls into
        /// mPlayerRigidList, because FnInitShoot can only load a ball while the queue still holds
        /// one.
        /// </summary>
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
            var ex_msg = msg as QMsgSpellGame;
            switch ((QSpellGameEventId)eventId)
            {
                case QSpellGameEventId.OnBeginDraging:
                    OnBeginDragCallback(ex_msg.EventData);
                    break;
                case QSpellGameEventId.OnDraging:
                    OnDragCallback(ex_msg.EventData);
                    break;
                case QSpellGameEventId.OnDragEnd:
                    OnEndDragCallback(ex_msg.EventData);
                    break;
                case QSpellGameEventId.Recovery:
                    {
                        // Entries are separated by '|' and each reads
                        // chapter_firstLevel_lastLevel_count. The first entry whose chapter
                        // matches and whose inclusive level range holds the current level gives
                        // the count. For example, "2_1_10_3" at chapter 2, level 5 adds 3 shots,
                        // and if no entry matches addCount stays 0.
                        var tList = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>().GetValueById(GlobalDataChildKey.newspellballrecovery_1025).Split('|');
                        int addCount = 0;
                        foreach (var item in tList)
                        {
                            var alist = item.Split('_');
                            if (int.Parse(alist[0]) == mData.CurLevelCache.ChapterId && mData.CurLevelCache.LevelId >= int.Parse(alist[1]) && mData.CurLevelCache.LevelId <= int.Parse(alist[2]))
                            {
                                addCount = int.Parse(alist[3]);
                                break;
                            }
                        }

                        mNumShootCount += addCount;
                        // Clones are copied from whichever ball is loaded now and kept inactive
                        // until FnInitShoot dequeues them.
                        for (int i = 0; i < addCount; ++i)
                        {
                            var tNewGo = Instantiate(mPlayerRigid.gameObject, mPlayerRigid.transform.parent);
                            tNewGo.name = "(Recovery)" + "shootBall" + i;
                            tNewGo.SetActive(false);
                            mPlayerRigidList.Enqueue(tNewGo.GetComponent<Rigidbody2D>());
                        }

                        Txt_Time.text = mNumShootCount.ToString();
                        // Hides the add-shots button once the recovery has been granted.
                        Btn_AddTime.SetActive(false);
                    }
                    break;
                // Revive: the settlement panel is closed, a single configured count is added, that
                // many balls are cloned, and FnInitShoot loads the next one. This clears
                // IsInShooting, which stayed true when the shots ran out because FnInitShoot had
                // found the queue empty.
                case QSpellGameEventId.FuHuo:
                    {
                        UIManager.Instance.CloseUI<UISpellSettlement>();
                        var count = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>().GetValueById(GlobalDataChildKey.spellballresurgence_1027).TryToIntOrZero();
                        mNumShootCount += count;
                        Txt_Time.text = mNumShootCount.ToString();
                        for (int i = 0; i < count; ++i)
                        {
                            var tNewGo = Instantiate(mPlayerRigid.gameObject, mPlayerRigid.transform.parent);
                            tNewGo.name = "(Recovery)" + "shootBall" + i;
                            tNewGo.SetActive(false);
                            mPlayerRigidList.Enqueue(tNewGo.GetComponent<Rigidbody2D>());
                        }
                        FnInitShoot();
                    }
                    break;
            }
        }
        #endregion

        #region private member
        /// <summary>
        /// Allocated in OnInit and recycled in OnBeforeDestroy; every LoadSync in this panel goes
        /// through it.
        /// </summary>
        ResLoader loader;
        private float OpObjMinLength = 20f; //指向对象的最小长度
        private float OpObjMaxLength = 50f; //指向对象的最大长度
        /// <summary>
        /// The speed and drag-pixel defaults are overwritten from config in OnInit. The drag
        /// length, clamped between the two pixel bounds, maps linearly onto the speed range.
        /// </summary>
        private float mMaxSpeed = 10f;
        private float mMinDragPixel = 20f;
        private float mMaxDragPixel = 100f;
        /// <summary>
        /// Seconds left to earn the crown. Update counts it down only during Play and only on
        /// frames where the out-of-shots check does not fire.
        /// </summary>
        private float mCrownTimer = 60f;

        private Dictionary<SpellObject, RectTransform> BarrierTransDic; //障碍物容器
        private Dictionary<SpellObject, RectTransform> BallTransDic;  //小球容器
        /// <summary>
        /// The win condition is this list becoming empty: OnTriggerEnter2DCallback removes each
        /// ball that is hit, and FnSettlement scores only when nothing is left.
        /// </summary>
        private List<RectTransform> CorrectBallTransList;  //正确小球对象

        private int mNumShootCount; //射击次数

        /// <summary>
        /// The ball loaded in the cannon; FnInitShoot replaces it with the next one from the queue,
        /// while the fired ball stays reachable through its ShootingBallBind.
        /// </summary>
        private Rigidbody2D mPlayerRigid; //玩家对应的小球对象
        /// <summary>
        /// Inactive balls waiting to be loaded. Each ball is fired at most once, since recycled
        /// balls are deactivated and never enqueued again.
        /// </summary>
        private Queue<Rigidbody2D> mPlayerRigidList;
        private List<ShootingBallBind> mPlayerShootingList;
        private GlobalDataControl gControl;
        UIAuxiliaryLine mAuxiliaryLine; //射击辅助线

        private string mSpeakAsset;

        private float mMinSpeed;
        private Vector2 mDaPaoScreenPos;
        /// <summary>
        /// Set in FnDoShoot and cleared only by FnInitShoot. It blocks aiming and firing in
        /// between, and it gates the out-of-shots check in Update.
        /// </summary>
        private bool IsInShooting; //如果已发射的球未销毁或未静止
        /// <summary>
        /// A waiting ball has gravity 0, and FnDoShoot gives it this scale only when it is fired.
        /// </summary>
        private float mGravityScale;

        private SpellLogicData mSpellLogicData;
        private GameObject PaoKouEffect;
        /// <summary>
        /// mCrownTimer cut to whole seconds, so the text is rebuilt only when it changes;
        /// FnGetCrown also reads it.
        /// </summary>
        private int mIntCrownTime;
        /// <summary>
        /// FnShowTrack moves the current list into mLastPointTrackList at the start of each shot.
        /// When a shot's trail ends, whatever mLastPointTrackList holds at that moment is hidden,
        /// so older dots disappear and the newest trail stays.
        /// </summary>
        List<RectTransform> mCurPointTrackList;
        List<RectTransform> mLastPointTrackList;
        #endregion

        protected override void OnInit(IUIData uiData)
        {
            // The order of setup matters: mData gives the level id, gControl must be set before
            // FnGetShootCount, and mNumShootCount must be known before FnCreatGameObject, which
            // clones that many balls and creates mPlayerShootingList for Update.
            mData = uiData as UISpellPlayerGameData ?? new UISpellPlayerGameData();

            mCurPointTrackList = new List<RectTransform>();
            mLastPointTrackList = new List<RectTransform>();

            // Packs chapter and level into one id; for example, chapter 3, level 12 gives 30012.
            int levelId = mData.CurLevelCache.ChapterId * 10000 + mData.CurLevelCache.LevelId;
            mSpeakAsset = global::GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<FBDataControl>().FnGetDataById(levelId).SpeakAsset;
            mSpellLogicData = LogicDataMgr.GetLogicData<SpellLogicData>();
            gControl = global::GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>();
            loader = ResLoader.Allocate();
            // Created under Tr_DaPao so it turns with the cannon; FnDoShoot replays it by
            // switching it off and on.
            PaoKouEffect = UnityEngine.Object.Instantiate(loader.LoadSync<GameObject>("paokou02"),Tr_DaPao);
            PaoKouEffect.transform.position = Tr_PaoKouEffect.position;
            PaoKouEffect.SetActive(false);
            mNumShootCount = FnGetShootCount(mData.CurLevelCache);
            Txt_Time.text = mNumShootCount.ToString();
            FnCreatGameObject();
            var tempTouch = Rt_Player.gameObject.AddComponent<PointerEventHandler>();
            tempTouch.MyBeginDrag = OnBeginDragCallback;
            tempTouch.MyPointerDownHandler = OnPointerDown;
            tempTouch.MyDrag = OnDragCallback;
            tempTouch.MyEndDrag = OnEndDragCallback;
            mDaPaoScreenPos = RectTransformUtility.WorldToScreenPoint(UIManager.Instance.UICamera, Tr_DaPao.position);
            // The barrel starts at its shortest length.
            Tr_PaoGan.sizeDelta = new Vector2(OpObjMinLength, Tr_PaoGan.sizeDelta.y);
            mMinSpeed = gControl.GetValueById(GlobalDataChildKey.spellballspeed_1005).TryToIntOrZero();
            mMaxSpeed = gControl.GetValueById(GlobalDataChildKey.spellballspeed_1006).TryToIntOrZero();
            mMinDragPixel = gControl.GetValueById(GlobalDataChildKey.spellballdragdistance_1009).TryToIntOrZero();
            mMaxDragPixel = gControl.GetValueById(GlobalDataChildKey.spellballdragdistance_1010).TryToIntOrZero();
            mGravityScale = gControl.GetValueById(GlobalDataChildKey.spellballgravityscale_1007).TryToFloatOrZero();

            // The first text is plain seconds, "60"; Update switches to the mm:ss format on its
            // first change.
            mIntCrownTime = (int)mCrownTimer;
            Txt_CrownTime.text = "" + mIntCrownTime;
            mAuxiliaryLine = UIAuxiliaryLine.GetComponent<UIAuxiliaryLine>();

            // The config text holds the two characters backslash and n, which are turned into real
            // line breaks here.
            Txt_CrownSpec.text = gControl.GetValueById(GlobalDataChildKey.spellphysicalprowess_1018).Replace("\\n","\n");
            Txt_CrownSpec.transform.parent.SetActive(false);
            // The cloud scroll loops for as long as the panel exists.
            StartCoroutine("FnCloudEffect");

            if (global::LogicDataMgr.GetLogicData<ServerLogicData>().ServerCch.AdPlatform == 0)
            {
                Btn_AddTime.SetActive(false);
            }
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            // Pauses only during Play: it opens the stop panel and broadcasts both pause events
            // with true.
            Btn_Stop.AddOnClick(go =>
            {
                if (mSpellLogicData.GameStatus == SpellGameStatus.Play)
                {
                    UIManager.Instance.OpenUI<UISpellStop>(UILevel.Forward, new UISpellStopData { CurLevelCache = mData.CurLevelCache });
                    EventCenter.BroadCast<bool>((int)QSpellGameEventId.PauseGame, true);
                    EventCenter.BroadCast<bool>((int)QSpellGameEventId.FbPauseGm, true);
                }
            });

            // The recovery panel opens only while at least one shot remains.
            Btn_AddTime.AddOnClick(go =>
            {
                if (mNumShootCount > 0)
                {
                    UIManager.Instance.OpenUI<UISpellTimeRecovery>(UILevel.Forward, new UISpellTimeRecoveryData { CurLevel = mData.CurLevelCache });
                }
            });

            Btn_Detail.AddOnClick(go =>
            {
                if (mSpellLogicData.GameStatus == SpellGameStatus.Play)
                {
                    EventCenter.BroadCast((int)QSpellGameEventId.DetailGet);
                }
            });

            // Toggles the crown description bubble; OnPointerDown also closes it whenever the play
            // area is pressed.
            Btn_CrownSpec.AddOnClick(go =>
            {
                var specGo = Txt_CrownSpec.transform.parent.gameObject;
                if (specGo.activeInHierarchy)
                {
                    specGo.SetActive(false);
                }
                else
                {
                    specGo.SetActive(true);
                }
            });

            // Registers every event id from ShowSpellGuide up to but not including JumpTeaching3,
            // so the code relies on the numeric order of the enum values for ProcessMsg to receive
            // them.
            for (int i = (int)QSpellGameEventId.ShowSpellGuide; i < (int)QSpellGameEventId.JumpTeaching3; ++i)
            {
                this.RegisterEvent<int>(i);
            }

        }

        /// <summary>
        /// Each frame, every fired ball is checked with unscaled time. A squared speed below 0.08
        /// (a speed of about 0.28) builds up stopTimer, and any faster frame resets it. The ball is
        /// recycled after 2 seconds below that speed or when its fuse runs out: an effect is
        /// spawned at its spot, the ball is deactivated, and its bind is dropped.
        /// </summary>
        private void Update()
        {
            for (int i = 0; i < mPlayerShootingList.Count; ++i)
            {
                var tempBind = mPlayerShootingList[i];
                tempBind.forceRecycleTimer -= Time.unscaledDeltaTime;
                bool isNeed2Recycle = false;
                if(tempBind.rigid.velocity.sqrMagnitude < 0.08f)
                {
                    tempBind.stopTimer += Time.unscaledDeltaTime;
                    // Either condition alone is enough, so the flag is built with OR.
                    isNeed2Recycle |= tempBind.stopTimer >= 2f;
                }
                else
                {
                    tempBind.stopTimer = 0;
                }
                isNeed2Recycle |= tempBind.forceRecycleTimer <= 0;
                if (isNeed2Recycle)
                {
                    Instantiate(loader.LoadSync<GameObject>("xiaoqiu"), tempBind.rigid.transform.position,Quaternion.identity, Rt_Objects);
                    tempBind.rigid.SetActive(false);
                    mPlayerShootingList.Remove(tempBind);
                }
            }

            //射击次数用完、仍有小球未解且没有飞行中的小球时，就结束
            if (IsInShooting && mSpellLogicData.GameStatus == SpellGameStatus.Play && mNumShootCount <= 0 && CorrectBallTransList.Count != 0 && mPlayerShootingList.Count == 0)
            {
                // IsInShooting stays true here only because FnInitShoot found the queue empty. The
                // settlement then scores -1, since correct balls are still left.
                StartCoroutine(FnSettlement(0f));
            }
            else if (mSpellLogicData.GameStatus == SpellGameStatus.Play && mCrownTimer > 0f)
            {
                mCrownTimer -= Time.unscaledDeltaTime;
                // The text changes only when the whole-second value changes. For example, 75
                // seconds gives minutes 1 and seconds 15, shown as "01:15"; from the start value
                // of 60, the first tick to 59.98 shows "00:59".
                if (mIntCrownTime != (int)mCrownTimer)
                {
                    mIntCrownTime = (int)mCrownTimer;
                    var minutes = mIntCrownTime / 60;
                    var seconds = mIntCrownTime % 60;
                    Txt_CrownTime.text = minutes / 10 + "" + minutes % 10 + ":" + seconds / 10 + "" + seconds % 10;
                    // At zero the timer is clamped, "00:00" is shown, and the crown image gets a
                    // new material built from a shader looked up by name.
                    if (mIntCrownTime <= 0)
                    {
                        mCrownTimer = 0;
                        Txt_CrownTime.text = "00:00";
                        Img_Crown.material = new Material(Shader.Find("ObveDex/UI/Area"));
                        Debug.Log("皇冠消失");
                    }
                }
            }

        }

        /// <summary>
        /// GetComponentsInChildren includes the root itself, so it is removed, while deeper
        /// descendants stay in the list. Each child moves left by 10 anchored units per unscaled
        /// second, and once its world x passes Tr_YunPos1 it jumps to Tr_YunPos2's x, keeping y and
        /// z.
        /// </summary>
        IEnumerator FnCloudEffect()
        {
            var yunList = Tr_Yun.GetComponentsInChildren<RectTransform>().ToList();
            yunList.Remove(Tr_Yun);
            while (true)
            {
                for (int i = 0; i < yunList.Count; ++i)
                {
                    var item = yunList[i];
                    item.anchoredPosition -= new Vector2(Time.unscaledDeltaTime * 10, 0);
                    if (item.position.x <= Tr_YunPos1.position.x)
                    {
                        item.position = new Vector3(Tr_YunPos2.position.x, item.position.y, item.position.z);
                    }
                }
                yield return null;
            }
        }



        /// <summary>
        /// Uses the same chapter_first_last_count format as the recovery config, and the first
        /// match wins. For example, "1_1_20_8|1_21_40_6" gives 6 shots for chapter 1, level 25.
        /// With no match an error is logged and 5 is used.
        /// </summary>
        private int FnGetShootCount(ILevel levelCch)
        {
            var strcount = gControl.GetValueById(GlobalDataChildKey.newspellballnumofshots_1016);
            var cMatchList = strcount.Split('|');
            for (int i = 0; i < cMatchList.Length; ++i)
            {
                var tMatchList = cMatchList[i].Split('_');
                var c = tMatchList[0].TryToIntOrZero();
                var s = tMatchList[1].TryToIntOrZero();
                var e = tMatchList[2].TryToIntOrZero();
                if (levelCch.ChapterId == c && levelCch.LevelId >= s && levelCch.LevelId <= e)
                {
                    return tMatchList[3].TryToIntOrZero();
                }
            }
            MyDebug.LogError.Invoke($"当前关卡找不到配置，默认使用5点体力，章节 = {levelCch.ChapterId} 关卡 = {levelCch.LevelId}");
            return 5;
        }

        /// <summary>
        /// Clears the static bind collection of UIThroughCtrlSpellBarrier8 before the new barriers
        /// add their components.
        /// </summary>
        private void FnCreatGameObject()
        {
            UIThroughCtrlSpellBarrier8.AllThoughBind.Clear();
            BarrierTransDic = new Dictionary<SpellObject, RectTransform>();
            BallTransDic = new Dictionary<SpellObject, RectTransform>();
            CorrectBallTransList = new List<RectTransform>();
            //不需要分为移动对象和静止对象
            RectTransform tempTr;
            SpellObject tShootBallObj = null;
            GameObject tempGo;
            foreach (var item in mData.ObjList)
            {
                switch (item.SepllObjType)
                {
                    case SepllObjectType.CollectSpellBall:
                        // Square brackets in the text become a color tag, so "a[b]c" shows b in
                        // yellow. Only collectable balls go on the EatBall layer, and a ball that
                        // cannot be moved by collisions loses its Rigidbody2D.
                        tempTr = Instantiate(loader.LoadSync<GameObject>(item.AssetName), Rt_Objects).GetComponent<RectTransform>();
                        tempTr.GetComponentInChildren<Text>().text = item.text.Replace("[", "<color=#fdff72>").Replace("]", "</color>");
                        tempTr.gameObject.layer = LayerMask.NameToLayer("EatBall");

                        if (item.CanMoveByCollider == false)
                        {
                            Destroy(tempTr.GetComponent<Rigidbody2D>());
                        }
                        FnSetObjController(item, tempTr);
                        BallTransDic.Add(item, tempTr);
                        CorrectBallTransList.Add(tempTr);
                        break;
                    case SepllObjectType.ErrorSpellBall:
                        tempTr = Instantiate(loader.LoadSync<GameObject>(item.AssetName), Rt_Objects).GetComponent<RectTransform>();
                        tempTr.GetComponentInChildren<Text>().text = item.text.Replace("[", "<color=#fdff72>").Replace("]", "</color>");
                        if (item.CanMoveByCollider == false)
                        {
                            Destroy(tempTr.GetComponent<Rigidbody2D>());
                        }
                        FnSetObjController(item, tempTr);
                        BallTransDic.Add(item, tempTr);
                        break;
                    // Barriers with a nonzero ThroughId get a UIThroughCtrlSpellBarrier8 carrying
                    // that id.
                    case SepllObjectType.Barrier:
                        tempTr = Instantiate(loader.LoadSync<GameObject>(item.AssetName), Rt_Objects).GetComponent<RectTransform>();
                        BarrierTransDic.Add(item, tempTr);
                        FnSetObjController(item, tempTr);
                        if (item.ThroughId != 0)
                        {
                            tempTr.gameObject.AddComponent<UIThroughCtrlSpellBarrier8>().ThoughID = item.ThroughId;
                        }       
                        break;
                    case SepllObjectType.ShootBall:
                        tShootBallObj = item;
                        break;
                }
            }
            // A BindIndex of 0 means the ball is free. Otherwise it is parented to the first
            // barrier whose Index matches, so it follows that barrier's movement, scale and
            // rotation.
            foreach (var item in BallTransDic) //建立父子层级  
            {
                if (item.Key.BindIndex == 0)
                    continue;
                foreach (var item2 in BarrierTransDic)
                {
                    if (item.Key.BindIndex == item2.Key.Index)
                    {
                        item.Value.SetParent(item2.Value);
                        break;
                    }
                }
            }
            // Requires a ShootBall entry in ObjList; if there are several, the last one wins.
            tempGo = loader.LoadSync<GameObject>(tShootBallObj.AssetName);
            mPlayerRigid = Instantiate(tempGo, Rt_Objects).GetComponent<Rigidbody2D>();
            // The plain Text is hidden and the ball's letter is drawn with the art-font binder
            // instead.
            mPlayerRigid.GetComponentInChildren<Text>().SetActive(false);
            mPlayerRigid.GetComponentInChildren<UICharArtFontBind>().FnShowArtFont(tShootBallObj.text);


            //初始化子弹
            mPlayerRigid.drag = gControl.GetValueById(GlobalDataChildKey.spellballresistance_1008).TryToFloatOrZero();
            if (CorrectBallTransList.Count == 0)
            {
                Debug.LogError($"第{mData.CurLevelCache.ChapterId}章第{mData.CurLevelCache.LevelId}关卡没有可以吃的小球，请确认！");
            }
            // The pool holds the original ball plus mNumShootCount - 1 clones, one ball per shot;
            // for example, 5 shots give the original and 4 clones. The clones are made after drag
            // is set, so they are copied with it.
            mPlayerRigidList = new Queue<Rigidbody2D>();
            mPlayerRigidList.Enqueue(mPlayerRigid);
            mPlayerShootingList = new List<ShootingBallBind>();
            for (int i = 1; i < mNumShootCount; ++i)
            {
                var tNewGo = Instantiate(mPlayerRigid.gameObject, mPlayerRigid.transform.parent);
                tNewGo.name = "shootBall" + i;
                tNewGo.SetActive(false);
                mPlayerRigidList.Enqueue(tNewGo.GetComponent<Rigidbody2D>());
            }

            // Loads the first ball into the cannon.
            FnInitShoot();
        }

        /// <summary>
        /// MidAnPosList holds "x,y" points separated by ';'. With a positive MoveLoopTimer, the
        /// whole list goes to a looping mover: UIAnchorMoveLoop2 for MoveType 1, otherwise
        /// UIAnchorMoveLoop. Without it, only the first point is used; for example, "100,-50;200,0"
        /// places the object at (100,-50).
        /// </summary>
        void FnSetObjController(SpellObject sepllObj, RectTransform objTr)
        {
            if (sepllObj.MoveLoopTimer > 0)
            {
                if(sepllObj.MoveType == 1)
                {
                    var tempCom = objTr.gameObject.AddComponent<UIAnchorMoveLoop2>();
                    tempCom.FnInit(sepllObj.MoveLoopTimer, sepllObj.MidAnPosList);
                }
                else
                {
                    var temCom = objTr.gameObject.AddComponent<UIAnchorMoveLoop>();
                    temCom.FnInit(sepllObj.MoveLoopTimer, sepllObj.MidAnPosList);
                }
                
            }
            else
            {
                var anArr = sepllObj.MidAnPosList.Split(';')[0].Split(',');
                objTr.anchoredPosition = new Vector2(anArr[0].TryToFloatOrZero(), anArr[1].TryToFloatOrZero());
            }

            // Scale and rotation work the same way: a positive timer adds a looping component
            // between the min and max values, otherwise the min value is applied once, with the z
            // scale kept at 1.
            if (sepllObj.ScaleLoopTimer > 0)
            {
                var temCom = objTr.gameObject.AddComponent<UIScaleLoop>();
                temCom.LoopTime = sepllObj.ScaleLoopTimer;
                temCom.Scale1 = new Vector3(sepllObj.MinScale.x, sepllObj.MinScale.y, 1);
                temCom.Scale2 = new Vector3(sepllObj.MaxScale.x, sepllObj.MaxScale.y, 1);
            }
            else
            {
                objTr.localScale = new Vector3(sepllObj.MinScale.x, sepllObj.MinScale.y, 1);
            }

            if (sepllObj.RotateLoopTimer > 0)
            {
                var temCom = objTr.gameObject.AddComponent<UIRotationSectorZ>();
                temCom.LoopTime = sepllObj.RotateLoopTimer;
                temCom.Angle1 = sepllObj.MinRotateZ;
                temCom.Angle2 = sepllObj.MaxRotateZ;
            }
            else
            {
                objTr.eulerAngles = new Vector3(0, 0, sepllObj.MinRotateZ);
            }

            // Switching the object off and on runs OnDisable and OnEnable on its components,
            // including the ones just added.
            objTr.SetActive(false).SetActive(true);
        }

        /// <summary>
        /// Does nothing when the queue is empty, which leaves IsInShooting true. Otherwise it
        /// resets the ball's motion, turns off its gravity and collider so it rests in the cannon
        /// without hitting anything, places it at the cannon, and clears the recoil pose.
        /// </summary>
        private void FnInitShoot()
        {
            if (mPlayerRigidList.Count <= 0)
                return;
            mPlayerRigid = mPlayerRigidList.Dequeue();
            mPlayerRigid.SetActive(true);
            mPlayerRigid.velocity = Vector2.zero;
            mPlayerRigid.angularVelocity = default;
            mPlayerRigid.gravityScale = 0;
            mPlayerRigid.GetComponent<Collider2D>().enabled = false;
            mPlayerRigid.transform.position = Tr_DaPao.position;
            mPlayerRigid.transform.eulerAngles = Vector3.zero;
            Rt_PaoTou.localScale = Vector3.one;
            Tr_DaPao.localPosition = Vector3.zero;
            IsInShooting = false;
        }

        /// <summary>
        /// Fires only while shots remain during Play, and not while any active fired ball is still
        /// drawing its trail, meaning it has not hit anything yet. It then gives the ball its speed
        /// and gravity, turns on its collider, spends a shot, and starts the trail, recoil and
        /// reload coroutines.
        /// </summary>
        private void FnDoShoot(Vector2 velocity)
        {
            if (mNumShootCount > 0 && mSpellLogicData.GameStatus == SpellGameStatus.Play) //允许发射
            {
                var tDrawingBind = mPlayerShootingList.Find(x => x.rigid != null && x.rigid.gameObject.activeInHierarchy && x.isStopDrawTrack == false);
                if (tDrawingBind != null)
                {
                    Debug.LogError("需要等所有已发射对象的辅助线都绘制结束后，才可以发射");
                    return;
                }
                PaoKouEffect.SetActive(false);
                PaoKouEffect.SetActive(true);
                GameLogic.Instance.Cls_AudioManager.FnPlayEffect("Audio_Shoot");
                mPlayerRigid.transform.position = Tr_ShootPos.position;
                mPlayerRigid.velocity = velocity;
                mPlayerRigid.gravityScale = mGravityScale;
                mPlayerRigid.GetComponent<Collider2D>().enabled = true;
                mNumShootCount--;
                Txt_Time.text = "" + mNumShootCount;
                IsInShooting = true;
                var tempBind = new ShootingBallBind();
                tempBind.rigid = mPlayerRigid;
                tempBind.stopTimer = 0;
                // The fuse time is read as an integer number of seconds.
                tempBind.forceRecycleTimer = gControl.GetValueById(GlobalDataChildKey.spellballfuserecoverytime_1024).TryToIntOrZero();
                mPlayerShootingList.Add(tempBind);

                StartCoroutine(FnShowTrack(tempBind));
                StartCoroutine("FnShowPaoTouAnim");
                StartCoroutine("FnNextShootWait");

                // Hits on target balls are detected by the ball's TriggerPosition child, and
                // collisions by the ball's own body.
                var tTriggerHandler = mPlayerRigid.transform.Find("TriggerPosition").gameObject.AddComponent<TriigerEventHandler>();
                tTriggerHandler.MyTriggerEnter2DCallback = OnTriggerEnter2DCallback;
                // A local copy is needed because mPlayerRigid points to the next ball after the
                // reload; the lambda must keep referring to the ball that was fired.
                var tRigid = mPlayerRigid;
                mPlayerRigid.gameObject.AddComponent<CollisionEventHandler>().MyCollisionEnter2DCallback = (pointEvent) =>
                {
                    OnColliderEnter2DCallback(pointEvent, tRigid);
                };
            }
        }

        /// <summary>
        /// Waits the configured pause in scaled time, then loads the next ball.
        /// </summary>
        IEnumerator FnNextShootWait()
        {
            yield return new WaitForSeconds(gControl.GetValueById(GlobalDataChildKey.spellballhesitationmoment_1022).TryToFloatOrZero());
            FnInitShoot();
        }

        /// <summary>
        /// Recoil: for 0.05 seconds the cannon moves 10 units back with the barrel squeezed to 0.8,
        /// then 10 units forward at 1.2, then it returns to rest.
        /// </summary>
        IEnumerator FnShowPaoTouAnim()
        {
            Rt_PaoTou.localScale = new Vector3(0.8f, 1, 1);
            Tr_DaPao.localPosition = -Tr_DaPao.right * 10f;
            yield return new WaitForSeconds(0.05f);
            Rt_PaoTou.localScale = new Vector3(1.2f, 1, 1);
            Tr_DaPao.localPosition = Tr_DaPao.right * 10f;
            yield return new WaitForSeconds(0.05f);
            Rt_PaoTou.localScale = new Vector3(1, 1, 1);
            Tr_DaPao.localPosition = Vector3.zero;
        }

        /// <summary>
        /// At the start, the inactive children of Tr_Point's parent are gathered as spare dots.
        /// Dots are placed every 30 anchored units traveled, measured once per physics step, and
        /// the stop condition is checked only when a dot is due. lastAnchorPos starts at zero, so
        /// the first step counts the ball's whole offset from the anchor origin.
        /// </summary>
        IEnumerator FnShowTrack(ShootingBallBind shootingBind)
        {
            var tPF = Tr_Point.parent;
            var unUsePoint = new List<RectTransform>();
            mLastPointTrackList = mCurPointTrackList;
            mCurPointTrackList = new List<RectTransform>();
            var rigid = shootingBind.rigid;
            for (int i = 0; i < tPF.childCount; ++i)
            {
                var tchild = tPF.GetChild(i);
                if (tchild.gameObject.activeInHierarchy == false)
                {
                    unUsePoint.Add(tchild as RectTransform);
                }
            }
            float anchorDis = 20f;
            Vector2 lastAnchorPos = Vector2.zero;
            var playerRect = rigid.GetComponent<RectTransform>();
            while (true)
            {
                if (anchorDis <= 0)
                {
                    if (shootingBind.isStopDrawTrack || rigid == null || rigid.gameObject.activeInHierarchy == false)
                    {
                        mLastPointTrackList.ForEach(item => item.SetActive(false));
                        break;
                    }

                    anchorDis = 30f;
                    // Spare dots are used first, and new copies of Tr_Point are made only when
                    // none are left.
                    if (unUsePoint.Count > 0)
                    {
                        unUsePoint[0].position = playerRect.position;
                        unUsePoint[0].SetActive(true);
                        mCurPointTrackList.Add(unUsePoint[0]);
                        unUsePoint.RemoveAt(0);
                    }
                    else
                    {
                        var temTr = Instantiate(Tr_Point.gameObject, Tr_Point.parent).GetComponent<RectTransform>();
                        temTr.SetActive(true);
                        temTr.position = playerRect.position;
                        mCurPointTrackList.Add(temTr);
                    }
                }
                anchorDis -= (playerRect.anchoredPosition - lastAnchorPos).magnitude;
                lastAnchorPos = playerRect.anchoredPosition;
                yield return new WaitForFixedUpdate();
            }
        }


        #region 瞄准射击

        /// <summary>
        /// Any press on the play area closes the crown description bubble.
        /// </summary>
        private void OnPointerDown(PointerEventData obj)
        {
            Txt_CrownSpec.transform.parent.SetActive(false);
        }

        //开始拖拽
        public void OnBeginDragCallback(PointerEventData eventData)
        {
            // The aiming line appears only when a ball is loaded and the game is in Play.
            if (IsInShooting == false && mSpellLogicData.GameStatus == SpellGameStatus.Play)
            {
                mAuxiliaryLine.FnSetActive(true);
            }
        }

        //拖拽中
        public void OnDragCallback(PointerEventData eventData)
        {
            float tSpeed = 0;
            float rate = 0;
            // Dragging right of the press point only resets the barrel, leaving speed and rate at
            // 0.
            if (eventData.position.x > eventData.pressPosition.x)
            {
                Tr_PaoGan.sizeDelta = new Vector2(OpObjMinLength, Tr_PaoGan.sizeDelta.y);
            }
            else
            {
                Vector2 dragVec = eventData.position - eventData.pressPosition;
                // The angle between the reversed drag and the right direction is clamped to
                // -90..30, and the cannon is turned by its negative. For example, a drag of
                // (-100,-100) gives -45 degrees, so the cannon turns to 45 and aims up and to the
                // right, like pulling a slingshot back.
                float angle = Vector2.SignedAngle(-dragVec, Vector2.right);
                angle = Mathf.Min(30, angle);
                angle = Mathf.Max(angle, -90);
                Tr_DaPao.SetLocalRotationZ(-angle);
                // The rate runs from 0 to 1: a drag shorter than the minimum gives a negative
                // value that is clamped to 0, and a drag longer than the maximum gives 1. For
                // example, with bounds 20 and 100, a 60-pixel drag gives 0.5, a speed halfway
                // through the range, and a barrel length of 35.
                rate = (FnGetMiddleValue(Mathf.Abs(dragVec.magnitude), mMinDragPixel, mMaxDragPixel) - mMinDragPixel) / (mMaxDragPixel - mMinDragPixel);
                rate = Mathf.Max(0, rate);
                tSpeed = rate * (mMaxSpeed - mMinSpeed) + mMinSpeed;
                float barrelLength = rate * (OpObjMaxLength - OpObjMinLength) + OpObjMinLength;
                Tr_PaoGan.sizeDelta = new Vector2(barrelLength, Tr_PaoGan.sizeDelta.y);
            }
            if (IsInShooting == false && mSpellLogicData.GameStatus == SpellGameStatus.Play)
            {
                mAuxiliaryLine.FnDrawLine(Tr_ShootPos, Tr_PaoGan.right * tSpeed, rate);
            }
            else
            {
                mAuxiliaryLine.FnSetActive(false);
            }
        }

        //拖拽结束
        public void OnEndDragCallback(PointerEventData eventData)
        {
            // The line is always hidden and the barrel reset. Releasing at or right of the press
            // point cancels the shot, and the direction comes from the barrel as it was left by
            // the last drag.
            mAuxiliaryLine.FnSetActive(false);
            Tr_PaoGan.sizeDelta = new Vector2(OpObjMinLength, Tr_PaoGan.sizeDelta.y);
            if (eventData.position.x >= eventData.pressPosition.x)
                return;
            if (IsInShooting == false)
            {
                Vector2 dragVec = eventData.position - eventData.pressPosition;
                // Drags below the minimum length return 0 and are skipped; for example, with a
                // minimum of 20, a 15-pixel drag does not fire.
                float dis = FnGetMiddleValue(Mathf.Abs(dragVec.magnitude), mMinDragPixel, mMaxDragPixel);
                MyDebug.Log.Invoke("射击方向 = " + dragVec);
                if (dis > 0)
                {
                    float r = (dis - mMinDragPixel) / (mMaxDragPixel - mMinDragPixel);
                    r = Mathf.Max(0, r);
                    float spd = r * (mMaxSpeed - mMinSpeed) + mMinSpeed;
                    FnDoShoot(Tr_PaoGan.right * spd);
                }
            }
        }
        #endregion

        /// <summary>
        /// Only colliders in CorrectBallTransList count; other balls and barriers do nothing here.
        /// A hit ball is removed from the list, hidden, and replaced by an effect under the same
        /// parent. Removing the last one starts the winning settlement after the configured delay.
        /// </summary>
        private void OnTriggerEnter2DCallback(Collider2D collider)
        {
            var ballTr = collider.GetComponent<RectTransform>();
            if (CorrectBallTransList.Contains(ballTr))
            {
                CorrectBallTransList.Remove(ballTr);
                ballTr.gameObject.SetActive(false);
                Instantiate(loader.LoadSync<GameObject>("BOOM"), ballTr.transform.position,Quaternion.identity, ballTr.parent);

                if (CorrectBallTransList.Count <= 0)
                {
                    float delay = gControl.GetValueById(GlobalDataChildKey.spellballhesitation_1021).TryToFloatOrZero();
                    StartCoroutine(FnSettlement(delay));
                }

                GameLogic.Instance.Cls_AudioManager.FnPlayEffect(mSpeakAsset);
                GameLogic.Instance.Cls_AudioManager.FnPlayEffect("Audio_CollisionBall");
            }
        }
        /// <summary>
        /// Any collision marks this ball's bind so its trail stops, and the impact sound plays only
        /// above a speed of 1.8.
        /// </summary>
        void OnColliderEnter2DCallback(Collision2D collider, Rigidbody2D rigid)
        {
            mPlayerShootingList.ForEach(item=> 
            {
                if (rigid == item.rigid)
                {
                    item.isStopDrawTrack = true;
                }
            });
            if (rigid.velocity.magnitude > 1.8f)
            {
                GameLogic.Instance.Cls_AudioManager.FnPlayEffect("Audio_CollisionBarrier");
            }
        }

        /// <summary>
        /// A score of -1 with no crown means correct balls remain. The result is broadcast at once;
        /// the panel then waits the delay in scaled time, polls every 0.2 seconds until the guide
        /// panel is gone, pauses, closes the overlay panels, and opens the settlement.
        /// </summary>
        IEnumerator FnSettlement(float delay)
        {
            int tResultScore = -1;
            bool tGotCrown = false;
            if (CorrectBallTransList.Count == 0)
            {
                tResultScore = FnGetScore();
                tGotCrown = FnGetCrown(tResultScore);
            }
            EventCenter.BroadCast((int)SpellCallBackId.GameSettlement, tResultScore, tGotCrown, mData.CurLevelCache);
            yield return new WaitForSeconds(delay);
            while (UIManager.Instance.GetUI<UISpellGameGuide>() != null)
            {
                yield return new WaitForSeconds(0.2f);

            }
            EventCenter.BroadCast<bool>((int)QSpellGameEventId.FbPauseGm, true);
            UIManager.Instance.CloseUI<UISpellStop>();
            UIManager.Instance.CloseUI<UISpellDetailGet>();
            UIManager.Instance.CloseUI<UISpellDetailAnswer>();
            UIManager.Instance.CloseUI<UISpellTimeRecovery>();
            var settData = new UISpellSettlementData { CurLevelCache = mData.CurLevelCache, HasCrown = tGotCrown, Score = tResultScore };
            UIManager.Instance.OpenUI<UISpellSettlement>(UILevel.Forward, settData);
        }


        /// <summary>
        /// The config reads "a|b": a number of remaining shots at or above a scores 3, above b
        /// scores 2, otherwise 1. For example, with "3|1", 4 shots left score 3, 2 score 2, and 1
        /// scores 1.
        /// </summary>
        int FnGetScore()
        {
            var thresholds = gControl.GetValueById(GlobalDataChildKey.newspellkarmavalue_1015).Split('|');
            if (mNumShootCount >= thresholds[0].TryToIntOrZero())
                return 3;
            else if (mNumShootCount > thresholds[1].TryToIntOrZero())
                return 2;
            else
                return 1;
        }

        /// <summary>
        /// The crown needs the top score and a countdown whose whole seconds have not reached zero.
        /// </summary>
        bool FnGetCrown(int score)
        {
            return score >= 3 && mIntCrownTime > 0;
        }


        /// <summary>
        /// Below min this returns 0 rather than min, and above max it caps at max. For example,
        /// with min 20 and max 100, an input of 10 gives 0, 150 gives 100, and 60 gives 60.
        /// </summary>
        float FnGetMiddleValue(float v1, float min, float max)
        {
            if (v1 < min)
            {
                return 0;
            }
            if (v1 > max)
            {
                return max;
            }
            return v1;
        }

        /// <summary>
        /// Releases the resources loaded through loader.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            loader.Recycle2Cache();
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

        private UISpellPlayerGameData mPrivateData = null;
        /// <summary>
        /// The getter creates empty data on demand, so it never returns null, and the setter also
        /// updates the base mUIData. ClearUIComponents sets it to null, so the next read starts
        /// fresh.
        /// </summary>
        public UISpellPlayerGameData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UISpellPlayerGameData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        /// <summary>
        /// Drops the references to the serialized scene objects and resets mData.
        /// </summary>
        protected override void ClearUIComponents()
        {
            Tr_Yun = null;
            Tr_YunPos1 = null;
            Tr_YunPos2 = null;
            Tr_Point = null;
            this.Rt_Objects = null;
            Rt_Player = null;
            Tr_DaPao = null;
            Rt_PaoTou = null;
            Tr_PaoGan = null;
            Tr_ShootPos = null;
            this.UIAuxiliaryLine = null;
            Tr_PaoKouEffect = null;
            Btn_Stop = null;
            Txt_Time = null;
            Btn_AddTime = null;
            Btn_CrownSpec = null;
            Txt_CrownSpec = null;
            Txt_CrownTime = null;
            Img_Crown = null;
            Btn_Detail = null;
            mData = null;
        }
    }
}
