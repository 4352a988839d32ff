using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The engine stand-in keeps one scene per process: test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestPlayerData
{
	// The tests keep their PlayerPrefs and saved files apart from a player's.
	[ModuleInitializer]
	internal static void Init()
	{
		Environment.SetEnvironmentVariable("PLAYER_DATA", Path.Combine(Path.GetTempPath(), "game-test-data-" + Environment.ProcessId));
	}
}
