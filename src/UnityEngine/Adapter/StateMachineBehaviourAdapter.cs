/*
 * Lets script classes run by ILRuntime derive from Unity's StateMachineBehaviour. The outer
 * adaptor names the base type and the wrapper type, and CreateCLRInstance builds one Adapter per
 * script object. Unity sees that Adapter as a native behaviour and calls its overrides. Each
 * override asks the matching static method info whether the script type overrides that callback.
 * If it does not, the override runs Unity's base method; if it does, it invokes the script method
 * with the same arguments. All Adapter objects share the static method infos, one for each
 * callback overload.
 */
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

namespace UnityEngine.Adapter
{
    public class StateMachineBehaviourAdapter : CrossBindingAdaptor
    {
        /// <summary>
        /// Each info looks up a script method by the given name and by the parameter types listed
        /// as its generic arguments. This first group covers the overloads without a controller
        /// argument. The numeric suffix only keeps the field names apart.
        /// </summary>
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int> mOnStateEnter_0 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int>("OnStateEnter");
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int> mOnStateUpdate_1 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int>("OnStateUpdate");
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int> mOnStateExit_2 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int>("OnStateExit");
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int> mOnStateMove_3 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int>("OnStateMove");
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int> mOnStateIK_4 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int>("OnStateIK");
        static CrossBindingMethodInfo<Animator, int> mOnStateMachineEnter_5 = new CrossBindingMethodInfo<Animator, int>("OnStateMachineEnter");
        static CrossBindingMethodInfo<Animator, int> mOnStateMachineExit_6 = new CrossBindingMethodInfo<Animator, int>("OnStateMachineExit");

    
        /// <summary>
        /// These share names with the fields above and differ only in the added
        /// AnimatorControllerPlayable parameter. So a script overriding one overload of a callback
        /// is not taken as overriding the other.
        /// </summary>
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable> mOnStateEnter_7 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable>("OnStateEnter");
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable> mOnStateUpdate_8 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable>("OnStateUpdate");
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable> mOnStateExit_9 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable>("OnStateExit");
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable> mOnStateMove_10 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable>("OnStateMove");
        static CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable> mOnStateIK_11 = new CrossBindingMethodInfo<Animator, AnimatorStateInfo, int, UnityEngine.Animations.AnimatorControllerPlayable>("OnStateIK");
        static CrossBindingMethodInfo<Animator, int, UnityEngine.Animations.AnimatorControllerPlayable> mOnStateMachineEnter_12 = new CrossBindingMethodInfo<Animator, int, UnityEngine.Animations.AnimatorControllerPlayable>("OnStateMachineEnter");
        static CrossBindingMethodInfo<Animator, int, UnityEngine.Animations.AnimatorControllerPlayable> mOnStateMachineExit_13 = new CrossBindingMethodInfo<Animator, int, UnityEngine.Animations.AnimatorControllerPlayable>("OnStateMachineExit");


        /// <summary>
        /// Script classes that inherit from this CLR type are matched to this adaptor.
        /// </summary>
        public override System.Type BaseCLRType
        {
            get
            {
                return typeof(UnityEngine.StateMachineBehaviour);
            }
        }

        /// <summary>
        /// The CLR type actually instantiated in place of the script object's base part.
        /// </summary>
        public override System.Type AdaptorType
        {
            get
            {
                return typeof(Adapter);
            }
        }

        /// <summary>
        /// Pairs the new script object with the domain that runs it. Unity holds the returned
        /// Adapter, and the Adapter carries both values for every later call.
        /// </summary>
        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adapter(appdomain, instance);
        }

