namespace LORSAFEN
{
    /// <summary>
    /// Receives the arguments of ConsoleCenter.SendMsg.
    /// </summary>
    public delegate void ConsoleAction(params object[] args);
}
