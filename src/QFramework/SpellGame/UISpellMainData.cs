/*
 * Declares UISpellMainData, an empty UIPanelData subclass.
 */
namespace QFramework.SpellGame
{
	using global::UnityEngine;
	using global::UnityEngine.UI;

	public class UISpellMainData : UIPanelData
	{
	}
}
