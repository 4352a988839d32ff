/// <summary>
/// Kinds of line in the battle reward list: a counted amount, a gauge, or plain text.
/// </summary>
public enum RewardEntryType
{
	Count,
	Gage,
	Text,
}
