using UnityEngine;
using UnityEngine.UI;
 
// Generate Id:86c69b89-430f-41b5-a3b7-f7e45cf4fe37
namespace QFramework.SpellGame
{
	public partial class UISpellStop
	{
		public const string NAME = "UISpellStop";
		
		[SerializeField]
		public UIButton Btn_Retry;
		[SerializeField]
		public UIButton Btn_Menu;
		[SerializeField]
		public UIButton Btn_Continue;
		[SerializeField]
		public UIButton Btn_Audio;
		[SerializeField]
		public UIButton Btn_Music;
	}
}
