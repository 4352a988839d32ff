// Stands in for the asset bundle plug-in's namespace Hello.AssetBundles, which some scripts import; they use none of its types.
namespace Hello.AssetBundles
{
	/// <summary>Keeps the namespace in being for the scripts' using directive.</summary>
	public static class AssetBundlesNamespace
	{
	}
}
