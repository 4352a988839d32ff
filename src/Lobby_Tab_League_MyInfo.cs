/*
 * Fills the league info tab: the player's current league, the next league, a scrolling list of
 * top-ranked players and the player's own ranking row. InitConnectObject caches the child widgets
 * and the six pooled row objects. RefeshTotalUIDataInThisPanel then reads the shared static
 * LobbyResult and GameDB data to fill the league blocks and configure the UIWrapContent. The wrap
 * content calls back into SetTop100ContentsData to refill recycled rows, and setRankRow styles
 * both those rows and the own row. Click handlers open or fade out the help tooltip, close the
 * panel, or in debug builds send a request that edits the user's rank points.
 */
using UnityEngine;
using BlackSurvival.Model;


public class Lobby_Tab_League_MyInfo : MonoBehaviour
{
	/// <summary>
	/// Backing field for Instance; this class never assigns it itself, so whoever creates the panel
	/// sets it through the setter.
	/// </summary>
	static Lobby_Tab_League_MyInfo instance;

	GameObject objTootipLeagueHelp;
	UISprite sprMyLeagueIcon;
	UISprite sprMyLeagueLevelIcon;
	UILabel lbMyLeagueBonusGold;
	UILabel lbMyLeagueExp;
	UILabel lbMyLeagueExpRange;
	UILabel lbMyLeagueBonusGoldNext;
	UISprite sprMyLeagueIconNext;
	UISprite sprMyLeagueLevelIconNext;
	GameObject objMyLeagueNextBonusGoldSpr;

	UIWrapContent wrapMyLeague;
	UIScrollView scrollViewMyLeague;
	int rankingMaxIndex;

	/// <summary>
	/// Six pooled rows named "row (0)" to "row (5)" that the wrap content recycles for every
	/// ranking entry.
	/// </summary>
	GameObject[] arrWarpMyLeagueObj;

	/// <summary>
	/// Table row for the player's current league; it is looked up on each refresh and read by
	/// SetCrurrentMyLeague.
	/// </summary>
	LeagueData leagueData;

	const byte TOP100_OBJ_COUNT = 6;
	/// <summary>
	/// Vertical distance between rows, handed to the wrap content as itemSize.
	/// </summary>
	const int TOP100_CONTENTS_GAP_SIZE = 86;

	/// <summary>
	/// Light text is used for ranks 1 to 3 and for rank numbers up to 100; dark text is used for
	/// the other rows.
	/// </summary>
	Color colorHighRankerText = new Color(234 / 255f, 229 / 255f, 201 / 255f);
	Color colorLowRankerText = new Color(36 / 255f, 26 / 255f, 18 / 255f);
	Color32 color100Text = new Color32(216, 201, 172, 255);

	/// <summary>
	/// Position of the rank number label: ranks below 100 use posRanker, and ranks of 100 and above
	/// sit one unit further left.
	/// </summary>
	Vector2 posRanker = new Vector2(48, 1);
	Vector2 posLastRanker = new Vector2(47, 1);

	public static Lobby_Tab_League_MyInfo Instance
	{
		get
		{
			return instance;
		}
		set
		{
			instance = value;
		}
	}

