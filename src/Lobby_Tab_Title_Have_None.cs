using UnityEngine;

/// <summary>
/// Tab of the titles screen listing the achievement titles the user does not hold yet.
/// </summary>
public class Lobby_Tab_Title_Have_None : MonoBehaviour
{
	private static Lobby_Tab_Title_Have_None instance;
	public static Lobby_Tab_Title_Have_None Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	private UIGrid grid;

	public void InitConnectObject()
	{
		grid = transform.FindChild("Scroll_Title_Have_None/Grid_Title_Have_None").GetComponent<UIGrid>();
	}

	public void RefeshTotalUIDataInThisPanel()
	{
		Lobby_Tab_Title_Have.ShowTitles(grid, Lobby_Tab_Title.Instance.achivementTitleInfoList.FindAll(x => !x.IsHave));
	}
}
