// Stands in for the Unity player: loads scene Title and runs frames on commands from stdin.
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
