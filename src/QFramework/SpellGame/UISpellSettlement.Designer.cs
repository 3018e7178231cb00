using UnityEngine;
using UnityEngine.UI;
 
// Generate Id:8139634b-10af-4ded-9504-c14ffda576f4
namespace QFramework.SpellGame
{
	public partial class UISpellSettlement
	{
		public const string NAME = "UISpellSettlement";
		
		[SerializeField]
		public UIButton Btn_JumpLevel;
		[SerializeField]
		public UIButton Btn_Recovery;
		[SerializeField]
		public UIButton Btn_Retry;
		[SerializeField]
		public UIButton Btn_Exit;
		[SerializeField]
		public UIButton Btn_Next;
		[SerializeField]
		public RectTransform Tr_Success;
		[SerializeField]
		public RectTransform Tr_SuccPet;
		[SerializeField]
		public Image Img_Title;
		[SerializeField]
		public RectTransform Rt_Crown;
		[SerializeField]
		public RectTransform Tr_SuccEffect;
		[SerializeField]
		public RectTransform Tr_Failure;
		[SerializeField]
		public RectTransform Tr_FailPet;
		[SerializeField]
		public Text Txt_Recovery;
		[SerializeField]
		public Image Img_Score1;
		[SerializeField]
		public Image Img_Score2;
		[SerializeField]
		public Image Img_Score3;
	}
}
