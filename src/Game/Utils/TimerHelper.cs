/*
 * Runs delayed callbacks as coroutines on a hidden component. The static constructor creates a
 * persistent GameObject the first time TimerHelper is used, WaitTime starts a coroutine on it, and
 * CancelWait stops that coroutine using the handle WaitTime returned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Utils
{
    /// <summary>
    /// 计时器工具
    /// </summary>
    public class TimerHelper
    {
        /// <summary>
        /// 等待任务
        /// </summary>
        class TaskBehaviour : MonoBehaviour { }
        private static TaskBehaviour m_Task;

        static TimerHelper()
        {
            GameObject go = new GameObject("#WaitTimeManager#");
            // Keeping the object across scene loads lets pending waits survive a scene change.
            GameObject.DontDestroyOnLoad(go);
            m_Task = go.AddComponent<TaskBehaviour>();
        }

        /// <summary>
        /// 等待time 秒执行
        /// </summary>
        /// <param name="time"></param>
        /// <param name="callback"></param>
        public static Coroutine WaitTime(float time, UnityAction callback)
        {
            return m_Task.StartCoroutine(Coroutine(time, callback));
        }

        /// <summary>
        /// 取消等待
        /// </summary>
        /// <param name="coroutine"></param>
        public static void CancelWait(ref Coroutine coroutine)
        {
            if (coroutine != null)
            {
                m_Task.StopCoroutine(coroutine);
                // Clearing the caller's variable through ref makes a second cancel do nothing.
                coroutine = null;
            }
        }

        private static IEnumerator Coroutine(float time, UnityAction callback)
        {
            // WaitForSeconds counts scaled time, so a time scale of 0 holds the callback back.
            yield return new WaitForSeconds(time);

            if (callback != null)
            {
                callback();
            }
        }
    }
}
