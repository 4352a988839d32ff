/// <summary>
/// Kinds of character story record (StoryType.SetStory).
/// </summary>
public enum RecordType
{
	NONE,
	DIARY,
	RESEARCH,
}
