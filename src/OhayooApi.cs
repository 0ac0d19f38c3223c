/*
 * An SDKInterface channel whose Init starts the vendor SDK and ignores the info passed to its
 * success callback.
 */
using Game;
using ByteDance.Union;
using UnityEngine;

public class OhayooApi : SDKInterface {
    /**
     * 在此编写你的初始化函数
     */
    public void Init() {
        LGSDKCore.Init(InitSuccess);
    }

    private static void InitSuccess(LGInitSuccessInfo lgInitSuccessInfo) {
    }
}
