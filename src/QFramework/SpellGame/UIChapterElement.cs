/*
 * Builds one clickable card per chapter from a template and shows either each card's earned stars
 * or its unlock threshold. FnRefreshChapter scores every chapter in id order before deciding
 * locks, because a chapter's lock depends on the previous chapter's pass flag and the running star
 * total. A looping coroutine shakes the chapter icons in turn but stops at the first locked
 * chapter. Clicking an unlocked card sends QMsgSpell to the main panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LORSAFEN.Extension;

namespace QFramework.SpellGame
{
	// Generate Id:894fa5fc-3cd6-43b8-b2cc-8fdaccc5be31
	public class UIChapterElement : UIElement
	{
		[SerializeField] public RectTransform Tr_Chapter;

		private SpellLogicData mSpellLogicData;
		private int mAllChapterScore;
		private List<int> mChapterLimitStar;
		private List<ChapterData> mChapterTrList = new List<ChapterData>();
		private List<RectTransform> mChapterIconList = new List<RectTransform>();
		private bool mIsRunStart;
		private void Start()
		{
			mIsRunStart = true;
			mSpellLogicData = LogicDataMgr.GetLogicData<SpellLogicData>();
			GlobalDataControl gControl = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>();
			mChapterLimitStar = new List<int>();
			// Config entry 1014 is a '|'-separated integer list where entry k-1 is chapter k's
			// star threshold; empty pieces, such as after a trailing '|', are skipped.
			string[] strList = gControl.GetValueById(1014).Split('|');
			for (int i = 0; i < strList.Length; i++)
			{
				if (!string.IsNullOrEmpty(strList[i]))
				{
					mChapterLimitStar.Add(int.Parse(strList[i]));
				}
			}
			// Cards get ids 1..Count, and these ids are later used as LevelCchDic keys, so the
			// keys must run consecutively from 1.
			int chapterCount = LogicDataMgr.GetLogicData<SpellLogicData>().LevelCchDic.Count;
			for (int i = 0; i < chapterCount; i++)
			{
				Transform chapterTr = Instantiate(Tr_Chapter.gameObject, Tr_Chapter.parent).transform;
				Transform iconTr = chapterTr.Find("Icon");
				// Copied on each iteration because all the closures share the loop variable i;
				// capturing i directly would give every card the value it has after the loop ends.
				int chapter = i + 1;
				iconTr.AddOnClick(go =>
				{
					FnClickChapter(chapter);
				});
				string index = (i + 1).ToString();
				iconTr.GetComponent<Image>().sprite = AtlasManager.Instance.FnGetSprite("SpellAtlas", "img_zjd" + index);
				Image icon1 = chapterTr.Find("Icon/Icon1").GetComponent<Image>();
				icon1.sprite = AtlasManager.Instance.FnGetSprite("SpellAtlas", "img_zhangjie"+ index);
				icon1.SetNativeSize();

				Image chapterIcon = chapterTr.Find("Icon/IconPos/Icon2").GetComponent<Image>();
				chapterIcon.sprite = AtlasManager.Instance.FnGetSprite("SpellAtlas", "img_zjtupian" + index);
				mChapterIconList.Add(chapterIcon.GetComponent<RectTransform>());
				chapterIcon.SetNativeSize();

				mChapterTrList.Add(new ChapterData() { ChapterId = (i + 1), ChapterTr = chapterTr});
			}

			FnRefreshChapter();
			Destroy(Tr_Chapter.gameObject);
			StartCoroutine(nameof(FnChapterIconAnim));
		}
        private void OnEnable()
        {
			// OnEnable runs before Start on first activation, so this flag keeps the coroutine
			// from starting before the icon list exists; later re-enables restart it because Unity
			// stops coroutines when the object is deactivated.
			if(mIsRunStart)
            {
				StopCoroutine(nameof(FnChapterIconAnim));
				StartCoroutine(nameof(FnChapterIconAnim));
			}
			FnRefreshChapter();
		}

        private IEnumerator FnChapterIconAnim()
		{
			float shakeTime = 0.08f;
			while (true)
			{
				// With int arguments Random.Range excludes its upper bound, so the angle is -10 to
				// -19 degrees, kept for one whole pass.
				float angle = -Random.Range(10, 20);
				for (int i = 0; i < mChapterIconList.Count; i++)
				{
					yield return new WaitForSeconds(2);
					RectTransform item = mChapterIconList[i];
					item.DOLocalRotate(new Vector3(0, 0, angle), shakeTime);
					yield return new WaitForSeconds(shakeTime);
					item.DOLocalRotate(new Vector3(0, 0, -angle), shakeTime);
					yield return new WaitForSeconds(shakeTime);
					item.DOLocalRotate(new Vector3(0, 0, angle), shakeTime);
					yield return new WaitForSeconds(shakeTime);
					item.DOLocalRotate(new Vector3(0, 0, -angle), shakeTime);
					yield return new WaitForSeconds(shakeTime);
					item.DOLocalRotate(new Vector3(0, 0, 0), shakeTime);
					// The pass moves to the next icon only when this icon is the last one or the
					// next chapter is unlocked; otherwise it waits 1s and restarts from icon 1.
					// Example: with chapter 2 locked, only icon 1 shakes, about every 3.32s (2 +
					// 4×0.08 + 1).
					if (mChapterIconList.Count - 1 == i || FnGetUnLockCondition(i + 2))
					{
						continue;
					}
					yield return new WaitForSeconds(1);
					break;
				}
			}
		}

		private void FnRefreshChapter()
		{
			// When chapter n's lock is decided, mAllChapterScore holds stars from chapters 1..n
			// only, and chapter n-1's IsAllPass has already been set.
			mAllChapterScore = 0;
			for (int i = 0; i < mChapterTrList.Count; i++)
			{
				int curScore = 0;
				int totalScore = 0;
				bool isPassChapter = FnRefreshStarCount(mChapterTrList[i], out curScore, out totalScore);
				mAllChapterScore += curScore;
				mChapterTrList[i].getSocre = curScore;
				mChapterTrList[i].totalScore = totalScore;
				mChapterTrList[i].IsAllPass = isPassChapter;
				FnSetChapterLockStatus(mChapterTrList[i], FnGetUnLockCondition(mChapterTrList[i].ChapterId));
			}
		}
		private bool FnRefreshStarCount(ChapterData chapterData, out int gotScore, out int totalScore)
		{
			bool isAllPassed = true;
			totalScore = 0;
			gotScore = 0;
			foreach (var item in mSpellLogicData.LevelCchDic[chapterData.ChapterId])
			{
				gotScore += (item.Score > -1 ? item.Score : 0);
				totalScore += 3;
				if (isAllPassed && item.Score == -1)
				{
					isAllPassed = false;
				}
			}
			return isAllPassed;
		}
		private void FnSetChapterLockStatus(ChapterData chapterData, bool isUnlock)
        {
			chapterData.ChapterTr.Find("Icon/Lock").SetActive(!isUnlock);
			chapterData.ChapterTr.Find("Icon/UnLock").SetActive(isUnlock);
            if (isUnlock)
            {
				chapterData.ChapterTr.Find("Icon/UnLock/Txt_ChapterStarCount").GetComponent<Text>().text = chapterData.getSocre.ToString() + "/" + chapterData.totalScore.ToString();
			}
            else
            {
				chapterData.ChapterTr.Find("Icon/Lock/Txt_UnLockChapterStar").GetComponent<Text>().text = FnOpenChapterStarCount(chapterData.ChapterId).ToString();
			}
		}
		private void FnClickChapter(int chapterId)
        {
			if (FnGetUnLockCondition(chapterId))
			{
				SendMsg(new QMsgSpell(chapterId));
			}
			else
			{
				UIMgr.GetPanel<UITips>().FnPopupTips(string.Format("请先通关上一个章节，且星数达到{0}以上", FnOpenChapterStarCount(chapterId)));
			}
		}
		private bool FnGetUnLockCondition(int chapterId)
        {
			if(chapterId == 1)
            {
				return true;
            }
			// Chapter 1 is always open. Chapter n needs chapter n-1 fully passed (list index n-2)
			// and the star total to reach chapter n's threshold.
			return mChapterTrList[chapterId - 2].IsAllPass && mAllChapterScore >= FnOpenChapterStarCount(chapterId);
		}

		private int FnOpenChapterStarCount(int chapter)
		{
			return mChapterLimitStar[chapter - 1];
		}

		protected override void OnBeforeDestroy()
		{
		}

		public void Clear()
		{
			Tr_Chapter = null;
		}

		public override string ComponentName
		{
			get { return "UIChapterElement"; }
		}
	}

	public class ChapterData
	{
		public int ChapterId;
		public Transform ChapterTr;
		public int getSocre;
		public int totalScore;
		public bool IsAllPass;
	}
}
