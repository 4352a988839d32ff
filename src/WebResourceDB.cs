/*
 * Indexes web-hosted image resources by resource key and marks the ones that owned goods need
 * before WebResourceUpdater downloads them. The model constructor groups records into a dictionary
 * keyed by resourceKey. Lookups build a key from the goods type and subtype, then fetch that
 * group. IsUpdateRequire and UpdateWebResource first flag the records for owned furniture and
 * background goods as required, then ask the updater to check or fetch them. Images are stored
 * under the writable path and fetched from the CDN under WebResource.
 */
using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using Newtonsoft.Json;

public class WebResourceDB : Singleton<WebResourceDB>
{
    public readonly List<WebResource> webResourceData;
    /// <summary>
    /// Filled only by the model constructor; each key maps to every record sharing that
    /// resourceKey, in list order.
    /// </summary>
    public Dictionary<string, List<WebResource>> webResourceDic;

    public static readonly string WEB_RESOURCE_PATH = $"{ArchFileHandler.GetWritablePath()}/WebResource";
    public static readonly string WEB_RESOURCE_URL = $"{ApiConstants.url_CDN}WebResource";

    public WebResourceDB()
    {
        webResourceData = new List<WebResource>();
    }

    public WebResourceDB(Model model)
    {
        webResourceData = model.webResourceData;
        webResourceDic = new Dictionary<string, List<WebResource>>();

        // For example, records with keys A, B, A produce A -> [first, third] and B -> [second].
        for (var i = 0; i < webResourceData.Count; i++)
        {
            if (webResourceDic.ContainsKey(webResourceData[i].resourceKey))
            {
                webResourceDic[webResourceData[i].resourceKey].Add(webResourceData[i]);
            }
            else
            {
                var initList = new List<WebResource>();
                initList.Add(webResourceData[i]);
                webResourceDic.Add(webResourceData[i].resourceKey, initList);
            }
        }
    }

    /// <summary>
    /// Furniture whose subtype is found in the product data uses that furniture's code, giving
    /// "FURNITURE_" followed by the code. Unknown furniture and every other goods type use the
    /// subtype itself, for example "BACKGROUND_" followed by the subtype.
    /// </summary>
    public string GetResourceKey(GoodsType goodsType, string subType)
    {
        string resourceKey = null;
        switch (goodsType)
        {
            case GoodsType.FURNITURE:
                var furnitureData = GameDB.product.FindFurniture(subType);
                if (furnitureData != null)
                {
                    resourceKey = $"{goodsType}_{furnitureData.code}";
                }
                else
                {
                    resourceKey = $"{goodsType}_{subType}";
                }
                break;
            default:
                resourceKey = $"{goodsType}_{subType}";
                break;
        }

        return resourceKey;
    }

    public List<WebResource> Find(Goods goods)
    {
        var resourceKey = GetResourceKey(goods.goodsType, goods.subType);
        return FindByResourceKey(resourceKey);
    }

    /// <summary>
    /// The stored list itself is returned, so callers that change it also change the index; a
    /// missing key or an empty group logs an error and returns null.
    /// </summary>
    public List<WebResource> FindByResourceKey(string resourceKey)
    {
        if (webResourceDic.ContainsKey(resourceKey))
        {
            var iconGroup = webResourceDic[resourceKey];
            if (iconGroup.Count > 0)
            {
                return iconGroup;
            }
        }
        ArchLogger.Error($"WebResourceDB {resourceKey} is null");
        return null;
    }

    /// <summary>
    /// img must match exactly within the key's group; both a missing group and a missing image log
    /// an error and return null.
    /// </summary>
    public WebResource FindByResourceImg(string resourceKey, string img)
    {
        var group = FindByResourceKey(resourceKey);
        if (group != null)
        {
            var web = group.Find(x => x.img == img);

            if (web != null)
            {
                return web;
            }
        }

        ArchLogger.Error("WebResourceDB FindByResourceImg is null");
        return null;
    }

    /// <summary>
    /// Required flags are only ever set to true in this class, so each check also covers goods
    /// marked by earlier calls.
    /// </summary>
    public bool IsUpdateRequire(List<InvenGoods> goodsList)
    {
        AddUpdateList(goodsList);
        return WebResourceUpdater.Instance.IsUpdateRequire();
    }

    public void UpdateWebResource(List<InvenGoods> goodsList, Action callback = null)
    {
        AddUpdateList(goodsList);
        WebResourceUpdater.Instance.UpdateResource(callback);
    }

    /// <summary>
    /// Only FURNITURE and BACKGROUND goods are marked, and a null list marks nothing.
    /// </summary>
    private void AddUpdateList(List<InvenGoods> goodsList)
    {
        if (goodsList != null)
        {
            for (int i = 0; i < goodsList.Count; i++)
            {
                switch (goodsList[i].goodsType)
                {
                    case GoodsType.FURNITURE:
                    case GoodsType.BACKGROUND:
                        var webResource = Find(goodsList[i]);
                        if (webResource != null && webResource.Count > 0)
                        {
                            // Every record in the goods' group is flagged, so all images for that
                            // key are downloaded together.
                            webResource?.ForEach(x => x.require = true);
                        }
                        break;
                }
            }
        }
    }
    
    public class Model
    {
        [JsonProperty("webResource")]
        public List<WebResource> webResourceData;
    }
}
