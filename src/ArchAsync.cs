using System;

/// <summary>
/// Runs callback-style tasks. Parallel starts every task at once; Run's callback comes after the
/// last task has called back, with true only when every task reported success.
/// </summary>
public static class ArchAsync
{
	public static Runner Parallel(params Action<Action<bool>>[] tasks)
	{
		return new Runner(tasks);
	}

	public class Runner
	{
		private readonly Action<Action<bool>>[] tasks;

		public Runner(Action<Action<bool>>[] tasks)
		{
			this.tasks = tasks;
		}

		public void Run(Action<bool> callback)
		{
			int left = tasks.Length;
			bool allSucceeded = true;
			if (left == 0)
			{
				if (callback != null) callback(true);
				return;
			}

			foreach (Action<Action<bool>> task in tasks)
			{
				bool done = false;
				task(result =>
				{
					// A task that calls back twice counts once.
					if (done) return;
					done = true;
					allSucceeded &= result;
					if (--left == 0 && callback != null)
					{
						callback(allSucceeded);
					}
				});
			}
		}
	}
}
