/// <summary>
/// EventCenter key UIPageElement broadcasts without a cast. It must stay in the global namespace:
/// declared anywhere else, the simple name EventType would bind to UnityEngine.EventType.
/// </summary>
public enum EventType
{
    StartLevel = (int)SpellCallBackId.EnterGame,
}
