namespace BlackSurvival.Model
{
    /// <summary>
    /// Information on one downloadable asset bundle; the flags are set at start-up
    /// (ArchAssetBundleInitializer).
    /// </summary>
    public class AssetBundle
    {
        public string name;
        public string language;
        public bool ignoreIndexing;
        public bool isCommon;
        public bool isLocalizedResource;
        public bool isSound;
    }
}
