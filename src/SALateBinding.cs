/*
 * Supplies sprite atlases on demand: while enabled, it answers Unity's atlas requests by loading
 * Atlas/{tag}/{tag}.spriteatlas asynchronously, so tag UI loads Atlas/UI/UI.spriteatlas, and it
 * passes the result to Unity's callback.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.U2D;
using libx;


public class SALateBinding : MonoBehaviour
{
    public void OnEnable()
    {
        SpriteAtlasManager.atlasRequested += RequestAtlas;
    }

    public void OnDisable()
    {
        SpriteAtlasManager.atlasRequested -= RequestAtlas;
    }

    void RequestAtlas(string tag, Action<SpriteAtlas> callback)
    {
        Assets.LoadAssetAsync($"Atlas/{tag}/{tag}.spriteatlas", typeof(SpriteAtlas)).completed += req =>
        {
            //加载完成后返回 SpriteAtlas
            callback((SpriteAtlas)req.asset);
        };
    }

}
