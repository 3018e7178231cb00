/*
 * Shows short popup messages from a pool of five tip objects, built from one prefab when the panel
 * initialises. Other code queues text through the static action_AddTips delegate. Update drains
 * that queue each frame and pops up each message. A new popup first calls ChangeType on every
 * active tip, then shows the text on the first inactive tip and records it by id. Tips hand
 * themselves back through FnRecycleTips, which reinitialises them and removes their id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QFramework.SpellGame
{
	public class UITipsData : UIPanelData
	{
	}
	public partial class UITips : UIPanel
	{
        /// <summary>
        /// The queue filled by FnAddServerTips and emptied each frame by Update.
        /// </summary>
        public List<string> ServerTips = new List<string>();

        /// <summary>
        /// A static hook that points at the most recently initialised panel's FnAddServerTips, so
        /// other code can queue tips without a panel reference.
        /// </summary>
        public static System.Action<string> action_AddTips;
        List<TipsShow> list_tips = new List<TipsShow>();
        /// <summary>
        /// Holds only tips that are showing, keyed by their pool index. FnPopupTips adds to it, and
        /// FnRecycleTips removes from it.
        /// </summary>
        public Dictionary<int, TipsShow> dic_tips = new Dictionary<int, TipsShow>();

        ResLoader loader = null;
        public string Str_Res = "Resources/Prefabs/Tips/Tips";

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UITipsData ?? new UITipsData();
            loader = ResLoader.Allocate();

            // The hook must be set after the loader exists. InitCreatTips then needs the loader,
            // so the order here matters.
            action_AddTips = FnAddServerTips;

            InitCreatTips();
        }
        private void Update()
        {
            if (ServerTips.Count > 0)
            {
                // The count is captured once, then the whole list is cleared after the loop.
                for (int i = 0, count = ServerTips.Count; i < count; i++)
                {
                    
                    FnPopupTips(ServerTips[i]);  
                       
                }
                ServerTips.Clear();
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
            if (loader != null)
            {
                loader.Recycle2Cache();
                loader = null;
            }
		}
    
        public void FnAddServerTips(string tips)
        {
            ServerTips.Add(tips);
        }
        public void FnPopupTips(string txt = "暂未开放，敬请期待")
        {

            // Every currently active tip gets ChangeType before the new one appears.
            for (int i = 0; i < list_tips.Count; i++)
            {
                if (list_tips[i].b_isActive)
                {
                    list_tips[i].ChangeType();
                }
            }
            for (int i = 0; i < list_tips.Count; i++)
            {
                // Only the first inactive tip is used. With all five active, the message is
                // dropped.
                if (!list_tips[i].b_isActive)
                {
                    list_tips[i].Show(txt);
                    dic_tips.Add(list_tips[i].n_id, list_tips[i]);
                    break;
                }
            }
        }
        public void FnRecycleTips(int id)
        {
            // The id must be present, or the indexer throws. The tip is reinitialised before its
            // entry is removed.
            dic_tips[id].Init();
            dic_tips.Remove(id);
        }
        /// <summary>
        /// TIPS创建
        /// </summary>
        public void InitCreatTips()
        {
            GameObject prefab = loader.LoadSync<GameObject>(Str_Res);
            // Each of the five tips gets its index as n_id, a back reference to this panel and the
            // inactive state, and is parented under this panel.
            for (int i = 0; i < 5; i++)
            {
                GameObject obj = GameObject.Instantiate(prefab);
                TipsShow tips = obj.GetComponent<TipsShow>();
                obj.transform.SetParent(this.transform);
                tips.n_id = i;
                tips.cls_TipsControl = this;
                tips.Init();
                tips.b_isActive = false;
                list_tips.Add(tips);
            }
        }

		private UITipsData mPrivateData = null;

		/// <summary>
		/// Creates an empty data object on demand and mirrors writes into the base panel's mUIData.
		/// </summary>
		public UITipsData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UITipsData()); }
			set { mUIData = value; mPrivateData = value; }
		}
        protected override void ClearUIComponents()
		{
			mData = null;
		}
	}
}
