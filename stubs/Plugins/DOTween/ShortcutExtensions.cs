// Stands in for DOTween's shortcut extensions (DG.Tweening.ShortcutExtensions): the DO* calls on transforms and components.
using System;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Each shortcut wraps its target in a Tweener whose start callback reads the current local
	/// value on the first frame and returns a setter toward the end value.
	/// </summary>
	public static class ShortcutExtensions
	{
		static readonly System.Random shakeRandom = new System.Random();

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Move(target, duration, snapping, p => endValue);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Move(target, duration, snapping, p => new Vector3(endValue, p.y, p.z));
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Move(target, duration, snapping, p => new Vector3(p.x, endValue, p.z));
		}

		/// <summary>Turns to the end angles the short way round.</summary>
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Start(new Tweener(target, duration, () =>
			{
				Vector3 from = target.localEulerAngles;
				Vector3 turn = new Vector3(Turn(from.x, endValue.x), Turn(from.y, endValue.y), Turn(from.z, endValue.z));
				return t => target.localEulerAngles = t >= 1f ? endValue : from + turn * t;
			}));
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOTween.Start(new Tweener(target, duration, () =>
			{
				Vector3 from = target.localScale;
				Vector3 to = new Vector3(endValue, endValue, endValue);
				return t => target.localScale = Vector3.LerpUnclamped(from, to, t);
			}));
		}

		/// <summary>Scale swings by punch, vibrato times, dying out back to where it was.</summary>
		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			// elasticity is ignored here, unlike DOTween, where it sets how far the punch swings
			// back past the start.
			Tweener tween = DOTween.Start(new Tweener(target, duration, () =>
			{
				Vector3 from = target.localScale;
				return t => target.localScale = from + punch * ((1f - t) * (float)Math.Sin(t * vibrato * Math.PI));
			}));
			return tween.SetEase(Ease.Linear);
		}

		/// <summary>Position jumps about by up to strength, vibrato times a second, dying out back to where it was.</summary>
		public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping)
		{
			// randomness and vibrato are ignored here, unlike DOTween, which uses both; each frame
			// picks a new random offset.
			Tweener tween = DOTween.Start(new Tweener(target, duration, () =>
			{
				Vector3 from = target.localPosition;
				return t =>
				{
					if (t >= 1f) { target.localPosition = from; return; }
					double angle = shakeRandom.NextDouble() * 2 * Math.PI;
					float reach = strength * (1f - t);
					Vector3 p = from + new Vector3((float)Math.Cos(angle) * reach, (float)Math.Sin(angle) * reach, 0f);
					target.localPosition = snapping ? Snap(p) : p;
				};
			}));
			return tween.SetEase(Ease.Linear);
		}

		/// <summary>Kills the target's tweens (completing them first when asked); how many.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.ForTarget(target, tween => DOTween.Kill(tween, complete));
		}

		public static int DOPlay(this Component target)
		{
			return DOTween.ForTarget(target, tween => tween.isPlaying = true);
		}

		public static int DOPause(this Component target)
		{
			return DOTween.ForTarget(target, tween => tween.isPlaying = false);
		}

		static Tweener Move(Transform target, float duration, bool snapping, Func<Vector3, Vector3> end)
		{
			return DOTween.Start(new Tweener(target, duration, () =>
			{
				Vector3 from = target.localPosition;
				Vector3 to = end(from);
				return t =>
				{
					Vector3 p = Vector3.LerpUnclamped(from, to, t);
					target.localPosition = snapping ? Snap(p) : p;
				};
			}));
		}

		static Vector3 Snap(Vector3 v)
		{
			return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
		}

		static float Turn(float from, float to)
		{
			float d = (to - from) % 360f;
			if (d > 180f) d -= 360f;
			if (d < -180f) d += 360f;
			return d;
		}
	}
}
