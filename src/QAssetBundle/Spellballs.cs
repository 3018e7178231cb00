/*
 * Gives the "spellballs" bundle name and its single asset name, SUBBALL, as string constants.
 */
namespace QAssetBundle
{
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;

	public class Spellballs
	{
				public const string BundleName = "spellballs";
		public const string SUBBALL = "subball";
	}
}
