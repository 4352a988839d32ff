using System.Collections;
using UnityEngine;

/// <summary>
/// Revival animation panel. Shown through LayerControl after a character is revived; it closes
/// itself when the animation has played.
/// </summary>
public class Lobby_Ani_Recover : Lobby_Panel_Parent
{
	private const float RECOVERY_ANI_TIME = 1.5f;

	private static Lobby_Ani_Recover instance;
	public static Lobby_Ani_Recover Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	public void StartRecoveryAni()
	{
		StopAllCoroutines();
		StartCoroutine(PlayRecoveryAni());
	}

	private IEnumerator PlayRecoveryAni()
	{
		yield return new WaitForSeconds(RECOVERY_ANI_TIME);

		// Closes only while it is still the top panel, so a panel opened over it is left alone.
		if (MonoBehaviourInstance<LayerControl>.Instance.GetLastPanel() == gameObject)
			MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
	}
}
