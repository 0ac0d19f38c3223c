/*
 * Rewinds this GameObject's PlayableDirector to time zero whenever the "ResetTimeLineHandler"
 * event fires; Start registers the listener under this GameObject, and OnDestroy clears it.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.Playables; using Game.Utils; public class ResetTimeLineAnim : MonoBehaviour {

	PlayableDirector playable;
	void Start () {
        EventSystem.instance.on("ResetTimeLineHandler", new EventDelegate(ResetTimeLineHandler), gameObject);
        playable = transform.GetComponent<PlayableDirector>();
    }

    void ResetTimeLineHandler(object obj = null)
    {

        // Only the time is set, so whether the director is playing or paused stays unchanged.
        playable.time = 0;
    }

    void OnDestroy()
    {
        EventSystem.instance.clear(gameObject);
    }
 
}
