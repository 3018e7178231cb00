/*
 * Gives the "spellshootball" bundle name and its single asset name, SHOOTBALL, as string
 * constants.
 */
namespace QAssetBundle
{
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;

	public class Spellshootball
	{
				public const string BundleName = "spellshootball";
		public const string SHOOTBALL = "shootball";
	}
}
