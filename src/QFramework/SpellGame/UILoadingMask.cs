using UnityEngine;
using UnityEngine.UI;

namespace QFramework.SpellGame
{
	/// <summary>
	/// Full-screen mask shown while an ad loads. The load callbacks close it; otherwise it closes
	/// itself after Delay seconds (the forced-ad path never closes it).
	/// </summary>
	public class UILoadingMask : UIPanel
	{
		public const string NAME = "UILoadingMask";

		[SerializeField] public Text Txt_Content;

		private float mLeftTime;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UILoadingMaskData ?? new UILoadingMaskData();
		}

		protected override void OnOpen(IUIData uiData)
		{
			// A new request while the mask is up restarts the timeout.
			if (uiData is UILoadingMaskData) mData = (UILoadingMaskData)uiData;
			Txt_Content.text = mData.Content;
			mLeftTime = mData.Delay;
		}

		private void Update()
		{
			mLeftTime -= Time.unscaledDeltaTime;
			if (mLeftTime <= 0)
			{
				CloseSelf();
			}
		}

		private UILoadingMaskData mPrivateData = null;
		public UILoadingMaskData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UILoadingMaskData()); }
			set { mUIData = value; mPrivateData = value; }
		}
		protected override void ClearUIComponents()
		{
			Txt_Content = null;
			mData = null;
		}
	}
}
