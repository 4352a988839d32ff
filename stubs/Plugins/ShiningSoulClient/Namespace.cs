// Stands in for the client library's namespace ShiningSoulClient, which a script imports; it uses none of its types.
namespace ShiningSoulClient
{
	/// <summary>Keeps the namespace in being for the script's using directive.</summary>
	public static class ShiningSoulClientNamespace
	{
	}
}
