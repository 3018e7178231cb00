using System;

/// <summary>
/// 时间工具
/// </summary>
public static class TimeUtil
{
    /// <summary>
    /// The current Unix time in seconds, so it keeps counting while the game is closed.
    /// </summary>
    public static int GetTimeStamp()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
