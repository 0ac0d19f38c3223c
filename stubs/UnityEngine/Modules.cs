// Stand-in for the Unity engine (UnityEngine): the animation, audio, timeline and sprite atlas
// modules, with stand-in calls for what the engine's assets and renderer would do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name)
        {
            return name == state;
        }
    }

    public class Animator : Component
    {
        readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        string state;

        /// <summary>
        /// Stand-in call: attaches a behaviour that the animator's controller would carry.
        /// </summary>
        public void AddBehaviour(StateMachineBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        /// <summary>
        /// Leaves the current state, then enters the new one, on layer 0.
        /// </summary>
        public void Play(string stateName)
        {
            if (state != null)
            {
                foreach (StateMachineBehaviour behaviour in behaviours.ToArray())
                    behaviour.OnStateExit(this, new AnimatorStateInfo(state), 0);
            }
            state = stateName;
            foreach (StateMachineBehaviour behaviour in behaviours.ToArray())
                behaviour.OnStateEnter(this, new AnimatorStateInfo(stateName), 0);
        }
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Animations.AnimatorControllerPlayable controller) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Animations.AnimatorControllerPlayable controller) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Animations.AnimatorControllerPlayable controller) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Animations.AnimatorControllerPlayable controller) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Animations.AnimatorControllerPlayable controller) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash, Animations.AnimatorControllerPlayable controller) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash, Animations.AnimatorControllerPlayable controller) { }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing aloud: Play and Stop set isPlaying.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.Animations
{
    public struct AnimatorControllerPlayable
    {
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Component
    {
        public double time { get; set; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
    }

    public static class SpriteAtlasManager
    {
        public static event Action<string, Action<SpriteAtlas>> atlasRequested;

        /// <summary>
        /// Stand-in call for the renderer: asks for the atlas of a tag and gives back what a
        /// handler answers, or null.
        /// </summary>
        public static SpriteAtlas RequestAtlas(string tag)
        {
            SpriteAtlas answer = null;
            atlasRequested?.Invoke(tag, atlas => answer = atlas);
            return answer;
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// Imported by the scripts; nothing of it is used.
    /// </summary>
    public class UnityWebRequest
    {
    }
}
