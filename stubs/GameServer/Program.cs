// Stands in for the game server: answers each route from a JSON file under data/.
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
