// Stands in for DOTween (DG.Tweening): tweens run on the engine's simulated time, end at their target value, then run OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Unset, Linear, OutQuad, InCubic, InExpo }

	/// <summary>A value moving from where it is when the tween starts (its first frame) to its end value.</summary>
	public class Tween
	{
		internal object target;
		internal float duration;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool isPlaying = true;
		internal bool killed;
		float elapsed;
		readonly Func<Action<float>> start;
		Action<float> apply;

		internal Tween(object target, float duration, Func<Action<float>> start)
		{
			this.target = target;
			this.duration = duration;
			this.start = start;
		}

		/// <summary>Moves the tween on by dt seconds; true when it has ended.</summary>
		internal bool Step(float dt)
		{
			if (apply == null) apply = start();
			elapsed += dt;
			float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
			apply(Evaluate(ease, t));
			return t >= 1f;
		}

		internal void Complete()
		{
			killed = true;
			if (onComplete != null) onComplete();
		}

		static float Evaluate(Ease ease, float t)
		{
			if (t >= 1f) return 1f;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InCubic: return t * t * t;
				case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
				default: return -t * (t - 2f);
			}
		}
	}

	public class Tweener : Tween
	{
		internal Tweener(object target, float duration, Func<Action<float>> start) : base(target, duration, start)
		{
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetTarget<T>(this T t, object target) where T : Tween
		{
			t.target = target;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> running = new List<Tween>();
		static DOTweenComponent runner;

		/// <summary>Tweens a value read by getter and written by setter to endValue.</summary>
		public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			return Start(new Tweener(null, duration, () =>
			{
				float from = getter();
				return t => setter(Mathf.LerpUnclamped(from, endValue, t));
			}));
		}

		internal static Tweener Start(Tweener tween)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("[DOTween]");
				go.hideFlags = HideFlags.HideAndDontSave;
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<DOTweenComponent>();
			}
			running.Add(tween);
			return tween;
		}

		/// <summary>Applies f to each running tween of target; the count of them.</summary>
		internal static int ForTarget(object target, Action<Tween> f)
		{
			int count = 0;
			foreach (Tween tween in running.ToArray())
			{
				if (tween.killed || !ReferenceEquals(tween.target, target)) continue;
				f(tween);
				count++;
			}
			return count;
		}

		internal static void Kill(Tween tween, bool complete)
		{
			running.Remove(tween);
			if (complete)
			{
				tween.Step(float.MaxValue);
				tween.Complete();
			}
			tween.killed = true;
		}

		/// <summary>One frame: playing tweens move on; ended ones leave and run OnComplete; those whose target was destroyed just leave.</summary>
		internal static void Update(float dt)
		{
			foreach (Tween tween in running.ToArray())
			{
				if (tween.killed) continue;
				UnityEngine.Object unityTarget = tween.target as UnityEngine.Object;
				if (!ReferenceEquals(unityTarget, null) && unityTarget == null)
				{
					Kill(tween, false);
					continue;
				}
				if (!tween.isPlaying || !tween.Step(dt)) continue;
				running.Remove(tween);
				tween.Complete();
			}
		}
	}

	/// <summary>The hidden object whose Update drives the tweens.</summary>
	public class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update(Time.deltaTime);
		}
	}
}
