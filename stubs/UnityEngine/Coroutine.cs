// Stands in for the Unity engine: coroutines, yield instructions and simulated Time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class YieldInstruction { }

	/// <summary>A running routine: a stack of IEnumerators (nested ones pushed), resumed by the frame loop.</summary>
	public sealed partial class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator root;
		internal readonly string methodName;
		internal bool done;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waiting;
		bool isWaiting;
		float resumeAt;
		int lastFrame = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			root = routine;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal void Finish() { done = true; }

		internal void Advance(bool endOfFrame)
		{
			if (done) return;
			if (isWaiting)
			{
				if (waiting is WaitForEndOfFrame) { if (!endOfFrame) return; }
				else if (endOfFrame) return;
				else if (waiting is WaitForSeconds) { if (Time.time + 1e-5f < resumeAt) return; }
				else if (waiting is Coroutine) { if (!((Coroutine)waiting).done) return; }
				else if (waiting is AsyncOperation) { if (!((AsyncOperation)waiting).isDone) return; }
				else if (lastFrame == Time.frameCount) return;
			}
			else if (endOfFrame) return;
			isWaiting = false;
			lastFrame = Time.frameCount;
			while (true)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					EngineLoop.Report(e);
					done = true;
					return;
				}
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { done = true; return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					stack.Push((IEnumerator)current);
					continue;
				}
				waiting = current;
				isWaiting = true;
				if (current is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)current).seconds;
				return;
			}
		}
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed partial class WaitForEndOfFrame : YieldInstruction { }

	public sealed partial class WaitForFixedUpdate : YieldInstruction { }

	public partial class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress is only 0 or 1 in this stub, unlike Unity, where an operation under way reports
		/// a fraction between them.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public event Action<AsyncOperation> completed;

		internal void Complete()
		{
			isDone = true;
			if (completed != null) completed(this);
		}
	}

	/// <summary>Waits while keepWaiting is true; the frame loop resumes it each frame as any IEnumerator.</summary>
	public abstract partial class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed partial class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed partial class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public partial class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float until = -1f;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (until < 0) until = Time.realtimeSinceStartup + waitTime;
				if (Time.realtimeSinceStartup + 1e-5f < until) return true;
				until = -1f;
				return false;
			}
		}
	}

	/// <summary>Simulated time: each frame adds EngineLoop.FrameTime (times timeScale).</summary>
	public static partial class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Real time here is the simulated unscaled time summed from frame steps, unlike Unity,
		/// which reads the wall clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>
		/// Fixed time simply equals scaled time here, unlike Unity, where it advances in
		/// fixedDeltaTime steps.
		/// </summary>
		public static float fixedTime { get { return time; } }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		/// <summary>
		/// The delta is not smoothed here, unlike Unity, which averages recent frame times.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeSinceLevelLoad { get { return time - timeSinceLevelLoadStart; } }
		internal static float timeSinceLevelLoadStart;

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = timeSinceLevelLoadStart = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
