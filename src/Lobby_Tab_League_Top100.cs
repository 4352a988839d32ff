/*
 * Fills the top-ranking panel: a scrolling list of ranked players whose six row objects are
 * recycled by an NGUI UIWrapContent. InitConnectObject caches the scroll view, the grid and the
 * rows, and must run before RefeshTotalUIDataInThisPanel. A refresh sets the wrap bounds from
 * LobbyResult.topRankingList, fills the first rows directly, enables scrolling by entry count and
 * springs the view back to the top. While scrolling, the wrap content calls SetTop100ContentsData,
 * which maps its index to a list entry and restyles the row through SetLeagueTop100Info.
 */
using UnityEngine;


public class Lobby_Tab_League_Top100 : MonoBehaviour
{
	static Lobby_Tab_League_Top100 instance;

	UIWrapContent wrapLeagueTop100;
	UIScrollView scrollViewLeagueTop100;
	int rankingMaxIndex;

	/// <summary>
	/// Six rows named Content_League_Top100_UserList_1 to _6, recycled by the wrap content.
	/// </summary>
	GameObject[] arrWarpTop100obj;

	const byte TOP100_OBJ_COUNT = 6;
	/// <summary>
	/// Vertical distance between rows, handed to the wrap content as itemSize.
	/// </summary>
	const int TOP100_CONTENTS_GAP_SIZE = 98;
	
	Color colorHighRankerText = new Color(233 / 255f, 229  / 255f, 201 / 255f);
	Color colorLowRankerText = new Color(36 / 255f, 26 / 255f, 18 / 255f);
	
	/// <summary>
	/// The rank child sits at x 55 when it shows a top-three sprite and at x 52 when it shows a
	/// number.
	/// </summary>
	Vector2 posHighRanker = new Vector2(55, -1);
	Vector2 posLowRanker = new Vector2(52, -1);

	public static Lobby_Tab_League_Top100 Instance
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

	public void InitConnectObject()
	{
		scrollViewLeagueTop100 = gameObject.transform.FindChild("Scroll_League_Top100_UserList").GetComponent<UIScrollView>();
		wrapLeagueTop100 = scrollViewLeagueTop100.transform.FindChild("Grid_League_Top100").GetComponent<UIWrapContent>();
		// With culling off, visibility is left to the SetActive calls in InitTop100BaseData.
		wrapLeagueTop100.cullContent = false;
		
		arrWarpTop100obj = new GameObject[TOP100_OBJ_COUNT];
		
		arrWarpTop100obj[0] = wrapLeagueTop100.transform.FindChild("Content_League_Top100_UserList_1").gameObject;
		arrWarpTop100obj[1] = wrapLeagueTop100.transform.FindChild("Content_League_Top100_UserList_2").gameObject;
		arrWarpTop100obj[2] = wrapLeagueTop100.transform.FindChild("Content_League_Top100_UserList_3").gameObject;
		arrWarpTop100obj[3] = wrapLeagueTop100.transform.FindChild("Content_League_Top100_UserList_4").gameObject;
		arrWarpTop100obj[4] = wrapLeagueTop100.transform.FindChild("Content_League_Top100_UserList_5").gameObject;
		arrWarpTop100obj[5] = wrapLeagueTop100.transform.FindChild("Content_League_Top100_UserList_6").gameObject;
	}

	/// <summary>
	/// The list is filled before the scroll checks and the reset, so they act on the current
	/// entries.
	/// </summary>
	public void RefeshTotalUIDataInThisPanel()
	{
		ShowMyRank();
		MakeLeagueTop100List();
		CheckAbleScollFunctionByLeagueTop100Count();
		//콘텐츠 새로고침 완료후에 스크롤 Focus 갱신
		RefeshScrollView_Focus();
	}

	private void RefeshScrollView_Focus()
	{
		//스크롤을 리셋합니다.
		if (!scrollViewLeagueTop100.GetComponent<SpringPanel>())
		{
			scrollViewLeagueTop100.gameObject.AddComponent<SpringPanel>();
		}


		scrollViewLeagueTop100.GetComponent<SpringPanel>().target = new Vector2(0, 0);
		scrollViewLeagueTop100.GetComponent<SpringPanel>().enabled = false;
		scrollViewLeagueTop100.GetComponent<SpringPanel>().enabled = true;
		
	}

	private void ShowMyRank()
	{
	}

	private void MakeLeagueTop100List()
	{
		// With an empty list the wrap keeps its previous settings and the rows are hidden instead.
		if (LobbyResult.topRankingList.Count > 0)
		{
			rankingMaxIndex = LobbyResult.topRankingList.Count - 1;
			wrapLeagueTop100.itemSize = TOP100_CONTENTS_GAP_SIZE;
			// Rows run downward as negative indices: 50 entries give the range -49 to 0.
			wrapLeagueTop100.minIndex = -rankingMaxIndex;
			wrapLeagueTop100.maxIndex = 0;
			wrapLeagueTop100.onInitializeItem = SetTop100ContentsData;
		}
		
		
		InitTop100BaseData();
	}

	/// <summary>
	/// Maps realIndex to a list position. When realIndex is zero or negative, the result is
	/// -realIndex mod Count, so -4 with 10 entries gives 4. When it is positive, the code counts
	/// back from the end: 4 gives 10 - 4 = 6, and a result equal to Count is folded to 0.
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
            // is left as it was.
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


