/// <summary>
/// The background of the later lobby, chosen by the screen that shows.
/// </summary>
public class LobbyBackground : MonoBehaviourInstance<LobbyBackground>
{
	public enum BGType
	{
		NONE,
		CHARACTER_SELECT,
	}

	private BGType bgType = BGType.NONE;

	public void SetBackround(BGType bgType)
	{
		this.bgType = bgType;
	}

	public override string ToString()
	{
		return bgType.ToString();
	}
}
