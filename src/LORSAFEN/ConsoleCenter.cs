/*
 * Keeps a static registry of messages keyed by int and runs their actions on demand. Each key
 * falls into a bucket of 3000 consecutive keys, and each bucket holds a list of ConsoleType
 * entries, each pairing a key, an owner object and a ConsoleAction. RigisterMsg adds entries.
 * UnRigisterMsg removes them either by key and owner or by owner across all buckets. SendMsg runs
 * every live entry for a key with the given args. Clear swaps in a fresh dictionary.
 */
using System.Collections.Generic;
using System.Linq;

namespace LORSAFEN
{
    public class ConsoleCenter
    {
        const int mSegment = 3000;
        static Dictionary<int, List<ConsoleType>> mMsgBufferDic = new Dictionary<int, List<ConsoleType>>();

        /// <summary>
        /// 注册消息
        /// </summary>
        /// <param name="key"></param>注意！添加的运算符必须是 4-2-3000内
        public static void RigisterMsg(int key, System.Object obj, ConsoleAction act, string note = null)
        {
            // The bucket is the key minus its remainder by 3000, so key 3005 gives index 5 and
            // segment 3000, and keys 0 to 2999 share segment 0. C# % keeps the sign, so a negative
            // key such as -1 also lands in segment 0.
            int index = key % mSegment;
            int segment = key - index;
            List<ConsoleType> data;
            if (!mMsgBufferDic.TryGetValue(segment, out data))
            {
                data = new List<ConsoleType>();
                mMsgBufferDic.Add(segment, data);
            }

            // An entry with the same key and the same owner (reference comparison) is logged and
            // removed before the new one is appended, so this method keeps one action per key and
            // owner.
            ConsoleType entry = data.Find(x => x.FnIsSameMsg(key, obj));
            if (entry != null)
            {
                MyDebug.LogError(string.Format("消息类型{0}重复添加,已经移除消息", key));
                data.Remove(entry);
            }
            data.Add(new ConsoleType(key, obj, act));
        }

        /// <summary>
        /// 取消注册
        /// </summary>
        /// <param name="key"></param>
        /// <param name="obj"></param>
        public static void UnRigisterMsg(int key, System.Object obj)
        {
            int index = key % mSegment;
            int segment = key - index;
            List<ConsoleType> data;
            if (!mMsgBufferDic.TryGetValue(segment, out data))
            {
                MyDebug.Log(key + "所在字段的消息不存在！");
                return;
            }

            // Only the first match is removed, earliest in insertion order, and an entry with a
            // null owner matches as well as one owned by obj.
            ConsoleType entry = data.Find(x => x.mMsgKey == key && (x.mMsgObj == obj || x.mMsgObj == null));
            if (entry != null)
            {
                data.Remove(entry);
            }
        }

        public static void UnRigisterMsg(System.Object obj)
        {
            // Sweeps every bucket, dropping entries owned by obj and also any entry with a null
            // owner or a null action.
            foreach (var segment in mMsgBufferDic.Keys)
            {
                // Matches are collected with FindAll first and removed afterwards, so the bucket
                // list is not changed while it is being searched.
                List<ConsoleType> types = mMsgBufferDic[segment].FindAll(x => obj == x.mMsgObj || x.mMsgObj == null || x.mMsgAction == null);
                for (int i = 0; i < types.Count; i++)
                {
                    mMsgBufferDic[segment].Remove(types[i]);
                }
            }
        }

        /// <summary>
        /// 消息分发
        /// </summary>
        /// <param name="key"></param>
        /// <param name="args"></param>
        public static void SendMsg(int key, params System.Object[] args)
        {
            int index = key % mSegment;
            int segment = key - index;
            List<ConsoleType> data;
            if (!mMsgBufferDic.TryGetValue(segment, out data))
            {
                MyDebug.Log(key + "所在字段的消息不存在！");
                return;
            }
            // FindAll returns a new list, so a handler that registers or unregisters during
            // dispatch changes the stored bucket, not the list being looped over.
            List<ConsoleType> dataList = data.FindAll(x => x.mMsgKey == key);
            if (dataList == null || dataList.Count == 0)
            {
                MyDebug.Log(string.Format("消息类型{0}不存在，请检查", key));
                return;
            }

            for (int i = 0; i < dataList.Count; i++)
            {
                // Entries with no owner or no action are logged and skipped, and every action that
                // runs receives the same args array.
                if (dataList[i].mMsgObj != null && dataList[i].mMsgAction != null)
                {
                    dataList[i].mMsgAction(args);
                }
                else
                {
                    MyDebug.Log(string.Format("消息类型{0}所在对象已经被删除无法运行", key));
                }
            }
        }

        /// <summary>
        /// 清除消息库
        /// </summary>
        public static void Clear()
        {
            // A new empty dictionary replaces the old one instead of clearing it in place.
            mMsgBufferDic = new Dictionary<int, List<ConsoleType>>();
        }

        /// <summary>
        /// Logs each segment with its entry count, then the key of every entry in it.
        /// </summary>
        private static void ConsoleLog()
        {
            foreach (int key in mMsgBufferDic.Keys)
            {
                MyDebug.Log(string.Format("消息段 = {0}，消息数量 = {1}", key, mMsgBufferDic[key].Count));
                for (int i = 0; i < mMsgBufferDic[key].Count; i++)
                    MyDebug.Log(string.Format("消息key = {0}", mMsgBufferDic[key][i].mMsgKey));
            }
        }
    }
}