	/// <summary>
	/// Must run before any refresh or click handler, since they all use these fields. FindChild
	/// returns null for a path that doesn't match, so the member access that follows would throw.
	/// </summary>
	public void InitConnectObject()
	{
		objTootipLeagueHelp = gameObject.transform.FindChild("Obj_YN_Tab_League_MyInfo_Help").gameObject;
		sprMyLeagueIcon = gameObject.transform.FindChild("UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Current/Icon_League_MyInfo_Current").GetComponent<UISprite>();
		sprMyLeagueLevelIcon = gameObject.transform.FindChild("UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Current/Icon_League_MyInfo_Current_Rank").GetComponent<UISprite>();
		lbMyLeagueBonusGold = gameObject.transform.FindChild("UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Current/Label_League_MyInfo_Current_Add_Gold").GetComponent<UILabel>();
		lbMyLeagueExp = gameObject.transform.FindChild("UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Current/Label_League_MyInfo_Current_Rank_Point").GetComponent<UILabel>();
		lbMyLeagueExpRange = gameObject.transform.FindChild("UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Current/Label_League_MyInfo_Current_Rank_Guide").GetComponent<UILabel>();
		lbMyLeagueBonusGoldNext = gameObject.transform.FindChild("UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Next/Label_League_MyInfo_Next_Add_Gold").GetComponent<UILabel>();
		sprMyLeagueIconNext = gameObject.transform.FindChild("UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Next/Icon_League_MyInfo_Next").GetComponent<UISprite>();
		sprMyLeagueLevelIconNext = gameObject.transform.FindChild("UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Next/Icon_League_MyInfo_Next_Rank").GetComponent<UISprite>();
		objMyLeagueNextBonusGoldSpr = gameObject.transform.FindChild("UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Next/Icon_League_MyInfo_Next_Add_Gold").gameObject;

		scrollViewMyLeague = gameObject.transform.FindChild("UIPart_League_MyInfo_UserList/Scroll_League_MyInfo_UserList").GetComponent<UIScrollView>();
		wrapMyLeague = scrollViewMyLeague.transform.FindChild("Grid_League_MyInfo").GetComponent<UIWrapContent>();
		// With culling off, rows stay active outside the panel bounds, so only the SetActive calls
		// in InitTop100BaseData decide which rows show.
		wrapMyLeague.cullContent = false;

		arrWarpMyLeagueObj = new GameObject[TOP100_OBJ_COUNT];
		for (int i = 0; i < TOP100_OBJ_COUNT; i++)
		{
			arrWarpMyLeagueObj[i] = wrapMyLeague.transform.FindChild("row (" + i.ToString() + ")").gameObject;
		}
	}

	/// <summary>
	/// leagueData is looked up first because SetCrurrentMyLeague reads it. The scroll reset runs
	/// last so that it acts on the refilled list.
	/// </summary>
	public void RefeshTotalUIDataInThisPanel()
	{
		leagueData = GameDB.league.Find(LobbyResult.user.league);
		SetCrurrentMyLeague();
		SetNextMyLeague();
		MakeLeagueTop100List();
		CheckAbleScollFunctionByLeagueTop100Count();
		//콘텐츠 새로고침 완료후에 스크롤 Focus 갱신
		RefeshScrollView_Focus();
	}

	private void MakeLeagueTop100List()
	{
		// With an empty list the wrap keeps its previous bounds and callback, and
		// InitTop100BaseData hides all the rows instead.
		if (LobbyResult.topRankingList.Count > 0)
		{
			rankingMaxIndex = LobbyResult.topRankingList.Count - 1;
			wrapMyLeague.itemSize = TOP100_CONTENTS_GAP_SIZE;
			wrapMyLeague.maxIndex = 0;
			// Row indices run downward as negative numbers: with 100 entries the range is -99 to
			// 0, and SetTop100ContentsData turns -realIndex back into a list position.
			wrapMyLeague.minIndex = -rankingMaxIndex;
			wrapMyLeague.onInitializeItem = SetTop100ContentsData;
		}

		InitTop100BaseData();
		setMyRanking();
	}

