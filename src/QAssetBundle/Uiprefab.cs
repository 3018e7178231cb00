/*
 * Gives the "uiprefab" bundle name and the names of its nineteen assets as string constants,
 * listed in character order.
 */
namespace QAssetBundle
{
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;
	
	
	public class Uiprefab 
	{
			
				/// <summary>
				/// Each asset value is its field name lowercased, so UISPELLMAIN holds
				/// "uispellmain". Being const, a changed value reaches callers only when they are
				/// recompiled.
				/// </summary>
				public const string BundleName = "uiprefab";
		public const string ARTFONT = "artfont";
		public const string UIAGREEMENT = "uiagreement";
		public const string UIALLLEVELPASSED = "uialllevelpassed";
		public const string UIHOTFIXCHECK = "uihotfixcheck";
		public const string UIINFOTIPS = "uiinfotips";
		public const string UILOADING = "uiloading";
		public const string UILOADINGMASK = "uiloadingmask";
		public const string UILOADPANEL = "uiloadpanel";
		public const string UISPELLDETAILANSWER = "uispelldetailanswer";
		public const string UISPELLDETAILGET = "uispelldetailget";
		public const string UISPELLGAME = "uispellgame";
		public const string UISPELLGAMEGUIDE = "uispellgameguide";
		public const string UISPELLMAIN = "uispellmain";
		public const string UISPELLPLAYERGAME = "uispellplayergame";
		public const string UISPELLPOWER = "uispellpower";
		public const string UISPELLSETTLEMENT = "uispellsettlement";
		public const string UISPELLSTOP = "uispellstop";
		public const string UISPELLTIMERECOVERY = "uispelltimerecovery";
		/// <summary>
		/// UITIPS sorts after every UISPELL name because 't' follows 's'; place a new entry by
		/// character code to keep the order.
		/// </summary>
		public const string UITIPS = "uitips";
	}
}
