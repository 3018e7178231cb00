/*
 * Declares the guide's data, whose Id seeds the step numbers, along with the step and drag-gate
 * state.
 */
namespace QFramework.SpellGame
{
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
	using LORSAFEN.Extension;

	public class UISpellGameGuideData : UIPanelData
	{
		public int Id;
	}

	public partial class UISpellGameGuide : UIPanel
	{
		int mStepId;
		bool mDragEffect;
	}
}
