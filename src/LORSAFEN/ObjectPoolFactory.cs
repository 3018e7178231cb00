/*
 * Provides two IObjectFactory<T> implementations. CustomObjectFactory calls a supplied delegate on
 * each Create, and DefaultObjectFactory calls T's parameterless constructor.
 */
namespace LORSAFEN
{
    public class CustomObjectFactory<T> : IObjectFactory<T>//自定义生产方式对象
    {
        protected System.Func<T> mFactoryMethod;

        public CustomObjectFactory(System.Func<T> factoryMethod)
        {
            this.mFactoryMethod = factoryMethod;
        }

        public T Create()
        {
            return mFactoryMethod();
        }
    }

    public class DefaultObjectFactory<T> : IObjectFactory<T> where T : new()//默认生产方式对象
    {
        public T Create()
        {
            return new T();
        }
    }
}
