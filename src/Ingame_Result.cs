using System.Collections;
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The battle result: the match and adaptation on the left, the rewards on the right, shown one
/// after another and then their booster parts; the rank-up or rank-down mark that the left side
/// decides (IsRankUp, IsRankDown). Skip shows every value at once; Lobby goes back to the lobby.
/// </summary>
public class Ingame_Result : Ingame_Panel<Ingame_Result>
{
	// Rows of each reward group: left has one group of five, the last with the gauge; right has a
	// single row, then the gold group and the bear point group, each a title and its detail rows.
	private static readonly int[] RIGHT_GROUP_ROWS = { 1, 5, 4 };
	private const int LEFT_ROWS = 5;

	public bool IsRankUp;
	public bool IsRankDown;

	public UILabel resultTitle;
	public IngmeRewardLeft left;
	public IngameRewardRight right;
	public GameObject rankUp;
	public GameObject rankDown;

	protected override void _Awake()
	{
		SetOption(Options.OpenableAfterEndGame);

		for (int i = 0; i < LEFT_ROWS; i++)
		{
			AddEntry(left, left.table.transform, 0, false, i == LEFT_ROWS - 1);
		}
		for (int group = 0; group < RIGHT_GROUP_ROWS.Length; group++)
		{
			for (int i = 0; i < RIGHT_GROUP_ROWS[group]; i++)
			{
				AddEntry(right, right.transform, group, group > 0 && i == 0, false);
			}
		}

		EventDelegate.Set(GameUtil.Bind<UIButton>(transform, "Btn_Skip").onClick, Skip);
		EventDelegate.Set(GameUtil.Bind<UIButton>(transform, "Btn_Lobby").onClick, GoLobby);
	}

	private void AddEntry(IngameRewardWidget widget, Transform parent, int group, bool isGroupTitle, bool isGage)
	{
		GameObject row = new GameObject(string.Format("Entry_{0}", widget.rewards.Count));
		row.transform.SetParent(parent);
		IngameRewardEntry entry = row.AddComponent<IngameRewardEntry>();
		entry.groupNumber = group;
		entry.isGroupTitle = isGroupTitle;
		if (!isGage)
		{
			Destroy(entry.progressBar.gameObject);
			entry.progressBar = null;
		}
		row.SetActive(false);
		widget.rewards.Add(entry);
	}

	public void Show(bool isScenario, bool isWin, BattleResult result)
	{
		open();
		resultTitle.text = LocalizationDB.Dynamic(isWin ? "승리" : "패배");
		left.Init(isScenario, isWin, result);
		right.Init(isScenario, isWin, result);
		rankUp.SetActive(IsRankUp);
		rankDown.SetActive(IsRankDown);
		StartCoroutine(ShowRewards());
	}

	private IEnumerator ShowRewards()
	{
		yield return left.Show();
		yield return right.Show();
		yield return left.ShowBoster();
		yield return right.ShowBoster();
	}

	private void Skip()
	{
		StopAllCoroutines();
		left.Skip();
		right.Skip();
	}

	private void GoLobby()
	{
		GlobalData.IsScenarioMode = false;
		GlobalData.LoadScene(SceneName.Lobby);
	}
}
