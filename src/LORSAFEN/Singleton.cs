/*
 * Provides a lazy singleton base. The first read of Instance creates T by reflection, using its
 * parameterless non-public constructor, and then calls OnSingletonInit before returning it. If T
 * has no such constructor, creation throws. Subclasses override OnSingletonInit for setup that
 * runs once per created instance.
 */
using System;
using System.Reflection;

namespace LORSAFEN
{
    public abstract class Singleton<T> where T : Singleton<T>
    {
        private static T mIns;

        public static T Instance
        {
            get => mIns ?? (mIns = SingletonCreater.CreateSingleton<T>());
        }
        public virtual void OnSingletonInit()
        {
        }

    }

    public class SingletonCreater
    {
        public static T CreateSingleton<T>() where T : Singleton<T>
        {
            ConstructorInfo ctor = Array.Find(typeof(T).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic),
                c => c.GetParameters().Length == 0);

            if (ctor == null)
            {
                throw new Exception("Non-Public Constructor() not found! in " + typeof(T));
            }

            var instance = ctor.Invoke(null) as T;
            instance.OnSingletonInit();

            return instance;
        }
    }
}
