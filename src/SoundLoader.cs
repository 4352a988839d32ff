// Stands in for the game's sound bank loader: no sound banks are loaded here, so unloading only logs.
using UnityEngine;

public class SoundLoader : MonoBehaviourInstance<SoundLoader>
{
	public void UnloadVoiceBank()
	{
		ArchLogger.Debug("[SoundLoader] voice bank unloaded");
	}

	public void UnloadAnnounceBank()
	{
		ArchLogger.Debug("[SoundLoader] announce bank unloaded");
	}
}
