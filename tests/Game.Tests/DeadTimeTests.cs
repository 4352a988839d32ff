/*
 * Checks that DeadTime turns its GameObject off deadTime seconds after every activation, by
 * advancing EngineLoop's clock just around that mark.
 */
using System;
using UnityEngine;
using Xunit;

public class DeadTimeTests : IDisposable
{
	public DeadTimeTests()
	{
		EngineLoop.Reset();
	}

	public void Dispose()
	{
		EngineLoop.Reset();
	}

	[Fact]
	public void TurnsItsObjectOffDeadTimeSecondsAfterEachEnable()
	{
		GameObject effect = new GameObject("effect");
		effect.SetActive(false);
		effect.AddComponent<DeadTime>().deadTime = 2f;

		// The second round shows the timer restarts on each re-enable.
		for (int round = 0; round < 2; round++)
		{
			effect.SetActive(true);
			EngineLoop.RunSeconds(1.9f);
			Assert.True(effect.activeSelf);
			EngineLoop.RunSeconds(0.2f);
			Assert.False(effect.activeSelf);
		}
	}
}
