/// <summary>
/// EventCenter keys the guide and detail-answer panels broadcast without a cast.
/// </summary>
public enum UIEvent
{
    SpellFreeFyDetailAnswer = (int)SpellCallBackId.RequirementLookAd,
    GuideHasClosed = (int)SpellCallBackId.GuidedComplete,
    /// <summary>
    /// No listener.
    /// </summary>
    RefreshSpellRemaind = 103,
}
