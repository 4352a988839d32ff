using UnityEngine;

/// <summary>
/// Tab strip of a lobby panel. The tab buttons are the panel's toggles; the one whose name ends in
/// the selected tab's key is on, the others off.
/// </summary>
public class Lobby_Tab_Control : MonoBehaviour
{
	public string selectedTab;

	public void SelectTab(string tabName)
	{
		selectedTab = tabName;
		foreach (UIToggle tab in GetComponentsInChildren<UIToggle>(true))
		{
			tab.value = StringUtil.GetLastIndexString(tab.name) == tabName;
		}
	}
}
