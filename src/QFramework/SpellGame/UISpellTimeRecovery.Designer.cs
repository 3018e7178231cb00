using UnityEngine;
using UnityEngine.UI;
 
// Generate Id:6332c806-f22c-485a-ae15
namespace QFramework.SpellGame
{
	public partial class UISpellTimeRecovery
	{
		public const string NAME = "UISpellTimeRecovery";
		
		[SerializeField]
		public Text Txt_Content;
		[SerializeField]
		public Image Btn_Cancle;
		[SerializeField]
		public Image Btn_Confirm;
	}
}
