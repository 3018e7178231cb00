// EventID differs from EventId only in letter case, so this file has another name to keep the two
// apart on case-insensitive file systems.

/// <summary>
/// EventCenter keys UISpellMain broadcasts without a cast (EventCenter.BroadCast(EventID, T)).
/// </summary>
public enum EventID
{
    OnAudioOff = (int)SpellCallBackId.ChangeAudios,
    OnMusicOff = (int)SpellCallBackId.ChangeMusics,
    /// <summary>
    /// No listener.
    /// </summary>
    OnAudioClick = 102,
}