        /// <summary>
        /// Bridges each Unity callback to the wrapped script object. It also implements
        /// CrossBindingAdaptorType so ILRuntime can get from this CLR object back to the script
        /// object.
        /// </summary>
        public class Adapter : UnityEngine.StateMachineBehaviour, CrossBindingAdaptorType
        {
            /// <summary>
            /// The script object whose methods are invoked. It is set only by the two-argument
            /// constructor.
            /// </summary>
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appdomain;

            
            /// <summary>
            /// Leaves instance and appdomain null; nothing in this class sets them afterwards.
            /// </summary>
            public Adapter()
            {
                
            }
            public Adapter(AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            /// <summary>
            /// Required by CrossBindingAdaptorType; ILRuntime reads it to unwrap the Adapter when
            /// it is passed back into script code.
            /// </summary>
            public ILTypeInstance ILInstance
            {
                get { return instance; }
            }

            
            
            /// <summary>
            /// CheckShouldInvokeBase returning true means the script type has no override of this
            /// exact overload, so Unity's base behaviour runs. Otherwise the script's OnStateEnter
            /// receives the same three arguments. The remaining overrides repeat this pattern, each
            /// with its own method info.
            /// </summary>
            public override void OnStateEnter( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex)
            {
                if (mOnStateEnter_0.CheckShouldInvokeBase(this.instance))
                    base.OnStateEnter(animator,stateInfo,layerIndex);
                else
                    mOnStateEnter_0.Invoke(this.instance, animator,stateInfo,layerIndex);
            }

            public override void OnStateUpdate( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex)
            {
                if (mOnStateUpdate_1.CheckShouldInvokeBase(this.instance))
                    base.OnStateUpdate(animator,stateInfo,layerIndex);
                else
                    mOnStateUpdate_1.Invoke(this.instance, animator,stateInfo,layerIndex);
            }

            public override void OnStateExit( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex)
            {
                if (mOnStateExit_2.CheckShouldInvokeBase(this.instance))
                    base.OnStateExit(animator,stateInfo,layerIndex);
                else
                    mOnStateExit_2.Invoke(this.instance, animator,stateInfo,layerIndex);
            }

            public override void OnStateMove( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex)
            {
                if (mOnStateMove_3.CheckShouldInvokeBase(this.instance))
                    base.OnStateMove(animator,stateInfo,layerIndex);
                else
                    mOnStateMove_3.Invoke(this.instance, animator,stateInfo,layerIndex);
            }

            public override void OnStateIK( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex)
            {
                if (mOnStateIK_4.CheckShouldInvokeBase(this.instance))
                    base.OnStateIK(animator,stateInfo,layerIndex);
                else
                    mOnStateIK_4.Invoke(this.instance, animator,stateInfo,layerIndex);
            }

            /// <summary>
            /// The state-machine callbacks carry a path hash instead of state info and a layer
            /// index. The hash is forwarded unchanged.
            /// </summary>
            public override void OnStateMachineEnter( Animator animator,  int stateMachinePathHash)
            {
                if (mOnStateMachineEnter_5.CheckShouldInvokeBase(this.instance))
                    base.OnStateMachineEnter(animator,stateMachinePathHash);
                else
                    mOnStateMachineEnter_5.Invoke(this.instance, animator,stateMachinePathHash);
            }

            public override void OnStateMachineExit( Animator animator,  int stateMachinePathHash)
            {
                if (mOnStateMachineExit_6.CheckShouldInvokeBase(this.instance))
                    base.OnStateMachineExit(animator,stateMachinePathHash);
                else
                    mOnStateMachineExit_6.Invoke(this.instance, animator,stateMachinePathHash);
            }

            /// <summary>
            /// Uses mOnStateEnter_7 instead of _0. A script defining only the three-argument
            /// OnStateEnter therefore falls through to the base method here.
            /// </summary>
            public override void OnStateEnter( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex,  UnityEngine.Animations.AnimatorControllerPlayable controller)
            {
                if (mOnStateEnter_7.CheckShouldInvokeBase(this.instance))
                    base.OnStateEnter(animator,stateInfo,layerIndex,controller);
                else
                    mOnStateEnter_7.Invoke(this.instance, animator,stateInfo,layerIndex,controller);
            }

            public override void OnStateUpdate( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex,  UnityEngine.Animations.AnimatorControllerPlayable controller)
            {
                if (mOnStateUpdate_8.CheckShouldInvokeBase(this.instance))
                    base.OnStateUpdate(animator,stateInfo,layerIndex,controller);
                else
                    mOnStateUpdate_8.Invoke(this.instance, animator,stateInfo,layerIndex,controller);
            }

            public override void OnStateExit( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex,  UnityEngine.Animations.AnimatorControllerPlayable controller)
            {
                if (mOnStateExit_9.CheckShouldInvokeBase(this.instance))
                    base.OnStateExit(animator,stateInfo,layerIndex,controller);
                else
                    mOnStateExit_9.Invoke(this.instance, animator,stateInfo,layerIndex,controller);
            }

            public override void OnStateMove( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex,  UnityEngine.Animations.AnimatorControllerPlayable controller)
            {
                if (mOnStateMove_10.CheckShouldInvokeBase(this.instance))
                    base.OnStateMove(animator,stateInfo,layerIndex,controller);
                else
                    mOnStateMove_10.Invoke(this.instance, animator,stateInfo,layerIndex,controller);
            }

            public override void OnStateIK( Animator animator,  AnimatorStateInfo stateInfo,  int layerIndex,  UnityEngine.Animations.AnimatorControllerPlayable controller)
            {
                if (mOnStateIK_11.CheckShouldInvokeBase(this.instance))
                    base.OnStateIK(animator,stateInfo,layerIndex,controller);
                else
                    mOnStateIK_11.Invoke(this.instance, animator,stateInfo,layerIndex,controller);
            }

            /// <summary>
            /// The four-argument callbacks behave like the ones above, with the controller playable
            /// passed along as the last argument.
            /// </summary>
            public override void OnStateMachineEnter( Animator animator,  int stateMachinePathHash,  UnityEngine.Animations.AnimatorControllerPlayable controller)
            {
                if (mOnStateMachineEnter_12.CheckShouldInvokeBase(this.instance))
                    base.OnStateMachineEnter(animator,stateMachinePathHash,controller);
                else
                    mOnStateMachineEnter_12.Invoke(this.instance, animator,stateMachinePathHash,controller);
            }

            /// <summary>
            /// This is the last callback; its method info is the fourteenth and final static entry.
            /// </summary>
            public override void OnStateMachineExit( Animator animator,  int stateMachinePathHash,  UnityEngine.Animations.AnimatorControllerPlayable controller)
            {
                if (mOnStateMachineExit_13.CheckShouldInvokeBase(this.instance))
                    base.OnStateMachineExit(animator,stateMachinePathHash,controller);
                else
                    mOnStateMachineExit_13.Invoke(this.instance, animator,stateMachinePathHash,controller);
            }

            
            
            /// <summary>
            /// Finds object.ToString, then asks the script type which implementation of it applies.
            /// An ILMethod result, or no result at all, defers to the wrapped instance's own
            /// ToString. A CLR method result yields the script type's full name instead.
            /// </summary>
            public override string ToString()
            {
                IMethod m = appdomain.ObjectType.GetMethod("ToString", 0);
                m = instance.Type.GetVirtualMethod(m);
                if (m == null || m is ILMethod)
                {
                    return instance.ToString();
                }
                else
                    return instance.Type.FullName;
            }
        }
    }
}
