/*
 * Runs script classes through an ILRuntime AppDomain set up by LoadILRuntime, which hands
 * StateMachineBehaviour subclasses back as StateMachineBehaviourAdapter.Adapter objects. The tests
 * check that the animator's callbacks reach the script's overrides, that a callback it does not
 * override never reaches them, and how ToString resolves.
 */
using UnityEngine;
using UnityEngine.Adapter;
using Xunit;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

// Script classes as the hot-update assembly would hold them.
public class EnterScript : StateMachineBehaviour
{
    /// <summary>
    /// Set by the override so tests can see it ran; it is static, so the constructor resets it
    /// before each test.
    /// </summary>
    public static string entered;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        entered = stateInfo.IsName("Attack") ? "Attack" : "other";
    }

    public override string ToString()
    {
        return "enter script";
    }
}

public class PlainScript : StateMachineBehaviour
{
}

public class HotUpdateTests
{
    readonly AppDomain appdomain = new AppDomain();

    public HotUpdateTests()
    {
        LoadILRuntime.InitializeILRuntime(appdomain);
        EnterScript.entered = null;
    }

    [Fact]
    public void AScriptStateMachineBehaviourGetsTheAnimatorsCallbacks()
    {
        object adapter = appdomain.Instantiate("EnterScript").CLRInstance;
        Animator animator = new GameObject("Hero").AddComponent<Animator>();
        animator.AddBehaviour(Assert.IsType<StateMachineBehaviourAdapter.Adapter>(adapter));

        animator.Play("Attack");

        Assert.Equal("Attack", EnterScript.entered);
    }

    [Fact]
    public void CallbacksTheScriptDoesNotOverrideRunTheBase()
    {
        StateMachineBehaviourAdapter.Adapter adapter = (StateMachineBehaviourAdapter.Adapter)appdomain.Instantiate("EnterScript").CLRInstance;
        Animator animator = new GameObject("Hero").AddComponent<Animator>();

        // This OnStateEnter overload, with a controller playable, is not the one EnterScript
        // overrides, so entered must stay null.
        adapter.OnStateEnter(animator, default(AnimatorStateInfo), 0, default(UnityEngine.Animations.AnimatorControllerPlayable));
        adapter.OnStateExit(animator, default(AnimatorStateInfo), 0);

        Assert.Null(EnterScript.entered);
    }

    [Fact]
    public void ToStringIsTheScriptsOverrideElseItsTypeName()
    {
        Assert.Equal("enter script", appdomain.Instantiate("EnterScript").CLRInstance.ToString());
        // PlainScript has no ToString override, so its type name is returned.
        Assert.Equal("PlainScript", appdomain.Instantiate("PlainScript").CLRInstance.ToString());
    }
}
