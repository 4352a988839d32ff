using BlackSurvival.Model;

/// <summary>
/// The in-game voices and announcements; as in the rest of SoundManager, nothing is played.
/// </summary>
public partial class SoundManager
{
	public void PlaySoundVoice_Monster(int monsterClass, SoundTotalSituation situation)
	{
	}

	public void PlaySoundVoice_Character_InGame(int characterSkinType, SoundTotalSituation situation)
	{
	}

	public void PlayAnnounceKillSound(AnnounceKeyValueKill kill)
	{
	}
}
