using UnityEngine;
using UnityEngine.UI;
 
// Generate Id:23aabc5f-35b2-4442-9b3b-eca6c7f1a0b8
namespace QFramework.SpellGame
{
	public partial class UITips
	{
		public const string NAME = "UITips";
	}
}
