// Stand-in for QFramework (core): ISingleton, Singleton<T> (created through its non-public constructor) and
// MonoSingletonProperty<T> (a MonoBehaviour singleton on its own GameObject).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    public interface ISingleton
    {
        void OnSingletonInit();
    }

    public abstract class Singleton<T> : ISingleton where T : Singleton<T>
    {
        static T mInstance;

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    var ctor = typeof(T).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                        null, Type.EmptyTypes, null);
                    if (ctor == null) throw new Exception("Non-Public Constructor() not found! in " + typeof(T));
                    mInstance = (T)ctor.Invoke(null);
                    mInstance.OnSingletonInit();
                }
                return mInstance;
            }
        }

        public virtual void OnSingletonInit() { }
    }

    public static class MonoSingletonProperty<T> where T : MonoBehaviour, ISingleton
    {
        static T mInstance;

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    // This always makes a new GameObject that is not kept across scene loads,
                    // unlike QFramework, which first reuses an instance of T already in the scene
                    // and marks a new one DontDestroyOnLoad.
                    mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
                    mInstance.OnSingletonInit();
                }
                return mInstance;
            }
        }
    }
}
