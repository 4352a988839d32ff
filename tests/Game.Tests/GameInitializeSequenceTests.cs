using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class GameInitializeSequenceTests : IDisposable
{
	class StepEntry : GameInitializeEntryBase
	{
		public int resets;
		public float delay;

		public override void Start()
		{
			DelayCall(Done, delay);
		}

		public override void _Reset()
		{
			resets++;
		}
	}

	public GameInitializeSequenceTests()
	{
		EngineLoop.Reset();
	}

	public void Dispose()
	{
		EngineLoop.Reset();
	}

	[Fact]
	public void EntryNotDoneIsResetAndStays()
	{
		StepEntry first = new StepEntry();
		first.SetNext(new StepEntry());
		IEnumerator walk = new GameInitializeSequence(first).GetEnumerator();

		walk.MoveNext();
		Assert.True(walk.MoveNext());
		Assert.Same(first, walk.Current);
		Assert.Equal(1, first.resets);
	}

	[Fact]
	public void EntryFinishesAfterItsDelayThroughTheMonoHelper()
	{
		StepEntry entry = new StepEntry { delay = 1f };
		entry.Init(GameInitializeHelper_Mono.Instance, null);
		entry.Start();

		EngineLoop.RunSeconds(0.9f);
		Assert.False(entry.IsDone());
		EngineLoop.RunSeconds(0.2f);
		Assert.True(entry.IsDone());
	}

	[Fact]
	public void MonoHelperIsDestroyedWhenItsLastRetainIsReleased()
	{
		GameInitializeHelper_Mono helper = GameInitializeHelper_Mono.Instance;
		helper.Retain();
		helper.Retain();

		helper.Release();
		EngineLoop.Step();
		Assert.True(helper != null);
		helper.Release();
		EngineLoop.Step();
		Assert.True(helper == null);
	}

	[Fact]
	public void DelegateHelperWithoutDelegateRunsNothing()
	{
		GameInitializeHelper_Delegate helper = new GameInitializeHelper_Delegate(null);

		bool ran = false;

		Assert.Null(helper._Coroutine(Routine(() => ran = true)));
		EngineLoop.Step();
		Assert.False(ran);
	}

	static IEnumerator Routine(Action run)
	{
		run();
		yield break;
	}
}
