/*
 * Pools objects for reuse. Pool<T> hands out cached instances from a stack, calls its factory when
 * the stack is empty, and takes instances back through Recycle. MonoObjectPool<T> builds that
 * factory from a delegate and can pre-create instances. It activates each allocated GameObject and
 * tracks it in a used list, and it runs a callback after every recycle. Dispose destroys the
 * GameObjects of both used and cached components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace LORSAFEN
{
    /// <summary>
    /// 对象池顶层接口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Pool<T> : IPool<T>, IDisposable
    {
        protected IObjectFactory<T> mFactory;

        //可用对象列表
        protected readonly Stack<T> mCacheStack = new Stack<T>();

        //分配
        public virtual T Allocate()
        {
            // mFactory must be set by a subclass before Allocate runs on an empty stack. The stack
            // is LIFO, so the most recently recycled instance is handed out first.
            return mCacheStack.Count == 0 ? mFactory.Create() : mCacheStack.Pop();
        }
        //回收
        public virtual void Recycle(T obj)
        {
            mCacheStack.Push(obj);
        }
        //释放
        public virtual void Dispose()
        {

        }
    }

    /// <summary>
    /// 自定义对象池
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MonoObjectPool<T> : Pool<T> where T : MonoBehaviour
    {
        private Action<T> mRecycledAction = null;
        public MonoObjectPool(Func<T> factoryFunc,Action<T> callback, int initCount = 0)
        {
            mRecycledAction = callback;
            mFactory = new CustomObjectFactory<T>(factoryFunc);
            for (var i = 0; i < initCount; i++)
            {
                // Pre-created instances go through Recycle, so the callback runs for each one and
                // they start in the cache rather than the used list.
                Recycle(mFactory.Create());
            }
        }
        private List<T> mUsedList = new List<T>();
        public override void Dispose()
        {
            for (int i = 0; i < mUsedList.Count; i++)
            {
                T item = mUsedList[i];
                // Unity's overloaded null check also skips components whose objects were already
                // destroyed.
                if (item != null)
                {
                    GameObject.Destroy(item.gameObject);
                }
            }
            mUsedList.Clear();
            while (mCacheStack.Count > 0)
            {
                T item = mCacheStack.Pop();
                if (item != null)
                {
                    GameObject.Destroy(item.gameObject);
                }
            }
            mCacheStack.Clear();
        }

        public override T Allocate()
        {
            T t = base.Allocate();
            // Allocate reactivates the GameObject, but Recycle does not deactivate it. Any hiding
            // has to happen in the recycle callback.
            t.gameObject.SetActive(true);
            mUsedList.Add(t);
            return t;
        }

        public override void Recycle(T obj)
        {
            // Recycle does not check whether obj is already cached, so recycling it twice pushes
            // it onto the stack twice.
            if (mUsedList.Contains(obj))
            {
                mUsedList.Remove(obj);
            }
            base.Recycle(obj);
            mRecycledAction?.Invoke(obj);
        }
    }
}
