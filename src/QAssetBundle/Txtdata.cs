/*
 * Gives the "txtdata" bundle name and five data asset names as string constants.
 */
namespace QAssetBundle
{
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;
	
	
	public class Txtdata 
	{
			
				/// <summary>
				/// Each data value is its field name lowercased; for example, DATA_FB holds
				/// "data_fb".
				/// </summary>
				public const string BundleName = "txtdata";
		public const string DATA_FB = "data_fb";
		public const string DATA_GLOBAL = "data_global";
		public const string DATA_PATH = "data_path";
		public const string DATA_SPELLDETAILHINT = "data_spelldetailhint";
		public const string DATA_SPELLLEVELCONFIG = "data_spelllevelconfig";
	}
}
