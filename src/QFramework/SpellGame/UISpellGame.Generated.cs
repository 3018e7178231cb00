/*
 * Drives a slingshot-style test scene: dragging on Tr_OperateBg aims the player's Rigidbody2D and
 * launches it opposite to the drag. OnInit attaches pointer and collision handlers, caches
 * playerRigid and then binds the tuning input fields. Those fields read and write the values the
 * drag math uses (mMinDragPixel, mMaxDragPixel, mMinSpeed, mMaxSpeed) plus the body's gravity and
 * drag. Hitting a child of Tr_Wall puts the player back at Tr_PlayerOriPos at rest.
 */
namespace QFramework.SpellGame
{
	using global::UnityEngine;
	using global::UnityEngine.EventSystems;
	using global::UnityEngine.UI;
	using QFramework;
	using LORSAFEN.Extension;
	
	// Generate Id:2a9b35e1-a906-4956-96a6-a647495962b8
	public partial class UISpellGame
	{
		public const string NAME = "UISpellGame";
		[SerializeField]
		public UnityEngine.RectTransform Tr_OperateBg;
		[SerializeField]
		public UnityEngine.RectTransform Tr_Player;
		[SerializeField]
		public UnityEngine.RectTransform Tr_Wall;
		[SerializeField]
		public UnityEngine.RectTransform Tr_OperateObj;
		[SerializeField]
		public UnityEngine.RectTransform Tr_PlayerOriPos;
		[SerializeField]
		public UnityEngine.UI.InputField Input_MinPixel;
		[SerializeField]
		public UnityEngine.UI.InputField Input_MaxPixel;
		[SerializeField]
		public UnityEngine.UI.InputField Input_MinSpeed;
		[SerializeField]
		public UnityEngine.UI.InputField Input_MaxSpeed;
		[SerializeField]
		public UnityEngine.UI.InputField Input_Gravity;
		[SerializeField]
		public UnityEngine.UI.InputField Input_LinerDrag;
		[SerializeField]
		public UnityEngine.UI.Image Btn_Close;
		
		private UISpellGameData mPrivateData = null;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UISpellGameData ?? new UISpellGameData();
			var oPointerEventHandler = Tr_OperateBg.gameObject.AddComponent<PointerEventHandler>();
			oPointerEventHandler.MyBeginDrag = OnBeginDragCallback;
			oPointerEventHandler.MyDrag = OnDragCallback;
			oPointerEventHandler.MyEndDrag = OnEndDragCallback;
			Tr_OperateObj.SetActive(false);
			// playerRigid must be set before FnHandleInput runs, because FnHandleInput reads its
			// gravityScale and drag to fill the input fields.
			playerRigid = Tr_Player.GetComponent<Rigidbody2D>();
			var oCollisionHandle =Tr_Player.gameObject.AddComponent<CollisionEventHandler>();
			oCollisionHandle.MyCollisionEnter2DCallback = OnPlayerCollisionEnter2DCallback;
			FnHandleInput();
			Btn_Close.AddOnClick(go =>
			{
				CloseSelf();
			});
		}

		private void OnPlayerCollisionEnter2DCallback(Collision2D obj)
		{
			// Only colliders whose direct parent is Tr_Wall count. Velocity is zeroed so the
			// player does not keep moving after the reset.
			if (obj.transform.parent == Tr_Wall)
			{
				Tr_Player.position = Tr_PlayerOriPos.position;
				playerRigid.velocity = Vector2.zero;
			}
		}

