/*
 * Hands out objects and takes them back for reuse.
 */
namespace LORSAFEN
{
    /// <summary>
    /// 对象池接口
    /// </summary>
    public interface IPool<T>
    {
        T Allocate();

        void Recycle(T obj);
    }
}
