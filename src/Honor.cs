/// <summary>
/// One user in last season's hall of fame.
/// </summary>
public class Honor
{
	public int rank;
	public string nickname;
	public int rankPoint;
}
