namespace QFramework.SpellGame
{
	/// <summary>
	/// UISpellPlayerGame's ids. Those from ShowSpellGuide up to JumpTeaching3 (excluded) are UI
	/// messages, which UISpellPlayerGame registers as one range after UISpellMain's block. The
	/// others are EventCenter keys.
	/// </summary>
	public enum QSpellGameEventId
	{
		ShowSpellGuide = 3003,
		OnBeginDraging,
		OnDraging,
		OnDragEnd,
		Recovery,
		FuHuo,
		JumpTeaching3,

		PauseGame = (int)SpellCallBackId.StopGame,
		DetailGet = (int)SpellCallBackId.ReqForDetailAnswer,
		/// <summary>
		/// No listener.
		/// </summary>
		FbPauseGm = 100,
	}
}
