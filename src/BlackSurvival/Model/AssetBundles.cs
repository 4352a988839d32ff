using System.Collections.Generic;

namespace BlackSurvival.Model
{
    /// <summary>
    /// The asset bundles the game knows of, by kind: localized ones depend on the text or voice
    /// language, and sound bundles hold the voices and announcements.
    /// </summary>
    public class AssetBundles : Singleton<AssetBundles>
    {
        public List<AssetBundle> assetBundles = new List<AssetBundle>();

        public List<AssetBundle> GetLocalizedAssets()
        {
            return assetBundles.FindAll(x => x.isLocalizedResource);
        }

        public List<AssetBundle> GetVoiceAssets()
        {
            return assetBundles.FindAll(x => x.isLocalizedResource && x.isSound && !x.name.Contains("Announce"));
        }

        public List<AssetBundle> GetAnnounceAssets()
        {
            return assetBundles.FindAll(x => x.isLocalizedResource && x.isSound && x.name.Contains("Announce"));
        }

        public void RemoveLocalizedAssets()
        {
            assetBundles.RemoveAll(x => x.isLocalizedResource);
        }
    }
}
