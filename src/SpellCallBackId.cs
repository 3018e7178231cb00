/// <summary>
/// EventCenter keys the spell game listens on (SpellGameModule.Creat). The other key enums
/// (EventId, EventID, EventType, UIEvent, QSpellGameEventId) take their values from these, so a
/// broadcast under any of those names reaches the listener here.
/// </summary>
public enum SpellCallBackId
{
    EnterGame = 0,          //ILevel
    StopGame = 1,           //bool, true = stop
    ExitGame = 2,
    GameSettlement = 3,     //int score, bool gotCrown, ILevel
    ChangeAudios = 4,       //bool
    ChangeMusics = 5,       //bool
    RequirementLookAd = 6,  //AdPurpose
    ReqForDetailAnswer = 7,
    GuidedComplete = 8,     //int levelId
    AdIsLoaded = 9,         //bool, sent by the ad manager when the banner loads
}
