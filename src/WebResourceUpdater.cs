/*
 * Downloads the web images marked as required, saves them as PNG files in the local WebResource
 * folder, and tracks which version of each image is on disk. UpdateResource starts the _Update
 * coroutine. The coroutine skips images already present at the newest version and downloads the
 * rest one after another. For each download it records the new version in LocalVersion and raises
 * OnWebResourceUpdate with the resource key. When the lobby panel exists, it shows progress and
 * failures. After a pass succeeds, later update and check calls return immediately.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public class WebResourceUpdater : SingletonMonoBehaviour<WebResourceUpdater>
{
    public delegate void WebResourceUpdateHandler(string resourceKey);
    public event WebResourceUpdateHandler OnWebResourceUpdate;

    /// <summary>
    /// Assigned only at the end of a pass, and true only if every download in that pass worked;
    /// once true, it stays true, because _Update returns before reassigning it.
    /// </summary>
    private bool updateSuccess = false;

    void WebResourceUpdate(string resourceKey)
    {
        OnWebResourceUpdate?.Invoke(resourceKey);
    }
    
    public void UpdateResource(Action callback)
    {
        // The folder is created before the coroutine starts so the download callback can write
        // files into it.
        if (!Directory.Exists(WebResourceDB.WEB_RESOURCE_PATH))
        {
            Directory.CreateDirectory(WebResourceDB.WEB_RESOURCE_PATH);
        }
        StartCoroutine(_Update(callback));
    }

    public IEnumerator _Update(Action callback)
    {
        if (updateSuccess)
        {
            callback?.Invoke();
            yield break;
        }
        var updateList = GameDB.webResource.webResourceData.FindAll(x => x.require);
        var updateResult = true;

        for (var i = 0; i < updateList.Count; i++)
        {
            // A record is skipped only when its file exists and the stored version is at least the
            // server version.
            if (IsExistLocalData(updateList[i]) && LocalVersion.IsNewestVersion(updateList[i]))
            {
                continue;
            }

            // The panel is opened only for the first download that is needed, with the slider
            // starting at zero.
            if (Lobby_Panel<LobbyWebResource>.inst != null && !Lobby_Panel<LobbyWebResource>.Instance.IsOpened())
            {
                Lobby_Panel<LobbyWebResource>.Instance.open();
                Lobby_Panel<LobbyWebResource>.Instance.SetSlider(0f);
            }

            var resourceUrl = $"{WebResourceDB.WEB_RESOURCE_URL}/{updateList[i].img}.png";
            var resourcePath = $"{WebResourceDB.WEB_RESOURCE_PATH}/{updateList[i].img}.png";
            // The yield makes downloads run one at a time; a failure only clears updateResult, so
            // the remaining images are still tried.
            yield return WebTextureCache.Instance.DownLoadTexture(resourceUrl,
                resourcePath,
                false,
                (err, webTexture) =>
                {
                    if (webTexture != null && webTexture.texture != null)
                    {
                        if (File.Exists(resourcePath))
                        {
                            File.Delete(resourcePath);
                        }

                        // The version is saved right after each successful write, so progress from
                        // an interrupted pass is kept on the next run.
                        File.WriteAllBytes(resourcePath, webTexture.texture.EncodeToPNG());
                        LocalVersion.UpdateVersion(updateList[i]);
                        LocalVersion.SaveLocalVersion();
                        WebResourceUpdate(updateList[i].resourceKey);
                    }
                    else
                    {
                        updateResult = false;
                    }
                }
            );
            if (Lobby_Panel<LobbyWebResource>.inst != null)
            {
                // Progress uses i before it increments, so with 4 images the slider reads 0.75
                // after the last one; the panel then closes or shows the failure.
                Lobby_Panel<LobbyWebResource>.Instance.SetSlider((float)i / updateList.Count);
            }
        }

        updateSuccess = updateResult;

        if (Lobby_Panel<LobbyWebResource>.inst != null)
        {
            if (!updateSuccess)
            {
                if (!Lobby_Panel<LobbyWebResource>.inst.IsOpened())
                {
                    Lobby_Panel<LobbyWebResource>.inst.open();
                }
                Lobby_Panel<LobbyWebResource>.inst.ShowDownloadFail();
            }
            else
            {
                if (Lobby_Panel<LobbyWebResource>.inst.IsOpened())
                {
                    Lobby_Panel<LobbyWebResource>.inst.close();
                }
            }
        }
        
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Versions are checked before files; a stale version or a missing file for any required record
    /// means an update is needed, and with nothing required the result is false.
    /// </summary>
    public bool IsUpdateRequire()
    {
        if (updateSuccess)
        {
            return false;
        }
        
        var updateList = GameDB.webResource.webResourceData.FindAll(x => x.require);

        for (var i = 0; i < updateList.Count; i++)
        {
            if (!LocalVersion.IsNewestVersion(updateList[i]))
            {
                return true;
            }
        }
        
        for (var i = 0; i < updateList.Count; i++)
        {
            if (!IsExistLocalData(updateList[i]))
            {
                return true;
            }
        }
        
        return false;
    }

    private bool IsExistLocalData(WebResource webResource)
    {
        return File.Exists($"{WebResourceDB.WEB_RESOURCE_PATH}/{webResource.img}.png");
    }


    public class LocalVersion
    {
        private const string LOCAL_VERSION_PATH = "/MetaData/WebResource/localVersion";
        private static List<WebResource> cache;

        /// <summary>
        /// A record with no stored entry for the same key and img counts as outdated; otherwise,
        /// stored 3 against server 3 is current and stored 2 against server 3 is not.
        /// </summary>
        public static bool IsNewestVersion(WebResource webResource)
        {
            var localInfo = LoadLocalVersionInfo().Find(x =>
                x.resourceKey == webResource.resourceKey && x.img == webResource.img);

            if (localInfo != null)
            {
                return localInfo.version >= webResource.version;
            }
            return false;
        }

        /// <summary>
        /// Any stored entry for the same key and img is replaced, which keeps one entry per pair;
        /// the change stays in memory until SaveLocalVersion runs.
        /// </summary>
        public static void UpdateVersion(WebResource webResource)
        {
            LoadLocalVersionInfo().RemoveAll(x => x.resourceKey == webResource.resourceKey && x.img == webResource.img);
            LoadLocalVersionInfo().Add(webResource);
        }

        /// <summary>
        /// Reads PlayerPrefs once and then serves the cached list; empty or unparsable JSON starts
        /// from a new empty list.
        /// </summary>
        public static List<WebResource> LoadLocalVersionInfo()
        {
            if (cache != null)
            {
                return cache;
            }

            var localVersionJson = PlayerPrefs.GetString(LOCAL_VERSION_PATH);
            try
            {
                if (localVersionJson != null && !string.IsNullOrEmpty(localVersionJson))
                {
                    cache = JsonConvert.DeserializeObject<List<WebResource>>(localVersionJson);
                    return cache;
                }
            }
            catch
            {
               ArchLogger.Error("WebResourceDBLoader local Version is crashed");
            }
            ArchLogger.DebugHighlight($"WebResourceDBLoader local Version is inited");
            cache = new List<WebResource>();
            return cache;
        }

        public static void SaveLocalVersion()
        {
            PlayerPrefs.SetString(LOCAL_VERSION_PATH, JsonConvert.SerializeObject(cache));
        }

        /// <summary>
        /// Deletes the stored version key and the whole image folder; the in-memory cache is not
        /// cleared here.
        /// </summary>
        public static void RemoveLocalVersion()
        {
            PlayerPrefs.DeleteKey(LOCAL_VERSION_PATH);
            if (Directory.Exists(WebResourceDB.WEB_RESOURCE_PATH))
            {
                Directory.Delete(WebResourceDB.WEB_RESOURCE_PATH, true);
            }
        }
    }
}
