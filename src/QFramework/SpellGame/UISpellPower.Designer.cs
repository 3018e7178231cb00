using UnityEngine;
using UnityEngine.UI;
 
// Generate Id:46fa5fe8-4e12-4422-9ec4-83b1e8229f67
namespace QFramework.SpellGame
{
	public partial class UISpellPower
	{
		public const string NAME = "UISpellPower";
		
		[SerializeField]
		public Image Btn_Look;
		[SerializeField]
		public Image Btn_Close;
		[SerializeField]
		public Text Txt_Power;
		[SerializeField]
		public Text Txt_CountDown;
		[SerializeField]
		public RectTransform Tr_RewardTitle;
		[SerializeField]
		public Text Txt_PowerCount;
		[SerializeField]
		public Text Txt_Count;
	}
}
