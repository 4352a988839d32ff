using UnityEngine;
using System.Collections.Generic;
using System.IO;


/// <summary>
/// Keeps one decoded texture per file path for the life of this object; entries are never removed.
/// </summary>
public class LocalResourceCache : SingletonMonoBehaviour<LocalResourceCache>
{
    private Dictionary<string, Texture2D> textureCache = new Dictionary<string, Texture2D>();

    public Texture2D GetTexture(string path)
    {

        if (textureCache.ContainsKey(path) == true)
        {
            return this.textureCache[path];
        }

        // A null read is not cached, so a later call for the same path tries the file again.
        var readBytes = ArchFileHandler.ReadFileBytes(path);
        if (readBytes == null)
        {
            return null;
        }

        // The 2x2 size is replaced by LoadImage with the decoded image's own dimensions.
        Texture2D texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
        texture.LoadImage(readBytes);

        // A file decoding under 12x12 is treated as broken and deleted; its texture is returned
        // but not cached, so a later copy of the file is read again.
        if (texture.width < 12 && texture.height < 12 && File.Exists(path))
        {
            File.Delete(path);
            return texture;
        }

        this.textureCache.Add(path, texture);
        return texture;
    }
}
