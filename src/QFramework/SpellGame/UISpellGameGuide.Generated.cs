/*
 * Runs a scripted tutorial as a chain of numbered steps over the game screen. mStepId starts at
 * Id*1000+100, and FnToNextStep moves it forward and shows the tip text, finger marker or drag
 * area each step needs. Steps advance by a mask click on tip steps, a finished drag on drag steps,
 * or a timer on wait steps. Drags on Img_OpArea are forwarded to the game as QMsgSpellGame
 * messages with fixed positions, so each guided shot follows a set path. A step number with no
 * case ends the guide.
 */
namespace QFramework.SpellGame
{
	using System.Collections;
	using System.Collections.Generic;
	using global::UnityEngine;
	using global::UnityEngine.EventSystems;
	using global::UnityEngine.UI;
	using QFramework;
	using LORSAFEN.Extension;
	
	// Generate Id:a708f57f-84a2-4c05-bd9f-a00f9a385e66
	public partial class UISpellGameGuide
	{
		public const string NAME = "UISpellGameGuide";
		[SerializeField]
		public UnityEngine.UI.Image Img_Mask;
		[SerializeField]
		public UnityEngine.UI.Image Img_OpArea;
		[SerializeField]
		public UnityEngine.UI.Image Img_TextBg;
		[SerializeField]
		public UnityEngine.UI.Text Txt_Content;
		[SerializeField]
		public UnityEngine.Animator Tr_Finger;
		[SerializeField]
		public UnityEngine.UI.Image Quan;
		[SerializeField]
		public UnityEngine.UI.Image Finger;
		[SerializeField]
		public UnityEngine.RectTransform Tr_Finger2;
		[SerializeField]
		public UnityEngine.RectTransform Tr_Finger3;
		[SerializeField]
		public UnityEngine.RectTransform Tr_Pos1;
		[SerializeField]
		public UnityEngine.RectTransform Tr_Pos2;
		[SerializeField]
		public UnityEngine.RectTransform Tr_Pos3;
		
		private UISpellGameGuideData mPrivateData = null;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISpellGameGuideData ?? new UISpellGameGuideData();
			// Drag callbacks are attached only to the drag area, which stays inactive except on
			// drag steps.
			var oPointerEventHandler = Img_OpArea.gameObject.AddComponent<PointerEventHandler>();
			oPointerEventHandler.MyBeginDrag = OnBeginDrag;
			oPointerEventHandler.MyDrag = OnDrag;
			oPointerEventHandler.MyEndDrag = OnEndDrag;
			Img_Mask.AddOnClick(FnClickMask);
			// For Id 10001 this gives 10001100, and the call below moves it to 10001101, the first
			// step.
			mStepId = mData.Id * 1000 + 100;
			FnToNextStep();
		}
		void FnClickMask(GameObject go)
		{
			// Only steps that just show a tip respond to the mask; clicks on drag and wait steps
			// are ignored.
			switch (mStepId)
			{
				case 10001101:
				case 10001104:
				case 10002101:
				case 10002104:
				case 10002107:
				case 10002108:
				case 10002109:
				case 40001101:
				case 40001104:
				case 40013101:
				case 40013104:
				case 40013105:
				{
					FnToNextStep();
				}
					break;
			}
		}
		private void OnBeginDrag(PointerEventData eventData)
		{
			// Begin-drag is passed on with the real pointer data, at any step.
			SendMsg(new QMsgSpellGame(eventData) { EventID = SpellGameMsgName.NewerGuideBeginDrag });
		}

		private void OnDrag(PointerEventData eventData)
		{
			// mDragEffect lets only the first drag event of a step through. It is cleared here and
			// set again by FnToNextStep when the drag area is shown.
			if (!mDragEffect)
			{
				return;
			}

			mDragEffect = false;
			switch (mStepId)
			{
				case 10001102:
				{
					// The PointerEventData is overwritten: the press point is zeroed and the
					// current point is replaced by a fixed vector for each step, so the forwarded
					// drag ignores the finger's actual path. For example, step 10001102 always
					// sends a drag of (-1000, -100).
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-1000, -100);
					SendMsg(new QMsgSpellGame(eventData) {EventID = SpellGameMsgName.NewerGuideDrag});
				}
					break;
				case 10002102:
				{
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-100, -100);
					SendMsg(new QMsgSpellGame(eventData) { EventID = SpellGameMsgName.NewerGuideDrag });
				}

