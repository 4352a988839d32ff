// Stands in for the network library's namespace Neptune.Command.Model, which a script imports; it uses none of its types.
namespace Neptune.Command.Model
{
	/// <summary>Keeps the namespace in being for the script's using directive.</summary>
	public static class CommandModelNamespace
	{
	}
}
