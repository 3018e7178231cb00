/*
 * Wraps a Unity pointer event in a QMsg so it can travel through the framework's message channel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace QFramework.SpellGame
{
    public class QMsgSpellGame : QMsg
    {
        public PointerEventData EventData;

        public QMsgSpellGame(PointerEventData eventData)
        {
            EventData = eventData;
        }
    }
}
