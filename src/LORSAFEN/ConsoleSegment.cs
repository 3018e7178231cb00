/*
 * Names message segment bases, and UIKey 0 covers keys 0 to 2999.
 */
namespace LORSAFEN
{
    public class ConsoleSegment
    {
        /// <summary>
        /// UI相关的消息段
        /// </summary>
        public const int UIKey = 0;
    }
}
