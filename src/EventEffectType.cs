/// <summary>
/// In-battle events the observer screen shows an effect for (EventEffectData).
/// </summary>
public enum EventEffectType
{
	NONE,
	KILL,
	DEAD,
	SKILL,
	TRAP,
}
