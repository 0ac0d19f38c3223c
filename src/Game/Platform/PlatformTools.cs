/*
 * A platform-neutral facade whose Init, Vibrate and Toast forward straight to AndroidTools with no
 * platform check, so Init must run before the other two.
 */
using Game.Platform.Android;

namespace Game.Platform
{
    /// <summary>
    /// 通用平台工具
    /// </summary>
    public static class PlatformTools
    {

        public static void Init()
        {
            AndroidTools.Init();
        }

        public static void Vibrate(float sec)
        {
            AndroidTools.Vibrate(sec);
        }

        public static void Toast(string content)
        {
            AndroidTools.ShowToast(content);
        }
    }
}
