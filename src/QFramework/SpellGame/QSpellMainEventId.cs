namespace QFramework.SpellGame
{
	/// <summary>
	/// UISpellMain's UI message ids. UISpellMain registers 3000..3002, so they stay in that block.
	/// </summary>
	public enum QSpellMainEventId
	{
		EnterChapter = 3000,
		SelectChapter = 3001,
	}
}
