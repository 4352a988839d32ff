using UnityEngine;

/// <summary>
/// Small effect helpers shared by the in-game panels.
/// </summary>
public static class EffectControl
{
	/// <summary>
	/// Fades the widget on target from one alpha to another over duration seconds.
	/// </summary>
	public static void Play_Alpha_From_To(GameObject target, float duration, float from, float to)
	{
		TweenAlpha tween = target.GetComponent<TweenAlpha>();
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.ResetToBeginning();
		tween.PlayForward();
	}

	/// <summary>
	/// A random whole number from min to max, both included.
	/// </summary>
	public static int Random(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}
}
