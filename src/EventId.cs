/// <summary>
/// EventCenter keys the settlement, stop, power and recovery panels broadcast (cast to int).
/// </summary>
public enum EventId
{
    LoadGameLevel = (int)SpellCallBackId.EnterGame,
    ContinueOrPause = (int)SpellCallBackId.StopGame,
    LoadMenu = (int)SpellCallBackId.ExitGame,
    SetAudio = (int)SpellCallBackId.ChangeAudios,
    SetMusic = (int)SpellCallBackId.ChangeMusics,
    AdReward = (int)SpellCallBackId.RequirementLookAd,
    /// <summary>
    /// No listener.
    /// </summary>
    JugdeContinueOrPause = 101,
}
