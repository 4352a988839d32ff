/// <summary>
/// The servers offered at start-up; Resources/ServerList holds each one's addresses.
/// </summary>
public enum ServerType
{
	DEV,
	QA,
	LIVE,
}
