/// <summary>
/// A game module. GameLogic calls Creat once, then forwards Update and OnApplicationPause.
/// </summary>
public abstract class ModuleBase
{
    public virtual void Creat()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnApplicationPause(bool pause)
    {
    }
}
