namespace LORSAFEN
{
    /// <summary>
    /// 对象生产接口
    /// </summary>
    public interface IObjectFactory<T>
    {
        T Create();
    }
}
