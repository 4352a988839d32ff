// Stands in for the Smash SDK's namespace Smash.SDK, which a script imports; it uses none of its types.
namespace Smash.SDK
{
	/// <summary>Keeps the namespace in being for the script's using directive.</summary>
	public static class SmashSdkNamespace
	{
	}
}
