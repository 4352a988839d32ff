// Stands in for the game's sound device: it keeps what would be playing and plays nothing.
using BlackSurvival.Model;
using UnityEngine;

public partial class SoundManager : MonoBehaviourInstance<SoundManager>
{
	private bool isPlayingBGM;

	public void PlaySoundFX(SoundFXType fxType)
	{
	}

	public void PlaySoundVoice_Character(int characterClass, SoundTotalSituation situation)
	{
	}

	public void PlaySoundBGM(SoundBGMType bgmType)
	{
		isPlayingBGM = true;
	}

	public void StopSoundBGM()
	{
		isPlayingBGM = false;
	}

	public bool IsPlaying_BGM()
	{
		return isPlayingBGM;
	}
}
