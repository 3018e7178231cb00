/*
 * Builds a paged grid of level buttons for one chapter inside a horizontal paging scroll view,
 * with fifteen levels per page. FnShowChapterPage clones the template page and slot for each page
 * and records every level with its transform in mLevelTrDic. FnRefreshAll and FnAutoTuning read
 * that dictionary later to repaint lock and star state and to scroll to an open, unscored level.
 * FnAllLevelPass uses a PlayerPrefs key so the completion UI opens only once per pass.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using QFramework;
using LORSAFEN.Extension;
using UnityEngine.UI;
using UniRx;

namespace QFramework.SpellGame
{
	public class UIPageElement  : UIElement
	{
		List<RectTransform> mPageList = new List<RectTransform>();
		List<GameObject> mPagePoint = new List<GameObject>();
		Dictionary<ILevel,Transform> mLevelTrDic = new Dictionary<ILevel, Transform>();
		/// <summary>
		/// -1 means no chapter has been built yet, so FnRefreshAll skips the pass check.
		/// </summary>
		int mChapter = -1;

		/// <summary>
		/// Page width in UI units, scaled to a 750-unit reference height: a 1080x1920 screen gives
		/// 750/1920*1080 = 421.875.
		/// </summary>
		private float uiWidth{get {return (750f / Screen.height) * Screen.width;}}

		public void FnRefreshAll(){
			foreach (var item in mLevelTrDic) {
				FnRefreshLevelInfo(item.Key,item.Value);
			}
			if(mChapter != -1){
				FnAllLevelPass(mChapter);
			}
		}

		
		public void FnShowChapterPage(int chapter){
			// The same chapter is not rebuilt; the view only scrolls again.
			if(mChapter == chapter){
				FnAutoTuning();
				return;
			}
			mChapter = chapter;
			for (int i = 0; i < mPageList.Count; i++) {
				GameObject.Destroy(mPageList[i].gameObject);
			}
			for (int i = 0; i < mPagePoint.Count; i++) {
				GameObject.Destroy(mPagePoint[i]);
			}

			mLevelTrDic = new Dictionary<ILevel, Transform>();
			mPageList = new List<RectTransform>();
			mPagePoint = new List<GameObject>();

			List<ILevel> levelList = LogicDataMgr.GetLogicData<SpellLogicData>().LevelCchDic[chapter];
			// Rounds the page count up: 32 levels give 2 full pages plus 1, so 3 pages.
			int pageCount = levelList.Count/15; //每页15关
			pageCount += levelList.Count%15>0?1:0; 

			int count = levelList.Count;	
			Tr_Fanye2.SetActive(true);
			Tr_Fanye1.SetActive(true);
			for (int i = 0; i < pageCount; i++) {
				RectTransform rtPage = GameObject.Instantiate(Tr_Page.gameObject,Tr_Page.parent).GetComponent<RectTransform>();
				rtPage.sizeDelta = new Vector2(uiWidth,rtPage.sizeDelta.y);
				// Page i is centred at i*width+width/2, so the pages tile from the content's left
				// edge.
				rtPage.anchoredPosition = new Vector2(i*uiWidth+uiWidth/2,0);
				rtPage.SetActive(true);

				// Pages take 15 levels each and the last takes the rest: 32 levels give 15, 15 and
				// 2.
				int pageLevelCount =  count>15?15:count ;
				FnCreatePageLevelInfo(rtPage,levelList.GetRange(i*15,pageLevelCount));
				mPageList.Add(rtPage);
				
				count -= pageLevelCount;

				// Tr_Fanye2 is cloned only for i of 2 or more, so 3 pages add one clone beside the
				// template.
				if (i > 1) {
					mPagePoint.Add(Instantiate(Tr_Fanye2.gameObject,Tr_Fanye2.parent));
				}
			}

			if(pageCount < 2){
				Tr_Fanye2.SetActive(false);
				Tr_Fanye1.SetActive(false);
			}
			ScrollViewPage.content.sizeDelta = new Vector2(pageCount*uiWidth,0);
			// Each page change moves Tr_Fanye1 to that sibling index.
			ScrollViewPage.OnPageChange = FnTuningPageCallBack;

			// The template is hidden after cloning; each clone was activated on its own above.
			Tr_Page.SetActive(false);
			FnAllLevelPass(mChapter);
			FnAutoTuning();
		}

		 void FnCreatePageLevelInfo(RectTransform rtPage,List<ILevel> listLevelInfo)
		{
			// The page's first child is the first level slot and the template for the other slots.
			Transform tr = rtPage.GetChild(0);
			if(listLevelInfo.Count == 0){
				tr.SetActive(false);
				MyDebug.LogError("当前页"+rtPage+"子对象未空，请检查！");
				return;
			}
			
			 // Dictionary.Add throws if a level is already registered.
			 mLevelTrDic.Add(listLevelInfo[0],tr);
			FnInitLevelInfo(tr,listLevelInfo[0]);
			for (int i = 1; i < 15; i++) { // 每页15关
				if(i < listLevelInfo.Count)
				{
					Transform cloneTr = GameObject.Instantiate(tr.gameObject,rtPage).transform;
					mLevelTrDic.Add(listLevelInfo[i],cloneTr);
					FnInitLevelInfo(cloneTr,listLevelInfo[i]);
				}
				else{
					// Empty RectTransforms pad a short page to 15 slots.
					new GameObject().AddComponent<RectTransform>().SetParent(rtPage);
				}
			
			}
		}

		private  void FnInitLevelInfo(Transform levelTr,ILevel levelInfo)
		{
		
			levelTr.Find("Btn_Icon").AddOnClick((go)=>{
					// A level is playable if it has a score, has no previous level, or its
					// previous level has a score.
					if(levelInfo.Score > -1 || levelInfo.lastLevel == null || levelInfo.lastLevel.Score >-1){
						EventCenter.BroadCast<ILevel>(EventType.StartLevel,levelInfo);
					}else{
						UIMgr.GetPanel<UITips>().FnPopupTips("当前关卡未解锁!");
					}
				},true);
			levelTr.Find("Btn_Icon/Txt_LevelId").GetComponent<Text>().text = levelInfo.LevelId.ToString();
			FnRefreshLevelInfo(levelInfo,levelTr);
		}

		 void FnRefreshLevelInfo(ILevel levelInfo,Transform levelTr)
		{
			if(levelInfo.Score > -1 || levelInfo.lastLevel == null || levelInfo.lastLevel.Score >-1){
				var tr = levelTr.Find("Btn_Icon/Stars/Img_Icon1");
				tr.SetActive(true);
				// Star k lights when Score exceeds k-1, so Score 2 lights stars one and two.
				tr.GetComponent<Image>().sprite = AtlasManager.Instance.FnGetSprite("SpellAtlas",levelInfo.Score>0?"zj_xingxing":"img_xingxinghui");

				tr = levelTr.Find("Btn_Icon/Stars/Img_Icon2");
				tr.SetActive(true);
				tr.GetComponent<Image>().sprite = AtlasManager.Instance.FnGetSprite("SpellAtlas",levelInfo.Score>1?"zj_xingxing":"img_xingxinghui");

				tr = levelTr.Find("Btn_Icon/Stars/Img_Icon3");
				tr.SetActive(true);
				tr.GetComponent<Image>().sprite = AtlasManager.Instance.FnGetSprite("SpellAtlas",levelInfo.Score>2?"zj_xingxing":"img_xingxinghui");

				levelTr.Find("Btn_Icon/Img_Lock").SetActive(false);
				levelTr.Find("Btn_Icon/Txt_LevelId").SetActive(true);
				levelTr.Find("Btn_Icon").GetComponent<Image>().sprite = AtlasManager.Instance.FnGetSprite("SpellAtlas","img_gkdi1");
			}else{
				levelTr.Find("Btn_Icon/Stars/Img_Icon1").SetActive(false);
				levelTr.Find("Btn_Icon/Stars/Img_Icon2").SetActive(false);
				levelTr.Find("Btn_Icon/Stars/Img_Icon3").SetActive(false);

				levelTr.Find("Btn_Icon/Img_Lock").SetActive(true);
				levelTr.Find("Btn_Icon/Txt_LevelId").SetActive(false);

				levelTr.Find("Btn_Icon").GetComponent<Image>().sprite = AtlasManager.Instance.FnGetSprite("SpellAtlas","img_gkdi2");
			}
			// The crown is shown for locked and unlocked levels alike.
			levelTr.Find("Btn_Icon/Img_Crown").SetActive(levelInfo.GotCrown);
		}

		private void FnTuningPageCallBack(int page){
			if(Tr_Fanye1.gameObject.activeInHierarchy){
				Tr_Fanye1.SetSiblingIndex(page);
			}
		}

		public void FnAutoTuning(){
			// If no open level is found, the target defaults to the page count.
			var dstPage = mPageList.Count;
			ILevel firstOpenLevel = null;

			foreach (var item in mLevelTrDic.Keys)
			{
				if(item.Score == -1 ){
					if(item.lastLevel == null || item.lastLevel.Score >-1){
						firstOpenLevel = item;
						break;
					}
				}
			}

			if(firstOpenLevel!= null){
				// Maps LevelId to a zero-based page: id 16 gives 15/15 = 1.
				dstPage = (firstOpenLevel.LevelId-1)/15;
			}
		
			ScrollViewPage.SetTurningPage(uiWidth,0.3f,mPageList.Count,Screen.width/2f,dstPage);	

		}

		void FnAllLevelPass(int chapter){
			string passedKey = "UIPageElement"+chapter.ToString();

			List<ILevel> listLevelInfo = LogicDataMgr.GetLogicData<SpellLogicData>().LevelCchDic[chapter];

			// Only the chapter's last level is checked; once it has a score, the key is set and
			// the completion UI opens once.
			if(listLevelInfo[listLevelInfo.Count-1].Score > -1 ){
				if(!PlayerPrefs.HasKey(passedKey))
				{
						PlayerPrefs.SetString(passedKey,passedKey);
						UIManager.Instance.OpenUI<UIAllLevelPassed>();
				}
			}else{
				// Removing the key lets the completion UI open again after a later full pass.
				PlayerPrefs.DeleteKey(passedKey);
			}
		}

		protected override void OnBeforeDestroy(){
			
		}

		/// <summary>
		/// Drops the serialized references; the element needs them set again before any further
		/// rebuild.
		/// </summary>
		public void Clear(){
			ScrollViewPage = null;
			Tr_Page = null;
			Tr_Level = null;
			Tr_Fanye1 = null;
			Tr_Fanye2 = null;
		}
		public override string ComponentName{get{return "UIPageElement";}}

		[SerializeField]public XPageScrollRect ScrollViewPage; //滑动页面
		[SerializeField]public RectTransform Tr_Page;
		[SerializeField]public RectTransform Tr_Level;
		[SerializeField]public RectTransform Tr_Fanye1;
		[SerializeField]public RectTransform Tr_Fanye2;

	}
}
