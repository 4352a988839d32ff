using UnityEngine;

/// <summary>
/// A row of a later lobby list: its cards in child order, laid out again after some are hidden.
/// </summary>
public class Lobby250ItemGroup : MonoBehaviour
{
	public Lobby250Item[] GetItems()
	{
		return GetComponentsInChildren<Lobby250Item>(true);
	}

	public void Reposition()
	{
		UIGrid grid = GetComponent<UIGrid>();
		grid.hideInactive = true;
		grid.Reposition();
	}
}