					break;
				case 10002105:
				{
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-1000, -1000);
					SendMsg(new QMsgSpellGame(eventData) { EventID = SpellGameMsgName.NewerGuideDrag });
				}

					break;
				case 40001102:
				{
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-440, -143);
					SendMsg(new QMsgSpellGame(eventData) {EventID = SpellGameMsgName.NewerGuideDrag});
				}
					break;
				case 40013102:
				{
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-1000, 0);
					SendMsg(new QMsgSpellGame(eventData) {EventID = SpellGameMsgName.NewerGuideDrag});
				}
					break;
			}
		}

		private void OnEndDrag(PointerEventData eventData)
		{
			// bDrag marks a drag step, so a drag that ends on any other step sends nothing and
			// does not advance.
			bool bDrag = false;
			switch (mStepId)
			{
				// Each case repeats the fixed vector that OnDrag uses for the same step, so the
				// end message matches the aimed direction.
				case 10001102:
				{
					bDrag = true;
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-1000, -100);
					SendMsg(new QMsgSpellGame(eventData) { EventID = SpellGameMsgName.NewerGuideDragEnd });

				}
					break;
				case 10002102:
				{
					bDrag = true;
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-100, -100);
					SendMsg(new QMsgSpellGame(eventData) { EventID = SpellGameMsgName.NewerGuideDragEnd });

				}

					break;
				case 10002105:
				{
					bDrag = true;
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-1000, -1000);
					SendMsg(new QMsgSpellGame(eventData) { EventID = SpellGameMsgName.NewerGuideDragEnd });

				}

					break;
				case 40001102:
				{
					bDrag = true;
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-440, -143);
					SendMsg(new QMsgSpellGame(eventData) {EventID = SpellGameMsgName.NewerGuideDragEnd});
				}
					break;
				case 40013102:
				{
					bDrag = true;
					eventData.pressPosition = Vector2.zero;
					eventData.position = new Vector2(-1000, 0);
					SendMsg(new QMsgSpellGame(eventData) {EventID = SpellGameMsgName.NewerGuideDragEnd});
				}
					break;
			}
			if (bDrag)
			{
				FnToNextStep();
			}
		}

		private void FnToNextStep()
		{
			// Step numbers go up by one. A step with no case below falls to default and ends the
			// guide; for example, a mask click on 10001104 reaches 10001105.
			mStepId++;
			// Every marker and the drag area are hidden first, so each case shows only what its
			// own step needs.
			Img_TextBg.SetActive(false);
			Tr_Finger.SetActive(false);
			Tr_Finger2.SetActive(false);
			Tr_Finger3.SetActive(false);
			Img_OpArea.SetActive(false);
			switch (mStepId)
			{
				case 10001101:
				{
					Txt_Content.text = "向后拉动炮管，发射子弹射击小球";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
				}
					break;
				case 10001102:
				{
					Tr_Finger2.SetActive(true);
					Img_OpArea.SetActive(true);
				}
					break;
				case 10001103:
				{
					// Wait steps advance by themselves through FnDelayNext. They match no case in
					// the mask or drag handlers, so input has no effect until the delay ends.
					StartCoroutine(FnDelayNext(2.5f));
				}
					break;
				case 10001104:
				{
					Txt_Content.text = "静止的<color=#ff513f> 静</color>读音为<color=#ff513f> jìng</color>，小球被成功\n击中，做的不错";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
				}
					break;
				case 10002101:
				{
					Txt_Content.text = "向后拉动炮管，发射子弹射击小球";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
				}
					break;
				case 10002102:
				{
					Tr_Finger2.SetActive(true);
					Img_OpArea.SetActive(true);
				}
					break;
				case 10002103:
				{
					StartCoroutine(FnDelayNext(5.5f));
				}
					break;
				case 10002104:
				{
					Txt_Content.text = "冰雪的<color=#ff513f> 冰</color>读<color=#ff513f>bīng</color>呀！\n再重新试一试吧";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
				}
					break;
				case 10002105:
				{
					Tr_Finger2.SetActive(true);
					Img_OpArea.SetActive(true);
				}
					break;
				case 10002106:
				{
					StartCoroutine(FnDelayNext(4.5f));
				}
					break;
				case 10002107:
				{
					Txt_Content.text = "湖滨的<color=#ff513f> 滨</color>读<color=#ff513f>bīn</color>\n，你答对了！";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
				}
					break;
				case 10002108:
				{
					Txt_Content.text = "使用越少子弹通关评分会更高哦~";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
				}
					break;
				case 10002109:
				{
					Txt_Content.text = "倒计时结束之前三星通关可获得特别皇冠奖励！";
					Img_TextBg.transform.position = Tr_Pos2.position;
					// The finger marker is placed on an object found by name. If none is found,
					// the tip still shows and an error is logged.
					var crownSpec = GameObject.Find("Btn_CrownSpec");
					Img_TextBg.SetActive(true);
					if (crownSpec != null)
					{
						Tr_Finger3.SetActive(true);
						Tr_Finger3.position = crownSpec.transform.position;
					}
					else
					{
						Debug.LogError(mStepId + "步新手引导未能找到放置手指的位置对象");
					}
				}
					break;
				case 40001101:
				{
					Txt_Content.text = "试着用子弹射击这个弹簧吧！";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
					var Spring = GameObject.Find("SpellBarrier7(Clone)");
					if (Spring != null)
					{
						Tr_Finger3.SetActive(true);
						Tr_Finger3.position = Spring.transform.position;
					}
					else
					{
						Debug.LogError(mStepId + "步新手引导未能找到放置手指的位置对象");
					}
				}
					break;
				case 40001102:
				{
					Img_OpArea.SetActive(true);
				}
					break;
				case 40001103:
				{
					StartCoroutine(FnDelayNext(2f));
				}
					break;
				case 40001104:
				{
					Txt_Content.text = "弹簧可让子弹朝它垂直的方向弹飞，\n灵活运用弹簧可更快通关哦~！！";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
				}

					break;
				case 40013101:
				{
					Txt_Content.text = "试着用子弹射击这个光圈吧！";
					Img_TextBg.transform.position = Tr_Pos2.position;
					var Circle = GameObject.Find("SpellBarrier8(Clone)");
					Img_TextBg.SetActive(true);
					if (Circle != null)
					{
						Tr_Finger3.SetActive(true);
						Tr_Finger3.position = Circle.transform.position;
					}
					else
					{
						Debug.LogError(mStepId + "步新手引导未能找到放置手指的位置对象");
					}
				}
					break;
				case 40013102:
				{
					Img_OpArea.SetActive(true);
				}
					break;
				case 40013103:
				{
					StartCoroutine(FnDelayNext(3f));
				}
					break;
				case 40013104:
				{
					Txt_Content.text = "传送门可以将子弹进行双向传送，从门的\n一侧射入将会从不同颜色的一侧射出！";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
				}
					break;
				case 40013105:
				{
					Txt_Content.text = "传送门的两种颜色分别代表了两个方向，\n灵活运用传送门可更快通关哦~！";
					Img_TextBg.transform.position = Tr_Pos2.position;
					Img_TextBg.SetActive(true);
				}

					break;
				// The guide id is broadcast with GuideHasClosed before the panel closes.
				default:
				{
					EventCenter.BroadCast(UIEvent.GuideHasClosed, mData.Id);
					CloseSelf();
					Debug.Log("新手引导结束");
				}
					break;
			}
			// This is read after the switch, so it is true only on steps that activated
			// Img_OpArea, and, because it checks activeInHierarchy, only if the area's parents are
			// active too.
			mDragEffect = Img_OpArea.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Waits the given seconds of scaled game time, then moves to the next step. The coroutine
		/// is started on this panel.
		/// </summary>
		IEnumerator FnDelayNext(float delay)
		{
			yield return new WaitForSeconds(delay);
			FnToNextStep();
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
		/// <summary>
		/// Setting stores the value in both the base mUIData and the typed field. ClearUIComponents
		/// sets it to null, after which reading creates a new default whose Id is 0.
		/// </summary>
		public UISpellGameGuideData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UISpellGameGuideData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			Img_Mask = null;
			Img_OpArea = null;
			Img_TextBg = null;
			Txt_Content = null;
			Tr_Finger = null;
			Quan = null;
			Finger = null;
			Tr_Finger2 = null;
			Tr_Finger3 = null;
			Tr_Pos1 = null;
			Tr_Pos2 = null;
			Tr_Pos3 = null;
			
			mData = null;
		}
	}
}