	/// <summary>
	/// Shows one pooled row per entry, up to six, filled with entries 0 onward. With 3 entries,
	/// rows 0 to 2 are filled and rows 3 to 5 are hidden; with none, all six are hidden.
	/// </summary>
	private void InitTop100BaseData()
	{
		if (LobbyResult.topRankingList.Count > 0)
		{
			for (byte i = 0; i < TOP100_OBJ_COUNT; ++i)
			{
				if (i < LobbyResult.topRankingList.Count)
				{
					arrWarpMyLeagueObj[i].SetActive(true);
					SetLeagueTop100Info(arrWarpMyLeagueObj[i], i);
				}
				else
				{
					arrWarpMyLeagueObj[i].SetActive(false);
				}
			}
		}
		else
		{
			for (byte i = 0; i < TOP100_OBJ_COUNT; ++i)
			{
				arrWarpMyLeagueObj[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Wrap content callback that maps realIndex to a list position. When realIndex is zero or
	/// negative, the result is -realIndex mod Count, so -3 with 10 entries gives 3. When it is
	/// positive, the code counts back from the end: realIndex 3 gives 1*10-3 = 7, and realIndex 10
	/// gives 2*10-10 = 10, which is folded to 0.
	/// </summary>
	private void SetTop100ContentsData(GameObject go, int wrapIndex, int realIndex)
	{
		int index = 0;

		if (realIndex > 0)
		{
			int wrapCount = 1 + realIndex / LobbyResult.topRankingList.Count;

			index = wrapCount * LobbyResult.topRankingList.Count - realIndex;

			index = (index != LobbyResult.topRankingList.Count) ? index : 0;
		}
		else
		{
			// With an empty list the modulo divides by zero; the exception is logged and the row
			// keeps its previous contents.
			try
			{
				index = (-realIndex) % LobbyResult.topRankingList.Count;
			}
			catch (System.DivideByZeroException e)
			{
				Debug.Log("[Top100] DivideByZeroException:::" + e);
				return;
			}
		}

		SetLeagueTop100Info(go, index);
	}

	/// <summary>
	/// The player's own row sits outside the wrap grid. It is filled from LobbyResult.myRanking
	/// using the own-row rules in setRankRow.
	/// </summary>
	private void setMyRanking()
	{
		GameObject myRankingRow = gameObject.transform.FindChild("UIPart_League_MyInfo_UserList/myRanking").gameObject;
		setRankRow(myRankingRow, LobbyResult.myRanking, true);
	}

	/// <summary>
	/// Returns without changing anything when the list is null or its Count is below rankIndex.
	/// </summary>
	private void SetLeagueTop100Info(GameObject go, int rankIndex)
	{
		if (LobbyResult.topRankingList == null || LobbyResult.topRankingList.Count < rankIndex)
		{
			return;
		}

		setRankRow(go, LobbyResult.topRankingList[rankIndex], false);
	}

	/// <summary>
	/// Styles one row from a Ranking, in one of three cases. The own row during league placement is
	/// one case. Ranks 1 to 3 get per-rank bar, mark and rank sprites with the number label hidden.
	/// All other ranks get the plain bar with a number label. After that, the label position, the
	/// own-row point override, and every text and colour are applied.
	/// </summary>
	private void setRankRow(GameObject go, Ranking ranking, bool isMyRank)
	{
		UILabel nicknameLabel = go.transform.FindChild("nickname").GetComponent<UILabel>();
		UISprite rankSprite = go.transform.FindChild("sprRanking").GetComponent<UISprite>();
		UILabel rankLabel = go.transform.FindChild("labelRanking").GetComponent<UILabel>();
		UILabel rankPointLabel = go.transform.FindChild("rankpoint").GetComponent<UILabel>();
		UISprite rankBg = go.transform.FindChild("bg_ranking").GetComponent<UISprite>();

		Color textColor;
		string rankPointText = ranking.rankPoint.ToString();
		string rankText = ranking.rank.ToString();

		// During placement the own row shows "??" as its rank and a localized message in place of
		// its points.
		if (isMyRank && LobbyResult.isAssigningLeague)
		{
			rankBg.enabled = false;
			rankSprite.enabled = false;
			rankText = "??";
			rankPointText = LocalizationDB.Dynamic("배치중입니다");
			go.GetComponent<UISprite>().spriteName = "Lobby_League_Bar_0";
			textColor = colorLowRankerText;
			rankLabel.color = colorLowRankerText;
		}
		else if (ranking.rank < 4)
		{
			// For example, rank 2 selects Lobby_League_Bar_2, Lobby_League_Mark_2 and
			// Lobby_League_Rank_2.
			go.GetComponent<UISprite>().spriteName = string.Format("Lobby_League_Bar_{0}", ranking.rank);
			rankBg.spriteName = string.Format("Lobby_League_Mark_{0}", ranking.rank);
			rankBg.enabled = true;
			rankSprite.enabled = true;
			rankSprite.spriteName = string.Format("Lobby_League_Rank_{0}", ranking.rank);
			rankLabel.enabled = false;
			textColor = colorHighRankerText;
		}
		else
		{
			go.GetComponent<UISprite>().spriteName = "Lobby_League_Bar_0";
			rankBg.spriteName = "Lobby_League_Mark_0";
			// Ranks above 100 lose the mark background and get dark number text; ranks 4 to 100
			// keep the mark and get light text.
			if (ranking.rank > 100)
			{
				rankBg.enabled = false;
				rankLabel.color = colorLowRankerText;
			}
			else
			{
				rankBg.enabled = true;
				rankLabel.color = colorHighRankerText;
			}
			rankLabel.enabled = true;
			// When the player's league is below MASTER5, the own row hides its number as "??".
			// Other rows always show their number.
			if (LobbyResult.user.league < League.MASTER5)
			{
				if (isMyRank)
				{
					rankText = "??";
				}
			}
			rankSprite.enabled = false;
			textColor = colorLowRankerText;
		}

		if (ranking.rank < 100)
		{
			rankLabel.transform.localPosition = posRanker;
		}
		else
		{
			rankLabel.transform.localPosition = posLastRanker;
		}

		// This runs after the case branches. So for the own row outside a carnivorous league, this
		// label replaces both the point value and the placement message.
		if (isMyRank && !LobbyResult.user.IsCarnivorousLeague())
		{
			rankPointText = LocalizationDB.Dynamic("초식 리그");
		}

		rankLabel.text = rankText;
		rankPointLabel.text = rankPointText;
		rankPointLabel.color = textColor;
		nicknameLabel.color = textColor;
		nicknameLabel.text = ranking.nickname;
	}

	/// <summary>
	/// Ensures a SpringPanel exists and aims it at (0,0). Toggling it off and on makes it active
	/// again even if it stopped after an earlier target.
	/// </summary>
	private void RefeshScrollView_Focus()
	{
		//스크롤을 리셋합니다.
		if (!scrollViewMyLeague.GetComponent<SpringPanel>())
		{
			scrollViewMyLeague.gameObject.AddComponent<SpringPanel>();
		}

		scrollViewMyLeague.GetComponent<SpringPanel>().target = new Vector2(0, 0);
		scrollViewMyLeague.GetComponent<SpringPanel>().enabled = false;
		scrollViewMyLeague.GetComponent<SpringPanel>().enabled = true;
	}

	/// <summary>
	/// Scrolling is enabled from five entries up (TOP100_OBJ_COUNT - 1); with four or fewer entries
	/// the list cannot be dragged.
	/// </summary>
	void CheckAbleScollFunctionByLeagueTop100Count()
	{
		if (LobbyResult.topRankingList.Count >= TOP100_OBJ_COUNT - 1)
		{
			scrollViewMyLeague.enabled = true;
		}
		else
		{
			scrollViewMyLeague.enabled = false;
		}
	}

	/// <summary>
	/// During placement it shows the NONE league icon and the remaining placement games: with 3
	/// played, it shows 10 - 3 = 7. Otherwise it depends on leagueData having been looked up for
	/// the same league, as RefeshTotalUIDataInThisPanel does; called alone after a league change,
	/// it would show the old range and mark.
	/// </summary>
	public void SetCrurrentMyLeague()
	{
		if (LobbyResult.isAssigningLeague)
		{
			sprMyLeagueIcon.spriteName = LeagueExtension.GetIconName(League.NONE);
			sprMyLeagueLevelIcon.gameObject.SetActive(false);
			lbMyLeagueExp.text = LocalizationDB.StringFormat("배치중 ({0}판 남음)", new object[] { 10 - LobbyResult.carnivorousTenPlay });
			lbMyLeagueExpRange.text = "~";
			lbMyLeagueBonusGold.text = "+???";
		}
		else
		{
			sprMyLeagueIcon.spriteName = LeagueExtension.GetIconName(LobbyResult.user.league);
			sprMyLeagueLevelIcon.gameObject.SetActive(true);
			// The same server point value is labelled RP for a carnivorous league and EXP
			// otherwise.
			if (LobbyResult.user.IsCarnivorousLeague())
			{
				lbMyLeagueExp.text = string.Format("RP: {0}", GameDB.league.GetPointFromServer(LobbyResult.user.IsCarnivorousLeague(), LobbyResult.user.leaguePoint));
			}
			else
			{
				lbMyLeagueExp.text = string.Format("EXP : {0}", GameDB.league.GetPointFromServer(LobbyResult.user.IsCarnivorousLeague(), LobbyResult.user.leaguePoint));
			}
			lbMyLeagueExpRange.text = leagueData.exp_range;
			sprMyLeagueLevelIcon.spriteName = leagueData.LevelMarkSprite;
			lbMyLeagueBonusGold.text = string.Format("+{0}%", LeagueExtension.RewardGoldPercent(LobbyResult.user.league));
		}
	}

	/// <summary>
	/// Hides the four next-league widgets during placement and in the top league. Otherwise it
	/// shows them with the icon, level mark and bonus percent of NextLeague.
	/// </summary>
	public void SetNextMyLeague()
	{
		if (LobbyResult.isAssigningLeague)
		{
			objMyLeagueNextBonusGoldSpr.SetActive(false);
			sprMyLeagueIconNext.gameObject.SetActive(false);
			sprMyLeagueLevelIconNext.gameObject.SetActive(false);
			lbMyLeagueBonusGoldNext.gameObject.SetActive(false);
		}
		else if (LeagueExtension.IsTopLeague(LobbyResult.user.league))
		{
			objMyLeagueNextBonusGoldSpr.SetActive(false);
			sprMyLeagueIconNext.gameObject.SetActive(false);
			sprMyLeagueLevelIconNext.gameObject.SetActive(false);
			lbMyLeagueBonusGoldNext.gameObject.SetActive(false);
		}
		else
		{
			objMyLeagueNextBonusGoldSpr.SetActive(true);
			sprMyLeagueIconNext.gameObject.SetActive(true);
			sprMyLeagueLevelIconNext.gameObject.SetActive(true);
			lbMyLeagueBonusGoldNext.gameObject.SetActive(true);
			sprMyLeagueIconNext.spriteName = LeagueExtension.GetIconName(LeagueExtension.NextLeague(LobbyResult.user.league));
			sprMyLeagueLevelIconNext.spriteName = GameDB.league.GetLevelMarkSprite(LeagueExtension.NextLeague(LobbyResult.user.league));
			lbMyLeagueBonusGoldNext.text = string.Format("+{0}%", LeagueExtension.RewardGoldPercent(LeagueExtension.NextLeague(LobbyResult.user.league)));
		}
	}

	private void OnClickShowLeagueTooltip()
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		// The back key status is NONE while the help tooltip is open; the close handler below sets
		// it to CLOSE.
		GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;
		if (!objTootipLeagueHelp.activeSelf)
		{
			objTootipLeagueHelp.SetActive(true);
		}
	}

	/// <summary>
	/// Closes the help tooltip by fading out the parent of the clicked collider, adding a
	/// FadeControl first if the parent has none.
	/// </summary>
	private void OnClickLeagueHelpBackCollider(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		GlobalData.BackKeyStatusInScence = BackKeyStatus.CLOSE;
		if (!_gameObj.transform.parent.GetComponent<FadeControl>())
		{
			_gameObj.transform.parent.gameObject.AddComponent<FadeControl>();
		}
		_gameObj.transform.parent.GetComponent<FadeControl>().FadeOut();
	}

	/// <summary>
	/// Debug builds only. It sets the user's rank points to the upper limit of tier 5 of the league
	/// named by the clicked object. If GetLastIndexString returns "MASTER", the model name becomes
	/// "MASTER5". On success LobbyResult.user is replaced and Lobby_Main refreshes the league; on
	/// error only the message is logged.
	/// </summary>
	public void OnClickAdmin(GameObject go)
	{
		if (!Debug.isDebugBuild)
		{
			return;
		}

		string leagueName = StringUtil.GetLastIndexString(go.name) + "5";
		League league = ModelEncoder.ConvertToModel<League>(leagueName);
		int rankPoint = GameDB.league.Find(league).rankPointUpperLimit;
		Neptune.Http.HttpRequest request = Neptune.Http.HttpRequestFactory.Get(ApiConstants.Url(string.Format("/users/{0}/edit/{1}", LobbyResult.user.userNum, rankPoint)), null);
		RequestDelegate.request<OnClickAdminResult>(request, (RequestDelegateError err, OnClickAdminResult res) =>
		{
			if (err != null)
			{
				ArchLogger.Error(err.message);
				return;
			}
			LobbyResult.user = res.user;
			Lobby_Main.Instance.SetUserLeague();
		});
	}

	public void OnClickCharacterMyInfo(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		// Only "Close" triggers an action; any other name just plays the click sound.
		switch (StringUtil.GetLastIndexString(_gameObj.name))
		{
			case "Close":
				MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
				break;
		}
	}

	/// <summary>
	/// Response body of the admin request; only the updated user is read.
	/// </summary>
	private class OnClickAdminResult
	{
		public User user;
	}
}
