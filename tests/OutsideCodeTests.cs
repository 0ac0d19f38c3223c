/*
 * Tests the sound manager, atlas late binding, the SDK component and Android platform tools. The
 * constructor points libx.Assets at a new temporary folder holding empty click.wav, bgm.wav and
 * ui.spriteatlas files; the loader only needs a file to exist and names the asset after it.
 * AndroidJavaObject.calls is a shared log of Java calls, cleared so each test sees only its own.
 */
using System.IO;
using System.Linq;
using Game.Platform;
using UnityEngine;
using UnityEngine.U2D;
using Xunit;

public class OutsideCodeTests
{
    public OutsideCodeTests()
    {
        libx.Assets.basePath = Directory.CreateTempSubdirectory().FullName;
        foreach (string file in new[] { "Sounds/click.wav", "Sounds/bgm.wav", "Atlas/ui/ui.spriteatlas" })
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(libx.Assets.basePath, file)));
            File.WriteAllBytes(Path.Combine(libx.Assets.basePath, file), new byte[0]);
        }
        AndroidJavaObject.calls.Clear();
    }

    [Fact]
    public void SoundManagerPlaysLoadedClipsAndMusicAndStopsThemAll()
    {
        SoundManager sound = new GameObject("Sound").AddComponent<SoundManager>();
        sound.LoadAsync("click");
        sound.PlaySound("click");
        sound.PlayMusic("bgm");
        sound.BgVolume = 0.5f;

        AudioSource[] sources = sound.gameObject.GetComponents<AudioSource>();
        // The music source comes first, then the sound effect; only music loops and takes
        // BgVolume.
        Assert.Equal(new[] { "bgm", "click" }, sources.Select(source => source.clip.name));
        Assert.True(sources.All(source => source.isPlaying));
        Assert.True(sources[0].loop);
        Assert.Equal(0.5f, sources[0].volume);

        sound.StopAll();
        Assert.DoesNotContain(sources, source => source.isPlaying);
    }

    [Fact]
    public void SoundManagerReusesIdleSourcesSkipsRepeatedMusicAndReportsMissingClips()
    {
        SoundManager sound = new GameObject("Sound").AddComponent<SoundManager>();
        sound.PlaySound("click");
        sound.PlaySound("click");
        sound.StopAll();
        sound.PlaySound("click");
        // The second click needs a new source while the first still plays; the test expects three
        // sources in all, the third click reusing one stopped by StopAll.
        Assert.Equal(3, sound.gameObject.GetComponents<AudioSource>().Length);

        sound.PlayMusic("bgm");
        sound.StopAll();
        // Playing the same music again after a stop restarts it; with loop false it is skipped as
        // a repeat, so loop stays true.
        sound.PlayMusic("bgm");
        Assert.True(sound.gameObject.GetComponent<AudioSource>().isPlaying);
        sound.PlayMusic("bgm", false);
        Assert.True(sound.gameObject.GetComponent<AudioSource>().loop);

        sound.StopAll();
        // A missing clip prints a message naming it and leaves the music stopped.
        Assert.Contains("未找到该音频...drum", Output.Capture(() => sound.PlayMusic("drum")));
        Assert.False(sound.gameObject.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SALateBindingAnswersAtlasRequestsOnlyWhileEnabled()
    {
        GameObject binder = new GameObject("Binder");
        binder.AddComponent<SALateBinding>();

        Assert.Equal("ui", SpriteAtlasManager.RequestAtlas("ui").name);

        binder.SetActive(false);
        // With its object inactive, no atlas is supplied.
        Assert.Null(SpriteAtlasManager.RequestAtlas("ui"));
    }

    [Fact]
    public void SDKComponentStartsPlatformToolsAndTheChannelsApi()
    {
        SDKComponent sdk = new GameObject("SDK").AddComponent<SDKComponent>();
        sdk.config = ScriptableObject.CreateInstance<SDKConfig>();
        sdk.config.channelType = SDKChannelType.Ohayoo;

        // One frame starts the component, and its console output is captured.
        string printed = Output.Capture(() => MonoBehaviour.RunFrame(0.02f));

        Assert.IsType<OhayooApi>(sdk.api);
        // The Java platform tools object must have been constructed during start-up.
        Assert.Contains("com.ralterel.plugins.PlatformTools.<init>()", AndroidJavaObject.calls);
        Assert.EndsWith("[Ohayoo SDK] Init\n", printed);
    }

    [Fact]
    public void SDKComponentLogsAChannelWithNoApi()
    {
        SDKComponent sdk = new GameObject("SDK").AddComponent<SDKComponent>();
        sdk.config = ScriptableObject.CreateInstance<SDKConfig>();
        // The test expects value 9 to have no api, so the component logs an error and leaves api
        // null.
        sdk.config.channelType = (SDKChannelType)9;

        Assert.Contains("9 api init error!", Output.Capture(() => MonoBehaviour.RunFrame(0.02f)));
        Assert.Null(sdk.api);
    }

    [Fact]
    public void PlatformToolsVibrateInWholeMillisecondsAndToast()
    {
        PlatformTools.Init();
        PlatformTools.Vibrate(0.25f);
        // Seconds become whole milliseconds: 0.25 s gives 250 and 0.0005 s gives 0.
        PlatformTools.Vibrate(0.0005f);
        PlatformTools.Toast("hi");

        Assert.Contains("android.app.Activity.getSystemService(vibrator).vibrate(250)", AndroidJavaObject.calls);
        Assert.Contains("android.app.Activity.getSystemService(vibrator).vibrate(0)", AndroidJavaObject.calls);
        Assert.Equal("com.ralterel.plugins.PlatformTools.showToast(android.app.Activity, hi)", AndroidJavaObject.calls.Last());
    }
}
