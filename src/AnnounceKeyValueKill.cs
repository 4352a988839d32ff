/// <summary>
/// The kill-count announcements, from the first kill (value 0) on.
/// </summary>
public enum AnnounceKeyValueKill
{
	KILL_1,
	KILL_2,
	KILL_3,
	KILL_4,
	KILL_5,
	KILL_6,
	KILL_7,
	KILL_8,
	KILL_9,
}
