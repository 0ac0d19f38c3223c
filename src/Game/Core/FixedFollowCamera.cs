/*
 * Moves this object in LateUpdate to follow target at a fixed offset and rotation, easing toward
 * it each frame by Lerp at rate smooth. SetData, or the first frame with a target, snaps the
 * camera straight into place and records its x as srcX. Later moves keep x within srcX plus or
 * minus offset.
 */
using UnityEngine;

namespace Game.Core
{
    public class FixedFollowCamera : MonoBehaviour
    {
        [HideInInspector]
        public Transform target;
        /// 是否跟随目标
        public bool dontFollow = false;
        public Vector3 fixedEulerAngle;
        public Vector3 fixedVector;
        static public float smooth = 10f;
        /// <summary>
        /// Static, so it is shared by every instance; with srcX 5 and offset 2, x is held between 3
        /// and 7.
        /// </summary>
        static public float offset = 2f;
        private Vector3 m_TargetPosition;
        private bool resetPosition = true;
        
        private float srcX;
        
        void Awake()
        {
            srcX = transform.position.x;
        }
        
        /// 动态设置固定相机
        public void SetData(Vector3 vector, Vector3 euler)
        {
            fixedVector = vector;
            fixedEulerAngle = euler;
            srcX = transform.position.x;
            resetPosition = true;
        }

        /// <summary>
        /// 动态设置相机
        /// </summary>
        public void SetDontFollow(bool flag)
        {
            dontFollow = flag;
        }

        void LateUpdate()
        {
            if (target == null)
                return;
            
            if(dontFollow)
                return;
            // Snapping instead of easing keeps a new setup from gliding in from the old pose. srcX
            // is then re-read from the snapped position.
            if (resetPosition)
            {
                transform.eulerAngles = fixedEulerAngle;
                transform.position = target.position + fixedVector;
                resetPosition = false;
                srcX = transform.position.x;
            }
            // dst
            m_TargetPosition = Vector3.Lerp(transform.position, target.position + fixedVector, smooth * Time.deltaTime);
            if (m_TargetPosition.x < srcX - offset)
            {
                m_TargetPosition.x = srcX - offset;
            }
            else if (m_TargetPosition.x > srcX + offset)
            {
                m_TargetPosition.x = srcX + offset;
            }
            transform.position = m_TargetPosition;            
        }
    }
}
