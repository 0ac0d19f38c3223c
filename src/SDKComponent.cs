/*
 * A persistent component that, on Start, creates the channel's SDKInterface implementation by
 * reflection from the configured channel name plus "Api", then initialises it.
 */
using UnityEngine;
using System.Reflection;
using Game;

public class SDKComponent : MonoBehaviour {
    public SDKConfig config;

    public SDKInterface api;

    public static SDKComponent Instance;
    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start() {
        // api is assigned before PlatformTools.Init, so if the Android setup throws, the swallowed
        // exception still leaves api set and its Init runs; a type that does not implement
        // SDKInterface fails the cast and leaves api null.
        try
        {
            api = (SDKInterface)CreateClassByName(this, config.channelType + "Api");
            Game.Platform.PlatformTools.Init();
        }
        catch { }
        if (api == null) {
            Debug.LogErrorFormat("{0} api init error!", config.channelType);
        }
        else
        {
            api.Init();
        }
    }

    object CreateClassByName(object cls, string name)
    {
        return Assembly.GetExecutingAssembly().CreateInstance(cls.GetType().Namespace + "." + name);
    }
}
