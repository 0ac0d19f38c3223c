/*
 * Holds one listener registration for EventSystem: the event name, the handler to call, and the
 * optional GameObject it was bound to.
 */
using Game.Utils;
using UnityEngine;

namespace Game.Utils
{
    internal class EventData
    {
        public GameObject target;
        public EventDelegate handler;
        public string eventType;

        public EventData(string _eventType, EventDelegate _handler, GameObject _target)
        {
            target = _target;
            handler = _handler;
            eventType = _eventType;
        }
    }
}
