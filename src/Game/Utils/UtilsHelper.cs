/*
 * A set of static helpers: logging behind a fixed switch, frame time, rotation of a 2D direction
 * by an object's yaw, creating objects by class name, random numbers, recursive child lookup,
 * rotation about the world up axis, and quitting.
 */
using System;
using Game.Utils.Template;
using UnityEngine;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Game.Utils
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class UtilsHelper
    {
        /// <summary>
        /// This is always true, so Log always forwards to Debug.Log.
        /// </summary>
        private static readonly bool debug = true;
        

        /// <summary>
        /// 获取帧距
        /// </summary>
        /// <returns></returns>
        public static float DeltaTime(float delta = 0f)
        {
            // Zero means use this frame's Time.deltaTime; any other value, negative included, is
            // returned unchanged.
            if (delta == 0f)
            {
                return Time.deltaTime;
            }
            return delta;
        }

        public static void Log(System.Object msg)
        {
            if (debug)
            {
                Debug.Log(msg);
            }
        }

        public static Vector2 Transform2Dir(Transform t, Vector2 dir)
        {
            // Negated yaw of 90 turns (1,0) into (0,-1).
            float angle = Mathf.Deg2Rad * -t.rotation.eulerAngles.y;
            // The input is normalised first, so the result has unit length unless dir is zero, in
            // which case it stays zero.
            dir.Normalize();
            return new Vector2(dir.x * Mathf.Cos(angle) - dir.y * Mathf.Sin(angle),
                dir.x * Mathf.Sin(angle) + dir.y * Mathf.Cos(angle));
        }

        #region 向量  

        public static Vector3 GetPoint(Vector3 vec, Vector3 p)
        {
            return p + vec;
        }

        #endregion


        /// <summary>
        /// 根据类名实例化对象
        /// eg:State state = (State)Reflect.CreateClassByName(owner, finiteState.stateName);
        /// </summary>
        public static object CreateClassByName(object cls, string name)
        {
            // The type is looked up only in the assembly holding UtilsHelper, within the namespace
            // of cls's type; an unknown name returns null.
            return Assembly.GetExecutingAssembly().CreateInstance(cls.GetType().Namespace + "." + name);
        }

        public static int Rand(int min, int max)
        {
            // The int overload excludes max, so Rand(0, 3) gives 0, 1 or 2; the float overload can
            // return max.
            return UnityEngine.Random.Range(min, max);
        }

        public static float Rand(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        public static Transform FindChild(Transform trans, string goName)
        {
            // Find first tries goName as a direct child path. Otherwise each child is searched
            // depth first in order, and the first match wins; null means nothing matched.
            Transform child = trans.Find(goName);
            if (child != null)
                return child;
            Transform go = null;
            for (int i = 0; i < trans.childCount; i++)
            {
                child = trans.GetChild(i);
                go = FindChild(child, goName);
                if (go != null)
                    return go;
            }

            return null;
        }

        public static T FindChild<T>(Transform trans, string goName) where T : UnityEngine.Object
        {
            Transform child = trans.Find(goName);
            if (child != null)
                return child.GetComponent<T>();
            Transform go = null;
            for (int i = 0; i < trans.childCount; i++)
            {
                child = trans.GetChild(i);
                go = FindChild(child, goName);
                if (go != null)
                    return go.GetComponent<T>();
            }

            return default(T);
        }


        /// <summary>
        /// 旋转向量
        /// </summary>
        /// <param name="vec"></param>
        public static Vector3 RotateVector(float angle, Vector3 vec)
        {
            // Rotates about world up: with an angle of 90, (0,0,1) becomes (1,0,0).
            return (Quaternion.AngleAxis(angle, Vector3.up) * vec);
        }


        /// <summary>
        /// 退出游戏
        /// </summary>
        public static void QuitApplication()
        {
            Application.Quit();
        }

    }
}
