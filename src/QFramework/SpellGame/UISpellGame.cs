/*
 * Holds the panel's tuning defaults: indicator length 162 to 240, drag range 20 to 100 pixels,
 * speed 0 (the float default) to 10. Also holds the cached player Rigidbody2D and the
 * CurLevelCache data field.
 */
namespace QFramework.SpellGame
{
	using System.Timers;
	using DG.Tweening;
	using global::UnityEngine;
	using global::UnityEngine.Events;
	using global::UnityEngine.UI;
	using Newtonsoft.Json;
	using UniRx;
	using UnityEngine.EventSystems;
	using LORSAFEN.Extension;
	using Timer = System.Timers.Timer;

	public class UISpellGameData : UIPanelData
	{
		public ILevel CurLevelCache;
	}

	public partial class UISpellGame : UIPanel
	{
		private float OpObjMinLength = 162;
		private float OpObjMaxLength = 240;
		private float mMaxSpeed = 10;
		private float mGravity = 1;
		private float mMinDragPixel = 20;
		private float mMaxDragPixel = 100;
		private float mMinSpeed;
		private Rigidbody2D playerRigid;
	}
}
