using System.Collections.Generic;

/// <summary>
/// The menu screen of the later lobby. Its list screens (ContainerView) are its children: a screen
/// opened over it closes them and, when it goes back, shows again those that were open.
/// </summary>
public class Lobby_MainMenu : Lobby_Panel<Lobby_MainMenu>
{
	private List<ContainerView> backContainers = new List<ContainerView>();

	public void CloseContainers()
	{
		backContainers.Clear();
		foreach (ContainerView container in GetComponentsInChildren<ContainerView>(true))
		{
			if (container.gameObject.activeSelf)
			{
				backContainers.Add(container);
				container.Close();
			}
		}
	}

	/// <summary>
	/// Each one opens on the category it showed, fetching its data again.
	/// </summary>
	public void ShowBackContainer()
	{
		foreach (ContainerView container in backContainers)
		{
			container.Open(container.selectedCategory);
		}
		backContainers.Clear();
	}
}