	//rankIndex = WrapContent componet의 index 값
	private void SetLeagueTop100Info(GameObject go, int rankIndex)
	{
		// rankIndex must lie within topRankingList. For ranks 1 to 3, the ranking child shows a
		// per-rank sprite sized by MakePixelPerfect instead of its number label.
		if (LobbyResult.topRankingList[rankIndex].rank < 4)
		{
			
			go.GetComponent<UISprite>().spriteName = string.Format("Lobby_League_Bar_{0}", LobbyResult.topRankingList[rankIndex].rank);
			go.transform.FindChild("Label_League_Top100_Ranking").localPosition = posHighRanker;
			go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UILabel>().enabled = false;
			go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UISprite>().enabled = true;
			go.transform.FindChild("Label_League_Top100_NickName").GetComponent<UILabel>().color = colorHighRankerText;
			go.transform.FindChild("Label_League_Top100_Rank_Point").GetComponent<UILabel>().color = colorHighRankerText;
			go.transform.FindChild("Label_League_Top100_WinCnt").GetComponent<UILabel>().color = colorHighRankerText;
			go.transform.FindChild("Bg_Laague_Top100_Ranking").GetComponent<UISprite>().spriteName = string.Format("Lobby_League_Mark_{0}", LobbyResult.topRankingList[rankIndex].rank);
			go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UISprite>().spriteName = string.Format("Lobby_League_Rank_{0}", LobbyResult.topRankingList[rankIndex].rank);
			go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UISprite>().MakePixelPerfect();
		}
		else
		{
			go.GetComponent<UISprite>().spriteName = "Lobby_League_Bar_0";
            go.transform.FindChild("Label_League_Top100_Ranking").localPosition = posLowRanker;
			go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UILabel>().enabled = true;
			go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UISprite>().enabled = false;
			go.transform.FindChild("Label_League_Top100_NickName").GetComponent<UILabel>().color = colorLowRankerText;
			go.transform.FindChild("Label_League_Top100_Rank_Point").GetComponent<UILabel>().color = colorLowRankerText;
			go.transform.FindChild("Label_League_Top100_WinCnt").GetComponent<UILabel>().color = colorLowRankerText;
			go.transform.FindChild("Bg_Laague_Top100_Ranking").GetComponent<UISprite>().spriteName = "Lobby_League_Mark_0";
			go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UILabel>().text = LobbyResult.topRankingList[rankIndex].rank.ToString();
			// Ranks of 100 and above shrink to font size 30 with spacing -4; lower ranks use 36
			// and 0. Both branches set these values because each row is reused for other ranks.
			if (LobbyResult.topRankingList[rankIndex].rank > 99 )
			{
				go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UILabel>().fontSize = 30;
				go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UILabel>().spacingX = -4;
			}
			else
			{
				go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UILabel>().fontSize = 36;
				go.transform.FindChild("Label_League_Top100_Ranking").GetComponent<UILabel>().spacingX = 0;
			}
		}
		// The win count is cleared and the nickname and points are set for every rank, whichever
		// branch ran.
		go.transform.FindChild("Label_League_Top100_WinCnt").GetComponent<UILabel>().text = string.Empty;
		go.transform.FindChild("Label_League_Top100_NickName").GetComponent<UILabel>().text = LobbyResult.topRankingList[rankIndex].nickname;
		go.transform.FindChild("Label_League_Top100_Rank_Point").GetComponent<UILabel>().text = LobbyResult.topRankingList[rankIndex].rankPoint.ToString();
	}

	/// <summary>
	/// Shows one row per entry, up to six, filled with entries 0 onward. With 2 entries, rows 0 and
	/// 1 are shown and rows 2 to 5 are hidden; with none, all are hidden.
	/// </summary>
	private void InitTop100BaseData()
	{
		if (LobbyResult.topRankingList.Count > 0)
		{
			for (byte i = 0; i < TOP100_OBJ_COUNT; ++i)
			{
				if (i < LobbyResult.topRankingList.Count)
				{
					arrWarpTop100obj[i].SetActive(true);
					SetLeagueTop100Info(arrWarpTop100obj[i], i);
				}
				else
				{
					arrWarpTop100obj[i].SetActive(false);
				}
			}
		}
		else
		{
			for (byte i = 0; i < TOP100_OBJ_COUNT; ++i)
			{
				arrWarpTop100obj[i].SetActive(false);
			}
		}
	}

	void CheckAbleScollFunctionByLeagueTop100Count()
	{
		// Scrolling is enabled from five entries up (TOP100_OBJ_COUNT - 1); with four or fewer
		// entries the list stays fixed.
		if (LobbyResult.topRankingList.Count >= TOP100_OBJ_COUNT - 1)
		{
			scrollViewLeagueTop100.enabled = true;
		}
		else
		{
			scrollViewLeagueTop100.enabled = false;
		}
	}
	
	public void OnClickLeagueTop100(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		// Only "Close" triggers an action, closing the last open panel; other names just play the
		// click sound.
		switch (_gameObj.name.GetLastIndexString())
		{
			case "Close":
				MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
				break;
		}
	}
}
