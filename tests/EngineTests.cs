/*
 * Drives engine-side helpers through simulated frames and checks what they do: a follow camera,
 * animator state events, a timeline reset, a tree of UI points that show and hide together, timed
 * callbacks, utility functions, child lookup and the log switch. MonoBehaviour.RunFrame advances
 * one frame by the given seconds, letting components start, update and run coroutines.
 */
using System.Collections.Generic;
using Game.Core;
using Game.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using Xunit;

public class EngineTests
{
    public EngineTests()
    {
        // xUnit builds a new instance for each test, so the shared bus is emptied before every
        // test and no handler leaks from one test into another.
        EventSystem.instance.clearAll();
    }

    static FixedFollowCamera FollowCamera(Transform target)
    {
        FixedFollowCamera camera = new GameObject("Camera").AddComponent<FixedFollowCamera>();
        camera.fixedVector = new Vector3(0, 5, -10);
        camera.target = target;
        return camera;
    }

    [Fact]
    public void CameraSnapsToTheTargetThenFollowsWithXHeldWithinTheOffset()
    {
        Transform target = new GameObject("Player").transform;
        FixedFollowCamera camera = FollowCamera(target);

        // The first frame snaps straight to target plus offset: (0, 0, 0) + (0, 5, -10).
        MonoBehaviour.RunFrame(0.02f);
        Assert.Equal("(0.00, 5.00, -10.00)", camera.transform.position.ToString());

        target.position = new Vector3(10, 3, 0);
        // 100 frames of 0.02 s is two seconds of following; the test expects y and z to settle at
        // 3 + 5 and 0 - 10 while x ends at 2 rather than the target's 10.
        for (int i = 0; i < 100; i++)
            MonoBehaviour.RunFrame(0.02f);
        Assert.Equal("(2.00, 8.00, -10.00)", camera.transform.position.ToString());
    }

    [Fact]
    public void SetDataSnapsAgainAndSetDontFollowStops()
    {
        Transform target = new GameObject("Player").transform;
        FixedFollowCamera camera = FollowCamera(target);
        MonoBehaviour.RunFrame(0.02f);
        target.position = new Vector3(10, 0, 0);

        camera.SetData(new Vector3(0, 1, -1), new Vector3(30, 0, 0));
        // After SetData the next frame snaps again instead of easing: (10, 0, 0) + (0, 1, -1) =
        // (10, 1, -1), with the new 30° pitch.
        MonoBehaviour.RunFrame(0.02f);
        Assert.Equal("(10.00, 1.00, -1.00)", camera.transform.position.ToString());
        Assert.Equal(30, camera.transform.eulerAngles.x, 3);

        camera.SetDontFollow(true);
        target.position = new Vector3(0, 0, 0);
        // With following off, moving the target back to the origin leaves the camera where it was.
        MonoBehaviour.RunFrame(0.02f);
        Assert.Equal("(10.00, 1.00, -1.00)", camera.transform.position.ToString());
    }

    [Fact]
    public void EnteringAStateLogsTheAnimatorsObjectAndLeavingItIsEmitted()
    {
        GameObject hero = new GameObject("Hero");
        Animator animator = hero.AddComponent<Animator>();
        animator.AddBehaviour(ScriptableObject.CreateInstance<AnimatorEventComponent>());
        hero.AddComponent<GameTest>();
        MonoBehaviour.RunFrame(0.02f);
        List<string> left = new List<string>();
        EventSystem.instance.on(AnimatorStateEvent.OnStateExit.ToString(), para =>
        {
            Dictionary<string, object> info = (Dictionary<string, object>)para;
            left.Add(((AnimatorStateInfo)info["StateInfo"]).IsName("Run") + " " + info["InstanceID"]);
        });

        // Entering Run must print exactly one line carrying the hero's instance id, captured from
        // the console.
        Assert.Equal("OnAnimatorStateEnter InMain " + hero.GetInstanceID() + "\n", Output.Capture(() => animator.Play("Run")));
        // Leaving Run for Jump emits OnStateExit with a dictionary holding the exited state's info
        // and the owner's instance id, so the listener records True and the id once.
        animator.Play("Jump");
        Assert.Equal(new[] { "True " + hero.GetInstanceID() }, left);
    }

    [Fact]
    public void ResetTimeLineHandlerRewindsTheDirectorUntilTheObjectIsDestroyed()
    {
        GameObject timeline = new GameObject("Timeline");
        PlayableDirector director = timeline.AddComponent<PlayableDirector>();
        timeline.AddComponent<ResetTimeLineAnim>();
        MonoBehaviour.RunFrame(0.02f);

        director.time = 5;
        EventSystem.instance.emit("ResetTimeLineHandler");
        Assert.Equal(0, director.time);

        // Once the object is destroyed, the same event must leave the director's time untouched.
        UnityEngine.Object.Destroy(timeline);
        director.time = 5;
        EventSystem.instance.emit("ResetTimeLineHandler");
        Assert.Equal(5, director.time);
    }

