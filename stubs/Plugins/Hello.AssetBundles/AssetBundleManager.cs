// Stands in for the asset bundle plug-in's AssetBundleManager: assets are read from Resources and kept until unloaded.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The scripts reach it without importing Hello.AssetBundles, so it stands in the global namespace.</summary>
public class AssetBundleManager : MonoBehaviour
{
	readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

	/// <summary>The named asset, loaded on first use.</summary>
	public T DynamicLoadForm<T>(string assetName) where T : Object
	{
		Object asset;
		if (!loaded.TryGetValue(assetName, out asset) || asset == null || !(asset is T))
		{
			asset = Resources.Load<T>(assetName);
			loaded[assetName] = asset;
		}
		return (T)asset;
	}

	/// <summary>Drops the loaded assets, so that they are read again (in the language now set) when next asked for.</summary>
	public void UnLoadLocalizedAssets(IEnumerable bundles)
	{
		Debug.Log("AssetBundleManager: unloaded " + loaded.Count + " assets");
		loaded.Clear();
	}
}
