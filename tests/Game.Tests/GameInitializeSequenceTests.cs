/*
 * Tests how GameInitializeSequence steps a chain of entries and how GameInitializeHelper_Mono
 * counts retains, both on an EngineLoop reset around each test.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class GameInitializeSequenceTests : IDisposable
{
	class StepEntry : GameInitializeEntryBase
	{
		public int resets;

		/// <summary>
		/// An empty Start means the entry never finishes; _Reset only counts its calls.
		/// </summary>
		public override void Start()
		{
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

		// The first MoveNext runs the first entry; the second finds it unfinished, resets it once
		// and yields it again rather than the next entry.
		walk.MoveNext();
		Assert.True(walk.MoveNext());
		Assert.Same(first, walk.Current);
		Assert.Equal(1, first.resets);
	}

	[Fact]
	public void MonoHelperIsDestroyedWhenItsLastRetainIsReleased()
	{
		GameInitializeHelper_Mono helper = GameInitializeHelper_Mono.Instance;
		helper.Retain();
		helper.Retain();

		helper.Release();
		EngineLoop.Step();
		// Destruction lands on the Step after the last Release; Unity's == reports a destroyed
		// object as null.
		Assert.True(helper != null);
		helper.Release();
		EngineLoop.Step();
		Assert.True(helper == null);
	}
}
