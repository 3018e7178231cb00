/*
 * Holds one registration for ConsoleCenter: a message key, its owner object and the ConsoleAction
 * to run. FnIsSameMsg matches on key and owner by reference. FnIsNullMsg reports an entry with no
 * owner or no action and ignores its key argument.
 */
namespace LORSAFEN
{
    public class ConsoleType
    {
        public ConsoleAction mMsgAction;
        public System.Object mMsgObj;
        public int mMsgKey;
        public ConsoleType(int key, System.Object obj, ConsoleAction act)
        {
            mMsgAction = act;
            mMsgKey = key;
            mMsgObj = obj;
        }

        public bool FnIsSameMsg(int key, System.Object obj) 
        {
            return this.mMsgKey == key && obj == mMsgObj; 
        }

        public bool FnIsNullMsg(int key)
        {//如果该消息所在对象已经被释放（注意，该函数必须放再当前对象的update 里面）
            if(mMsgObj == null || mMsgAction == null)
            {
                return true;
            }
            return false;
        }
    }
}
