// Does the host's part of the game's first scene: builds its objects in code, starts ILRuntime as
// JEngine's loader does, runs a few frames and has the animator enter its first state.
using Game.Core;
using Game.Utils;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        GameObject sdk = new GameObject("SDK");
        SDKComponent sdkComponent = sdk.AddComponent<SDKComponent>();
        sdkComponent.config = ScriptableObject.CreateInstance<SDKConfig>();
        sdkComponent.config.channelType = SDKChannelType.Ohayoo;
        new GameObject("LogSwitch").AddComponent<LogSwitch>();
        new GameObject("SoundManager").AddComponent<SoundManager>();

        GameObject player = new GameObject("Player");
        FixedFollowCamera follow = new GameObject("Camera").AddComponent<FixedFollowCamera>();
        follow.fixedVector = new Vector3(0, 5, -10);
        follow.target = player.transform;

        GameObject hero = new GameObject("Hero");
        Animator animator = hero.AddComponent<Animator>();
        animator.AddBehaviour(ScriptableObject.CreateInstance<AnimatorEventComponent>());
        hero.AddComponent<GameTest>();

        LoadILRuntime.InitializeILRuntime(new ILRuntime.Runtime.Enviorment.AppDomain());

        for (int frame = 0; frame < 3; frame++)
        {
            player.transform.position += new Vector3(1, 0, 0);
            MonoBehaviour.RunFrame(1 / 30f);
        }
        Debug.Log("Camera at " + follow.transform.position);
        animator.Play("Idle");
    }
}
