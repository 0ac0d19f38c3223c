/*
 * A string-keyed publish/subscribe hub shared through TSingleton. Listeners are stored in lists
 * grouped by the instance ID of the GameObject they were bound to, or under key 0 when none was
 * given. emit ignores that grouping and calls every listener whose event name matches, while the
 * grouping lets clear drop all listeners of one object at once.
 */
using System;
using System.Collections.Generic;
using Game.Utils.Template;
using UnityEngine;

namespace Game.Utils
{
    public class EventSystem : TSingleton<EventSystem>
    {
        private Dictionary<int, List<EventData>> dict = new Dictionary<int, List<EventData>>();

        private int defaultId = 0;

        /// <summary>
        /// 监听消息 eventType:事件类型 target:绑定的游戏物体  handler:处理方法
        /// </summary>
        public void on(string eventType, EventDelegate handler, GameObject target = null)
        {
            // Unity's bool conversion treats a destroyed object like null, so such a target falls
            // back to the shared key.
            int id = target ? target.GetInstanceID() : defaultId;
            if (!dict.ContainsKey(id))
            {
                dict.Add(id, new List<EventData>(1));
            }

            dict[id].Add(new EventData(eventType, handler, target));
        }

        /// <summary>
        /// 移除监听消息 eventType:事件类型 target:绑定的游戏物体  handler:处理方法
        /// </summary>
        public void off(string eventType, EventDelegate handler, GameObject target = null)
        {
            int id = target ? target.GetInstanceID() : defaultId;
            if (dict.ContainsKey(id))
            {
                // Only the first entry matching both name and handler is removed, so a handler
                // registered twice needs two off calls.
                foreach (EventData el in dict[id])
                {
                    if (el.eventType == eventType && el.handler == handler)
                    {
                        dict[id].Remove(el);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 发送广播 eventType:事件类型 eventArg: 传递的参数
        /// </summary>
        public void emit(string eventType, object eventArg = null)
        {
            // The order across targets follows the dictionary's enumeration, which is unspecified.
            foreach (var item in new List<List<EventData>>(dict.Values))
            {
                // The snapshots let a handler call on, off or clearAll while the lists are being
                // walked.
                foreach (EventData el in item.ToArray())
                {
                    if (el.eventType.Equals(eventType) && el.handler != null)
                    {
                        el.handler(eventArg);
                    }
                }
            }
        }

        /// <summary>
        /// 清除所有消息
        /// </summary>
        public void clearAll()
        {
            dict.Clear();
        }

        /// <summary>
        /// 清除指定物体的消息
        /// </summary>
        public void clear(GameObject target)
        {
            // A null target throws here; the emptied list stays in the dictionary.
            int id = target.GetInstanceID();
            if (dict.ContainsKey(id))
            {
                dict[id].Clear();
            }
        }
    }
}