    static UIPoint Point(string name, bool active)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        return go.AddComponent<UIPoint>();
    }

    [Fact]
    public void ShowingAPointClimbsToItsParents()
    {
        // menu.parent is set directly, yet root must still list menu as a kid once item is shown
        // under menu; all three start hidden and must end active.
        UIPoint root = Point("root", false), menu = Point("menu", false), item = Point("item", false);
        menu.parent = root;

        item.SetParentPoint(menu);

        Assert.True(item.gameObject.activeSelf && menu.gameObject.activeSelf && root.gameObject.activeSelf);
        Assert.Equal(new[] { menu }, root.Kids);
    }

    [Fact]
    public void RemovingTheLastKidHidesTheParentButNotOneWithOtherKids()
    {
        UIPoint root = Point("root", true), menu = Point("menu", true), other = Point("other", true), item = Point("item", true);
        menu.SetParentPoint(root);
        other.SetParentPoint(root);
        item.SetParentPoint(menu);

        // Destroying item empties menu, which then hides; root keeps other and stays shown.
        UnityEngine.Object.Destroy(item.gameObject);

        Assert.Empty(menu.Kids);
        Assert.False(menu.gameObject.activeSelf);
        Assert.Equal(new[] { other }, root.Kids);
        Assert.True(root.gameObject.activeSelf);

        // Detaching with null removes other from root's kids, and an empty root hides too.
        other.SetParentPoint(null);
        Assert.Empty(root.Kids);
        Assert.False(root.gameObject.activeSelf);
    }

    [Fact]
    public void WaitTimeCallsBackOnceTheTimeHasPassedAndCancelWaitStopsIt()
    {
        int waited = 0, cancelled = 0;
        TimerHelper.WaitTime(1, () => waited++);
        Coroutine wait = TimerHelper.WaitTime(1, () => cancelled++);

        // Half a second in, neither wait has fired; cancelling sets the handle to null through
        // ref, and a further 0.6 s passes the 1 s mark for the remaining wait only.
        MonoBehaviour.RunFrame(0.5f);
        Assert.Equal(0, waited);
        TimerHelper.CancelWait(ref wait);
        MonoBehaviour.RunFrame(0.6f);

        Assert.Equal(1, waited);
        Assert.Equal(0, cancelled);
        Assert.Null(wait);
    }

    [Fact]
    public void UtilitiesUseTheFrameRotationsAndTheEngine()
    {
        MonoBehaviour.RunFrame(0.25f);
        Assert.Equal(0.25f, UtilsHelper.DeltaTime());
        Assert.Equal(-1f, UtilsHelper.DeltaTime(-1f));
        Assert.Equal("hello\n", Output.Capture(() => UtilsHelper.Log("hello")));

        Transform turned = new GameObject("Turned").transform;
        turned.eulerAngles = new Vector3(0, 90, 0);
        // Turned 90° about y, the input (3, 0) comes back as the unit direction (0, -1); its
        // length 3 is not kept.
        Assert.Equal("(0.00, -1.00)", UtilsHelper.Transform2Dir(turned, new Vector2(3, 0)).ToString());
        Assert.Equal("(0.00, 0.00, -1.00)", UtilsHelper.RotateVector(90, new Vector3(1, 0, 0)).ToString());
        Assert.Equal("(2.00, 3.00, 4.00)", UtilsHelper.GetPoint(new Vector3(1, 1, 1), new Vector3(1, 2, 3)).ToString());

        Assert.InRange(UtilsHelper.Rand(0, 2), 0, 1);
        Assert.InRange(UtilsHelper.Rand(0f, 2f), 0f, 2f);
        Assert.IsType<BezierHelper>(UtilsHelper.CreateClassByName(EventSystem.instance, "BezierHelper"));
        bool quit = false;
        Application.quitting += () => quit = true;
        UtilsHelper.QuitApplication();
        Assert.True(quit);
    }

    [Fact]
    public void FindChildSearchesDepthFirstAndFindChildOfTGivesNullWithoutT()
    {
        Transform root = new GameObject("root").transform;
        Transform a = Child(root, "a"), x = Child(a, "x"), deep = Child(x, "target");
        Child(Child(root, "c"), "target");
        deep.gameObject.AddComponent<AudioSource>();

        Assert.Same(x, UtilsHelper.FindChild(root, "a/x"));
        // Depth-first order finds a/x/target before c/target, since a was added to root first.
        Assert.Same(deep, UtilsHelper.FindChild(root, "target"));
        Assert.Same(deep.GetComponent<AudioSource>(), UtilsHelper.FindChild<AudioSource>(root, "target"));
        // c/target has no AudioSource, so the typed lookup gives null rather than the transform.
        Assert.Null(UtilsHelper.FindChild<AudioSource>(root, "c/target"));
        Assert.Null(UtilsHelper.FindChild(root, "none"));
    }

    static Transform Child(Transform parent, string name)
    {
        Transform child = new GameObject(name).transform;
        child.SetParent(parent);
        return child;
    }

    [Fact]
    public void TheLastLogSwitchToWakeIsTheInstanceWithItsSwitchesOn()
    {
        new GameObject("first").AddComponent<LogSwitch>();
        LogSwitch last = new GameObject("last").AddComponent<LogSwitch>();

        Assert.Same(last, LogSwitch.instance);
        Assert.True(last.SysDebug && last.GameDebug && last.UIDebug && last.ConfigDebug && last.NetDebug && last.ResDebug);
    }
}
