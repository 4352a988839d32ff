using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tab of the titles screen listing the achievement titles the user holds, one row a title.
/// </summary>
public class Lobby_Tab_Title_Have : MonoBehaviour
{
	private static Lobby_Tab_Title_Have instance;
	public static Lobby_Tab_Title_Have Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	private UIGrid grid;

	public void InitConnectObject()
	{
		grid = transform.FindChild("Scroll_Title_Have/Grid_Title_Have").GetComponent<UIGrid>();
	}

	public void RefeshTotalUIDataInThisPanel()
	{
		ShowTitles(grid, Lobby_Tab_Title.Instance.achivementTitleInfoList.FindAll(x => x.IsHave));
	}

	/// <summary>
	/// One row a title, named Obj_Title_1 to N in list order: name, description, level medal and
	/// grade. Rows left from a longer list are hidden.
	/// </summary>
	public static void ShowTitles(UIGrid grid, List<AchievementTitleInfo> titles)
	{
		for (int i = 0; i < titles.Count; i++)
		{
			Transform row = grid.transform.FindChild(string.Format("Obj_Title_{0}", i + 1));
			row.gameObject.SetActive(true);
			row.FindChild("Label_Title_Name").GetComponent<UILabel>().text = titles[i].tName;
			row.FindChild("Label_Title_Desc").GetComponent<UILabel>().text = titles[i].tDesc;
			row.FindChild("Spr_Title_Level").GetComponent<UISprite>().spriteName = string.Format("Lobby_Title_Level_{0}", titles[i].tLevel);
			row.FindChild("Spr_Title_Grade").GetComponent<UISprite>().spriteName = string.Format("Lobby_Title_Grade_{0}", titles[i].tGrade);
		}

		for (int i = titles.Count; i < grid.transform.childCount; i++)
		{
			grid.transform.GetChild(i).gameObject.SetActive(false);
		}
		grid.Reposition();
	}
}
