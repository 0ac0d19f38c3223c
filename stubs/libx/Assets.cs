// Stand-in for libx (xasset), the asset loader: assets are files under Assets.basePath, loaded at
// once; a .wav gives an AudioClip and a .spriteatlas a SpriteAtlas, named after the file.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.U2D;

namespace libx
{
    public static class Assets
    {
        /// <summary>
        /// The assets folder, set by the host.
        /// </summary>
        public static string basePath = ".";

        /// <summary>
        /// Null when no file stands at the path.
        /// </summary>
        public static AssetRequest LoadAsset(string path, Type type)
        {
            AssetRequest request = new AssetRequest(path);
            return request.asset == null ? null : request;
        }

        public static AssetRequest LoadAssetAsync(string path, Type type)
        {
            return new AssetRequest(path);
        }
    }

    public class AssetRequest
    {
        internal AssetRequest(string path)
        {
            if (File.Exists(Path.Combine(Assets.basePath, path)))
            {
                string extension = Path.GetExtension(path);
                asset = extension == ".wav" ? new AudioClip() : extension == ".spriteatlas" ? new SpriteAtlas() : new UnityEngine.Object();
                asset.name = Path.GetFileNameWithoutExtension(path);
            }
        }

        /// <summary>
        /// Null when the file was missing.
        /// </summary>
        public UnityEngine.Object asset { get; }

        /// <summary>
        /// The request has loaded once made, so a handler runs as soon as it is added.
        /// </summary>
        public event Action<AssetRequest> completed
        {
            add { value(this); }
            remove { }
        }
    }
}
