/*
 * Gives the "hotfixprefab" bundle name and its one asset name, UIGAMEBOX, as string constants.
 */
namespace QAssetBundle
{
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;
	
	public class Hotfixprefab 
	{
				public const string BundleName = "hotfixprefab";
		public const string UIGAMEBOX = "uigamebox";

	}
}
