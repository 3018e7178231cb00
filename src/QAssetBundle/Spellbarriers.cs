/*
 * Gives the "spellbarriers" bundle name and eight asset names as string constants.
 */
namespace QAssetBundle
{
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;

	public class Spellbarriers
	{
				public const string BundleName = "spellbarriers";
		/// <summary>
		/// The eight names differ only in a final digit from 1 to 8, so SPELLBARRIER3 holds
		/// "spellbarrier3"; there is no entry ending in 0.
		/// </summary>
		public const string SPELLBARRIER1 = "spellbarrier1";
		public const string SPELLBARRIER2 = "spellbarrier2";
		public const string SPELLBARRIER3 = "spellbarrier3";
		public const string SPELLBARRIER4 = "spellbarrier4";
		public const string SPELLBARRIER5 = "spellbarrier5";
		public const string SPELLBARRIER6 = "spellbarrier6";
		public const string SPELLBARRIER7 = "spellbarrier7";
		public const string SPELLBARRIER8 = "spellbarrier8";
	}
}
