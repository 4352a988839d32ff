// Stands in for NGUI's tweens (UITweener, TweenAlpha, UIPlayTween) and UISpriteAnimation: tweens run on simulated time and end at their end value.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Runs from its start to its end value over duration seconds of game time, then runs onFinished.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor;
	float mDirection = 1f;

	public float tweenFactor { get { return mFactor; } }

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	/// <summary>Back to the start of the way it plays now, showing the start value.</summary>
	public void ResetToBeginning()
	{
		mFactor = mDirection > 0f ? 0f : 1f;
		OnUpdate(mFactor, false);
	}

	void Update()
	{
		mFactor += duration > 0f ? mDirection * Time.deltaTime / duration : mDirection;
		bool finished = false;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f) mFactor += 1f - Mathf.Floor(mFactor + 1f);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -mDirection; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = -mDirection; }
		}
		else if (mFactor >= 1f || mFactor <= 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			finished = true;
		}
		OnUpdate(mFactor, finished);
		if (!finished) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

/// <summary>Fades the widget or panel it sits on from one alpha to another.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null) rect.alpha = Mathf.Lerp(from, to, factor);
	}
}

/// <summary>Plays the tweens of its group on the target (itself when none), on a tap forward.</summary>
public class UIPlayTween : MonoBehaviour
{
	/// <summary>Not filled in as scene data: none means the object itself.</summary>
	[NonSerialized] public GameObject tweenTarget;
	public int tweenGroup;
	public bool includeChildren;

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		foreach (UITweener tween in tweens)
		{
			if (tween.tweenGroup == tweenGroup) tween.Play(forward);
		}
	}

	void OnClick()
	{
		if (enabled && UIButton.Touchable(gameObject)) Play(true);
	}
}

/// <summary>Flips a sprite through its atlas frames while enabled; the frames are atlas art, which is not here.</summary>
public class UISpriteAnimation : MonoBehaviour
{
	public bool EndActive;
}
