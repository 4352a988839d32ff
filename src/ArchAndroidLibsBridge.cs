using UnityEngine;

/// <summary>
/// The game's bridge to the phone's share sheet. Off a phone there is no share sheet: the text to
/// share is logged.
/// </summary>
public class ArchAndroidLibsBridge : MonoBehaviourInstance<ArchAndroidLibsBridge>
{
	public void Share(string title, string subject, string text)
	{
		ArchLogger.Log("[ArchAndroidLibsBridge.Share] {0} / {1} / {2}", title, subject, text);
	}
}
