using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Neptune.Http;
using UnityEngine;

/// <summary>
/// Downloads web images into textures and keeps each by URL for the life of this object.
/// </summary>
public class WebTextureCache : SingletonMonoBehaviour<WebTextureCache>
{
	public class WebTexture
	{
		public string url;
		public Texture2D texture;
	}

	private Dictionary<string, WebTexture> cache = new Dictionary<string, WebTexture>();

	/// <summary>
	/// With useLocalFile, an image already saved at path is read through LocalResourceCache instead
	/// of downloaded. The callback gets an error message or the texture.
	/// </summary>
	public IEnumerator DownLoadTexture(string url, string path, bool useLocalFile, Action<string, WebTexture> callback)
	{
		WebTexture webTexture;
		if (cache.TryGetValue(url, out webTexture))
		{
			callback(null, webTexture);
			yield break;
		}

		if (useLocalFile && File.Exists(path))
		{
			callback(null, new WebTexture { url = url, texture = LocalResourceCache.Instance.GetTexture(path) });
			yield break;
		}

		using (HttpRequest req = HttpRequestFactory.Get(url, null))
		{
			yield return req;

			Texture2D texture = new Texture2D(2, 2);
			if (req.Exception != null || !texture.LoadImage(req.ResponseBytes))
			{
				string error = req.Exception != null ? req.Exception.Message : "not an image";
				ArchLogger.Error($"[WebTextureCache] {url} {error}");
				callback(error, null);
				yield break;
			}

			webTexture = new WebTexture { url = url, texture = texture };
			cache[url] = webTexture;
			callback(null, webTexture);
		}
	}
}
