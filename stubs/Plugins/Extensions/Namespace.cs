// Stands in for a library's namespace Extensions, which a script imports; it uses none of its types.
namespace Extensions
{
	/// <summary>Keeps the namespace in being for the script's using directive.</summary>
	public static class ExtensionsNamespace
	{
	}
}
