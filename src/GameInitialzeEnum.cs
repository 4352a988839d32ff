/*
 * Walks a linked chain of initialization entries: it yields the initial entry first, then follows
 * nextEntry once the current entry reports done.
 */
using System.Collections;

public class GameInitialzeEnum : IEnumerator
{
	private GameInitializeEntryBase currentEntry;

	private GameInitializeEntryBase initialEntry;

	public GameInitialzeEnum(GameInitializeEntryBase initialEntry)
	{
		this.initialEntry = initialEntry;
	}

	public bool MoveNext()
	{
		if (this.currentEntry == null)
		{
			this.currentEntry = this.initialEntry;
			return true;
		}
		if (this.currentEntry.IsDone())
		{
			this.currentEntry = this.currentEntry.nextEntry;
		}
		else
		{
			// An unfinished entry is reset and stays current, so MoveNext keeps returning true for
			// it until it reports done.
			this.currentEntry.Reset();
		}
		// Enumeration ends when a finished entry has no nextEntry.
		return this.currentEntry != null;
	}

	public void Reset()
	{
		this.currentEntry = null;
	}

	object IEnumerator.Current
	{
		get
		{
			return this.Current;
		}
	}

	public GameInitializeEntryBase Current
	{
		get
		{
			return this.currentEntry;
		}
	}
}
