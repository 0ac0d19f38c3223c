// Stand-in for the Ohayoo SDK (ByteDance.Union), a sign-in and ad service (not rebuilt): it says that
// it was asked and calls back with a success info.
using System;

namespace ByteDance.Union
{
    public class LGInitSuccessInfo
    {
    }

    public static class LGSDKCore
    {
        public static void Init(Action<LGInitSuccessInfo> callback)
        {
            Console.WriteLine("[Ohayoo SDK] Init");
            callback(new LGInitSuccessInfo());
        }
    }
}
