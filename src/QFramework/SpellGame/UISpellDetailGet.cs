/*
 * Declares the empty data type for the detail-get panel and its UIPanel base.
 */
namespace QFramework.SpellGame
{
	using global::UnityEngine;
	using global::UnityEngine.UI;

	public class UISpellDetailGetData : UIPanelData
	{
	}

	// Generate Id:3b196959-4f92-4b0e-9092-b5da71d237bf
	public partial class UISpellDetailGet : UIPanel
	{
	}
}
