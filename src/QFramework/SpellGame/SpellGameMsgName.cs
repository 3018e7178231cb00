namespace QFramework.SpellGame
{
	/// <summary>
	/// Ids of the drag messages the guide forwards to UISpellPlayerGame, which handles them as the
	/// matching QSpellGameEventId.
	/// </summary>
	public static class SpellGameMsgName
	{
		public const int NewerGuideBeginDrag = (int)QSpellGameEventId.OnBeginDraging;
		public const int NewerGuideDrag = (int)QSpellGameEventId.OnDraging;
		public const int NewerGuideDragEnd = (int)QSpellGameEventId.OnDragEnd;
	}
}
