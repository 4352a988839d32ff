using System.Collections;
using UnityEngine;

/// <summary>
/// Fades its panel in when it is activated and out (then deactivates it) on FadeOut. After a
/// fade-in it calls Method_Onfinished_Fade_In by name on Event_Target_Class_Fade_In, the way
/// LayerControl hides the panel beneath a new top panel.
/// </summary>
public class FadeControl : MonoBehaviour
{
	private const float FADE_TIME = 0.3f;

	public bool onFadeEffect = true;
	public bool isSoundOn = false;
	public bool isFading = false;

	public MonoBehaviour Event_Target_Class_Fade_In;
	public string Method_Onfinished_Fade_In = string.Empty;

	public bool IsFading
	{
		get { return isFading; }
	}

	private void OnEnable()
	{
		if (!onFadeEffect)
		{
			SetAlpha(1f);
			return;
		}

		if (isSoundOn)
		{
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_SLIDE);
		}

		StopAllCoroutines();
		StartCoroutine(Fade(0f, 1f, false));
	}

	private void OnDisable()
	{
		isFading = false;
	}

	public void FadeOut()
	{
		StopAllCoroutines();

		if (!onFadeEffect || !gameObject.activeInHierarchy)
		{
			isFading = false;
			gameObject.SetActive(false);
			return;
		}

		StartCoroutine(Fade(1f, 0f, true));
	}

	/// <summary>
	/// Drops the callback left from an earlier fade-in: the panel is shared, so the next opener
	/// registers its own.
	/// </summary>
	public void ClearEventList()
	{
		Event_Target_Class_Fade_In = null;
		Method_Onfinished_Fade_In = string.Empty;
	}

	private IEnumerator Fade(float from, float to, bool isOut)
	{
		isFading = true;
		float elapsed = 0f;
		SetAlpha(from);

		while (elapsed < FADE_TIME)
		{
			yield return null;
			elapsed += Time.deltaTime;
			SetAlpha(Mathf.Lerp(from, to, elapsed / FADE_TIME));
		}

		SetAlpha(to);
		isFading = false;

		if (isOut)
		{
			gameObject.SetActive(false);
			SetAlpha(1f);
		}
		else if (Event_Target_Class_Fade_In != null && !string.IsNullOrEmpty(Method_Onfinished_Fade_In))
		{
			Event_Target_Class_Fade_In.SendMessage(Method_Onfinished_Fade_In);
		}
	}

	private void SetAlpha(float alpha)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null)
		{
			rect.alpha = alpha;
		}
	}
}
