using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Full-screen fade over the lobby, used before the lobby is left for another scene.
/// </summary>
public class Lobby_Fade : MonoBehaviourInstance<Lobby_Fade>
{
	public enum Curve
	{
		EaseIn
	}

	/// <summary>
	/// Darkens the screen over duration seconds along the curve, then runs onFinished.
	/// </summary>
	public void FadeOut(float duration, Curve curve, Action onFinished)
	{
		StartCoroutine(Fade(duration, curve, onFinished));
	}

	private IEnumerator Fade(float duration, Curve curve, Action onFinished)
	{
		UISprite cover = GameUtil.Bind<UISprite>(transform, "Spr_Fade");
		cover.gameObject.SetActive(true);
		float elapsed = 0f;

		while (elapsed < duration)
		{
			float t = elapsed / duration;
			cover.alpha = t * t;
			yield return null;
			elapsed += Time.deltaTime;
		}

		cover.alpha = 1f;

		if (onFinished != null)
		{
			onFinished();
		}
	}
}
