/*
 * Enumerable wrapper over a chain of initialization entries; each GetEnumerator call starts a
 * fresh GameInitialzeEnum at the stored initial entry.
 */
using System.Collections;

public class GameInitializeSequence : IEnumerable
{
	private GameInitializeEntryBase initialEntry;

	public GameInitializeSequence(GameInitializeEntryBase initialEntry)
	{
		this.initialEntry = initialEntry;
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}

	public GameInitialzeEnum GetEnumerator()
	{
		return new GameInitialzeEnum(this.initialEntry);
	}
}