		public void OnBeginDragCallback(PointerEventData eventData)
		{
			Tr_OperateObj.SetActive(true);
		}
		public void OnDragCallback(PointerEventData eventData)
		{
			// The drag vector runs from the press point to the current point. Its length is
			// clamped and turned into a 0..1 progress; with the defaults 20 and 100, a 60-pixel
			// drag gives (60-20)/80 = 0.5.
			Vector2 oDragPoint = eventData.position - eventData.pressPosition;
			float dragMagnitude = oDragPoint.magnitude;
			dragMagnitude = FnGetMiddleValue(dragMagnitude, mMinDragPixel, mMaxDragPixel);
			float prograssValue = (dragMagnitude-mMinDragPixel) / (mMaxDragPixel - mMinDragPixel);
			// Subtracting the signed angle from 180 turns the indicator opposite the drag: a
			// straight-left drag gives 180, so the rotation is 0 and the indicator points right.
			float dragAngle = Vector2.SignedAngle(oDragPoint, Vector2.right);
			// Rightward drags, and drags shorter than the minimum (clamped to 0), collapse the
			// indicator to zero width instead of rotating it.
			if (oDragPoint.x > 0 || dragMagnitude <= 0)
			{
				Tr_OperateObj.sizeDelta = new Vector2(0, Tr_OperateObj.sizeDelta.y);
				return;
			}

			Tr_OperateObj.localEulerAngles = new Vector3(0, 0, 180-dragAngle);
			// With the default lengths, progress 0.5 maps to 0.5*(240-162)+162 = 201.
			float length = prograssValue * (OpObjMaxLength - OpObjMinLength) + OpObjMinLength;
			Tr_OperateObj.sizeDelta = new Vector2(length, Tr_OperateObj.sizeDelta.y);
			Tr_OperateObj.position = Tr_Player.position;
		}

		/// <summary>
		/// Values below min return 0 rather than min, and both callers treat a result of 0 as too
		/// short. Values above max return max.
		/// </summary>
		private float FnGetMiddleValue(float v1,float min,float max)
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
		public void OnEndDragCallback(PointerEventData eventData)
		{
			Tr_OperateObj.SetActive(false);
			Vector2 oDragPoint = eventData.position - eventData.pressPosition;
			float dragMagnitude = oDragPoint.magnitude;
			dragMagnitude = FnGetMiddleValue(dragMagnitude, mMinDragPixel, mMaxDragPixel);
			// Only a leftward drag of at least the minimum length launches. A purely vertical drag
			// (x == 0) shows the indicator but launches nothing.
			if (oDragPoint.x < 0 && dragMagnitude > 0)
			{
				float prograssValue = (dragMagnitude-mMinDragPixel) / (mMaxDragPixel - mMinDragPixel);
				// Speed is interpolated like the indicator length: with the default min 0 and max
				// 10, progress 0.5 gives 5, applied against the drag direction.
				float speed = prograssValue * (mMaxSpeed - mMinSpeed) + mMinSpeed;
				playerRigid.velocity = -oDragPoint.normalized *speed;
			}
		}

		private void FnHandleInput()
		{
			// The fields are filled before the listeners are added, so these initial assignments
			// do not fire the parsing callbacks.
			Input_Gravity.text = playerRigid.gravityScale.ToString();
			Input_LinerDrag.text = playerRigid.drag.ToString();

			Input_MaxSpeed.text = mMaxSpeed.ToString();
			Input_MinSpeed.text = mMinSpeed.ToString();
			Input_MaxPixel.text = mMaxDragPixel.ToString();
			Input_MinPixel.text = mMinDragPixel.ToString();

			Input_Gravity.onValueChanged.AddListener(value =>
			{
				// Text that fails to parse, such as empty, partial or non-numeric input, leaves
				// the current value unchanged.
				if (float.TryParse(value, out float v)) playerRigid.gravityScale = v;
			});
			Input_LinerDrag.onValueChanged.AddListener(value =>
			{
				if (float.TryParse(value, out float v)) playerRigid.drag = v;
			});
			Input_MaxSpeed.onValueChanged.AddListener(value =>
			{
				if (float.TryParse(value, out float v)) mMaxSpeed = v;
			});
			Input_MinSpeed.onValueChanged.AddListener(value =>
			{
				if (float.TryParse(value, out float v)) mMinSpeed = v;
			});
			Input_MaxPixel.onValueChanged.AddListener(value =>
			{
				if (float.TryParse(value, out float v)) mMaxDragPixel = v;
			});
			Input_MinPixel.onValueChanged.AddListener(value =>
			{
				if (float.TryParse(value, out float v)) mMinDragPixel = v;
			});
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
		public UISpellGameData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UISpellGameData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			Tr_OperateBg = null;
			Tr_Player = null;
			Tr_Wall = null;
			Tr_OperateObj = null;
			Tr_PlayerOriPos = null;
			Input_MinPixel = null;
			Input_MaxPixel = null;
			Input_MinSpeed = null;
			Input_MaxSpeed = null;
			Input_Gravity = null;
			Input_LinerDrag = null;
			Btn_Close = null;
			
			mData = null;
		}
	}
}
