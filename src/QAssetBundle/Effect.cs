/*
 * Holds the "effect" bundle name and the names of the assets listed under it as public string
 * constants, read through the type, as in Effect.BOOM.
 */
namespace QAssetBundle
{
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;

	public class Effect
	{
				/// <summary>
				/// Being const, each value is copied into callers when they compile, so callers
				/// must be rebuilt after an edit here.
				/// </summary>
				public const string BundleName = "effect";
		public const string ALLSUCCESS = "allsuccess";
		public const string BOOM = "boom";
		public const string CLOUD = "cloud";
		public const string EFFECT_FAILURE = "effect_failure";
		public const string EFFECT_VICTORY = "effect_victory";
		public const string FAILURECROWN = "failurecrown";
		public const string GESHENGLIZI = "geshenglizi";
		public const string PAOKOU = "paokou";
		public const string PAOKOU02 = "paokou02";
		public const string POLYWENZITIP = "polywenzitip";
		public const string SUCCESSEFFECT = "successeffect";
		public const string TRAIL = "trail";
		public const string TRAIL1 = "trail1";
		public const string TRAIL2 = "trail2";
		public const string XIAOQIU = "xiaoqiu";
		public const string XINGXING = "xingxing ";
	}
}
