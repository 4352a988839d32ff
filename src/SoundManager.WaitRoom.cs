/// <summary>
/// The rank wait room's heart beat, which stops when the room closes.
/// </summary>
public partial class SoundManager
{
	public void StopSoundHeartBeat()
	{
	}
}
