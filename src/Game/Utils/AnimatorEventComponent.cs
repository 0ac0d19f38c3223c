/*
 * An animator state behaviour that republishes state entry and exit through the EventSystem
 * singleton, naming each event after its AnimatorStateEvent member, such as "OnStateEnter".
 * Because emit reaches every listener, the payload carries the animator object's instance ID so
 * handlers can pick out their own animator.
 */
using System.Collections.Generic;
using Game.Utils;
using Game.Utils.Template;
using UnityEngine;

namespace Game.Utils
{
    public class AnimatorEventComponent : StateMachineBehaviour
    {
        /// <summary>
        /// One dictionary is reused for every event, so a handler that keeps it will see its values
        /// replaced by the next entry or exit.
        /// </summary>
        private Dictionary<string, object> para = new Dictionary<string, object>();

        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            para["StateInfo"] = animatorStateInfo;
            para["InstanceID"] = animator.gameObject.GetInstanceID();
            
            //抛出进入动画状态
            TSingleton<EventSystem>.instance.emit(AnimatorStateEvent.OnStateEnter.ToString(),para);
        }
        
        
        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            para["StateInfo"] = animatorStateInfo;
            para["InstanceID"] = animator.gameObject.GetInstanceID();
            //抛出退出动画状态
            TSingleton<EventSystem>.instance.emit(AnimatorStateEvent.OnStateExit.ToString(),para);
        }
    }
}
