namespace QFramework.SpellGame
{
	using global::UnityEngine;
	using global::UnityEngine.UI;

	// Generate Id:f96eac01-9124-45c9-9fe5-3ac06a337abb
	public partial class UISpellDetailAnswer : UIPanel
	{
	}
}
