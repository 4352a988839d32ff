/*
 * Drives the league fame panel by turning honor entries into two-per-row display rows and feeding
 * them to a wrap content that reuses five row objects while scrolling. InitConnectObject must run
 * first, because it binds every child widget the other methods use. RefeshTotalUIDataInThisPanel
 * then builds the list for the chosen type, fills the first rows directly, allows scrolling only
 * for longer lists and springs the view back to the top. Later rows are filled by
 * SetFameContentsData whenever the wrap content asks for an item.
 */
using UnityEngine;
using ShiningSoulClient;
using System.Collections.Generic;

public class Lobby_Tab_League_Fame : MonoBehaviour
{
	private static Lobby_Tab_League_Fame instance = null;
	public static Lobby_Tab_League_Fame Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	const int FAME_OBJ_COUNT = 5;						// 할당된 리소스 개수.
	/// <summary>
	/// Used as the wrap content's itemSize, the distance between neighbouring row objects.
	/// </summary>
	const int FAME_CONTENTS_GAP_SIZE = 110;
	UIWrapContent 			wrapLeagueFame;
	UIScrollView 			scrollViewLeagueFame;
	/// <summary>
	/// Index of the last row in fameRankingList, used for the wrap content's lower bound.
	/// </summary>
	int rankingMaxIndex;
	/// <summary>
	/// The five reusable row objects, filled in this order with rows 0 to 4 by InitFameBaseData.
	/// </summary>
	GameObject[]			arrWarpFAME;

	UILabel buttonLabel;
	GameObject listObj;
	UIPanel listPanel;
	UIPlayTween listBtnTween;

	/// <summary>
	/// Binds child widgets by fixed hierarchy paths, and the refresh and button methods rely on
	/// these fields, so this must be called first.
	/// </summary>
	public void InitConnectObject(){

		//LEAGUE_FAME	
		scrollViewLeagueFame = transform.FindChild("Scroll_League_Fame_UserList").GetComponent<UIScrollView>();
		wrapLeagueFame = scrollViewLeagueFame.transform.FindChild("Grid_League_Fame").GetComponent<UIWrapContent>();
		
		// Keeps the wrap content from deactivating rows that scroll outside the panel, which
		// leaves row activation to InitFameBaseData.
		wrapLeagueFame.cullContent = false;
		
		arrWarpFAME = new GameObject[FAME_OBJ_COUNT];
		arrWarpFAME[0] = wrapLeagueFame.transform.FindChild("Content_League_Fame_UserList_1").gameObject;
		arrWarpFAME[1] = wrapLeagueFame.transform.FindChild("Content_League_Fame_UserList_2").gameObject;
		arrWarpFAME[2] = wrapLeagueFame.transform.FindChild("Content_League_Fame_UserList_3").gameObject;
		arrWarpFAME[3] = wrapLeagueFame.transform.FindChild("Content_League_Fame_UserList_4").gameObject;
		arrWarpFAME[4] = wrapLeagueFame.transform.FindChild("Content_League_Fame_UserList_5").gameObject;

		buttonLabel = GameUtil.Bind<UILabel>(this.gameObject.transform, "ListButton/Label");
		listObj = gameObject.transform.FindChild ("ListButton").gameObject;
		listPanel = listObj.transform.FindChild ("FameListButtons").GetComponent<UIPanel>();
		listBtnTween = listObj.GetComponent<UIPlayTween> ();
	}

	/// <summary>
	/// The list is rebuilt before scrolling is switched by its row count, and the view is reset
	/// last so it starts at the first row.
	/// </summary>
	public void RefeshTotalUIDataInThisPanel(LeagueFameType leagueFameType)
	{		
		MakeLeagueFameList(leagueFameType);
		CheckAbleScollFunctionByLeagueFameCount();
		RefeshScrollView_Focus();
	}

	private void RefeshScrollView_Focus ()
	{
		// Comparing to false uses Unity's object-to-bool conversion, so a SpringPanel is added
		// only when none exists.
		if( scrollViewLeagueFame.GetComponent<SpringPanel>() == false )
		{
			scrollViewLeagueFame.gameObject.AddComponent<SpringPanel>();
		}
		scrollViewLeagueFame.GetComponent<SpringPanel>().target =  new Vector2(0.0f,0.0f);
		
		// Switching the spring off and on leaves it enabled, so it moves the panel toward the
		// target even if it had already finished and turned itself off.
		scrollViewLeagueFame.GetComponent<SpringPanel>().enabled = false;
		scrollViewLeagueFame.GetComponent<SpringPanel>().enabled = true;
	}

	List<FameRanking> GetRankingListByType(LeagueFameType leagueFameType)
	{
		switch (leagueFameType)
		{
			case LeagueFameType.Season:		// 시즌랭킹
				// Entries are shown two per row, so an odd count is treated as bad data and null
				// is returned; the caller then keeps its previous list.
				if (LobbyResult.lastSeasonHonorList.Count % 2 != 0) {
					PopUpControl.inst.Warning (LocalizationDB.Dynamic("데이터가 올바르지 않습니다."));
					return null;
				}
				// Sorts in place by descending rank point; for x 50 and y 40 the comparer returns
				// -10, so x comes first.
				LobbyResult.lastSeasonHonorList.Sort (delegate(Honor x, Honor y) {
					//내림차순 정렬.
					return Mathf.RoundToInt(y.rankPoint - x.rankPoint);
				});
				LobbyResult.lastSeasonHonorList = SetRank (LobbyResult.lastSeasonHonorList);		
				return GetFameList (LobbyResult.lastSeasonHonorList);
			
			case LeagueFameType.Beta:		// 연맹 명예의 전당.
				List<Honor> list = new List<Honor>();
				Honor h1;
				Honor h2;
				string[] nickAndRank1;
				string[] nickAndRank2;
				// Reads 100 built-in entries from localized text keys 1 to 100, two per pass, each
				// stored as nickname and point joined by an underscore; they are ranked in key
				// order without sorting.
				for(byte i = 1; i < 101; i+=2)
				{	
					// 닉네임-순위점수
					nickAndRank1 = LocalizationControl.GetTextData (eTextPath_01.Hall_Of_Fame, eTextPath_02.Nick_Point, i.ToString ()).Split ('_');
					nickAndRank2 = LocalizationControl.GetTextData (eTextPath_01.Hall_Of_Fame, eTextPath_02.Nick_Point, (i+1).ToString ()).Split ('_');
					
					h1 = new Honor ();
					h1.nickname = nickAndRank1 [0];
					h1.rankPoint = System.Convert.ToInt32 (nickAndRank1 [1]);
					h2 = new Honor ();
					h2.nickname = nickAndRank2 [0];
					h2.rankPoint = System.Convert.ToInt32 (nickAndRank2 [1]);
					list.Add (h1);
					list.Add (h2);
				}
				list = SetRank (list);
				return GetFameList(list);
		}
		return null;
	}

	/// <summary>
	/// Assigns competition ranks in list order, writing into each Honor in place: an entry with the
	/// same point as the one before shares its rank, and the next differing point takes its
	/// position, so points 50, 50, 40 give ranks 1, 1, 3.
	/// </summary>
	List<Honor> SetRank (List<Honor> list) {
		
		int curPoint = 0;
		int curRank = 0;
		for (int i = 0; i < list.Count; i++) {
			int rank = i + 1;
			if (i != 0 && curPoint == list [i].rankPoint)
				rank = curRank;
			list [i].rank = rank;
			curPoint = list [i].rankPoint;
			curRank = rank;
		}
		return list;
	}

	/// <summary>
	/// Pairs consecutive entries into rows, left then right: five honors give three rows, the last
	/// with empty right-side fields, which SetLeagueFameInfo uses to hide the right half.
	/// </summary>
	List<FameRanking> GetFameList(List<Honor> honors) {
		List<FameRanking> list = new List<FameRanking>();
		for (int i = 0; i < honors.Count; i += 2) {
			if (i + 1 >= honors.Count)
				list.Add(new FameRanking(honors[i].rank.ToString(), string.Empty, honors[i].nickname, string.Empty, honors[i].rankPoint.ToString(), string.Empty));
			else
				list.Add(new FameRanking(honors[i].rank.ToString(), honors[i + 1].rank.ToString(), honors[i].nickname, honors[i + 1].nickname, honors[i].rankPoint.ToString(), honors[i + 1].rankPoint.ToString()));
		}

		return list;
	}

	/// <summary>
	/// Current rows, left unchanged when a rebuild gets null, so the panel keeps the previous list.
	/// </summary>
	List<FameRanking> fameRankingList;
	private void MakeLeagueFameList(LeagueFameType leagueFameType)
	{	
		if( fameRankingList == null) { fameRankingList = new List<FameRanking>(); }
		
		List<FameRanking> rankingList = GetRankingListByType (leagueFameType);
		if (rankingList == null) {
			PopUpControl.inst.Warning (LocalizationDB.Dynamic("데이터가 올바르지 않습니다."));
			return;
		}
		fameRankingList = rankingList;

		// With no rows the wrap content keeps its earlier bounds and callback, and
		// InitFameBaseData hides every row object.
		if(fameRankingList.Count > 0)
		{	
			rankingMaxIndex = fameRankingList.Count - 1;
			wrapLeagueFame.itemSize = FAME_CONTENTS_GAP_SIZE;
			// Rows run downward with negative wrap indices, from 0 for the first row to
			// -rankingMaxIndex for the last.
			wrapLeagueFame.minIndex = -rankingMaxIndex;
			wrapLeagueFame.maxIndex = 0;
			wrapLeagueFame.onInitializeItem = SetFameContentsData;
		}

		InitFameBaseData();
	}
	
	void SetFameContentsData(GameObject go, int wrapIndex, int realIndex)
	{
		int rankIndex = 0;

		if(realIndex > 0)
		{
			// realIndex counts downward from 0 because minIndex is -(Count-1) and maxIndex is 0. A
			// positive index wraps back into range: with Count 5, realIndex 7 gives wrapCount 2 and
			// rankIndex 10-7=3, and realIndex 5 gives 10-5=5, which equals Count and becomes 0.
			int wrapCount = 1 + realIndex / fameRankingList.Count;
			rankIndex = wrapCount * fameRankingList.Count - realIndex;
			rankIndex = rankIndex != fameRankingList.Count ? rankIndex : 0;
		}
		else
		{
			try
			{
				// A negative realIndex maps to its magnitude modulo the row count, so with 5 rows
				// -7 gives 2; with no rows the division throws and the item keeps its old content.
				rankIndex = (-realIndex) % fameRankingList.Count ; // Rank Index는 0부터 총 칸 수까지.	
			}
			catch (System.DivideByZeroException e)
			{
				Debug.Log("[Top100] DivideByZeroException:::"+e);
				return;
			}
		}
		SetLeagueFameInfo(go, rankIndex);
	}
	
	/// <summary>
	/// Because the wrap content reuses row objects, the right half is shown again before it may be
	/// hidden, so an object does not keep the visibility of the row it showed before.
	/// </summary>
	void SetLeagueFameInfo(GameObject go, int rankIndex)
	{
		// Left Area. Left시트에는 총 개수가 홀수. 짝수일 경우에는 두개 다 사용.
		go.transform.FindChild("Label_League_Fame_Ranking_1").GetComponent<UILabel>().text =   fameRankingList[rankIndex].rank1;
		go.transform.FindChild("Label_League_Fame_NickName_1").GetComponent<UILabel>().text =  fameRankingList[rankIndex].nickName1;
		go.transform.FindChild("Label_League_Fame_Rank_Point_1").GetComponent<UILabel>().text =   fameRankingList[rankIndex].rankPoint1;
		if( fameRankingList[rankIndex].rank1.Length > 2 ) // 왼쪽정렬 3자리수 표기.
		{
			go.transform.FindChild("Label_League_Fame_Ranking_1").GetComponent<UILabel>().fontSize = 30;
			go.transform.FindChild("Label_League_Fame_Ranking_1").GetComponent<UILabel>().spacingX = -4;
		}
		else
		{
			// Restores the default size and spacing, since a reused object may still carry the
			// smaller settings from a three-character rank.
			go.transform.FindChild("Label_League_Fame_Ranking_1").GetComponent<UILabel>().fontSize = 36;
			go.transform.FindChild("Label_League_Fame_Ranking_1").GetComponent<UILabel>().spacingX = 0;
		}

		// Only the background is checked here; the five right-side objects are shown together and
		// hidden together below.
		if( go.transform.FindChild("Bg_Laague_Fame_2").gameObject.activeSelf == false )
		{
			go.transform.FindChild("Bg_Laague_Fame_2").gameObject.SetActive(true);
			go.transform.FindChild("Bg_Laague_Fame_Ranking_2").gameObject.SetActive(true);
			go.transform.FindChild("Label_League_Fame_Ranking_2").gameObject.SetActive(true);
			go.transform.FindChild("Label_League_Fame_NickName_2").gameObject.SetActive(true);
			go.transform.FindChild("Label_League_Fame_Rank_Point_2").gameObject.SetActive(true);
		}
		
		//Right Area.		
		go.transform.FindChild("Label_League_Fame_Ranking_2").GetComponent<UILabel>().text =   fameRankingList[rankIndex].rank2;
		go.transform.FindChild("Label_League_Fame_NickName_2").GetComponent<UILabel>().text =  fameRankingList[rankIndex].nickName2;
		go.transform.FindChild("Label_League_Fame_Rank_Point_2").GetComponent<UILabel>().text =   fameRankingList[rankIndex].rankPoint2;
		
		if( string.IsNullOrEmpty(fameRankingList[rankIndex].nickName2) )
		{
			go.transform.FindChild("Bg_Laague_Fame_2").gameObject.SetActive(false);
			go.transform.FindChild("Bg_Laague_Fame_Ranking_2").gameObject.SetActive(false);
			go.transform.FindChild("Label_League_Fame_Ranking_2").gameObject.SetActive(false);
			go.transform.FindChild("Label_League_Fame_NickName_2").gameObject.SetActive(false);
			go.transform.FindChild("Label_League_Fame_Rank_Point_2").gameObject.SetActive(false);
		}
		if( fameRankingList[rankIndex].rank2.Length > 2 ) // 왼쪽정렬 3자리수 표기.
		{
			go.transform.FindChild("Label_League_Fame_Ranking_2").GetComponent<UILabel>().fontSize = 30;
			go.transform.FindChild("Label_League_Fame_Ranking_2").GetComponent<UILabel>().spacingX = -4;
		}
		else
		{
			go.transform.FindChild("Label_League_Fame_Ranking_2").GetComponent<UILabel>().fontSize = 36;
			go.transform.FindChild("Label_League_Fame_Ranking_2").GetComponent<UILabel>().spacingX = 0;
		}
	}
	
	/// <summary>
	/// Fills the first rows directly with indices 0 to 4, showing row objects only for rows that
	/// exist; with 3 rows, objects 3 and 4 are hidden.
	/// </summary>
	void InitFameBaseData()
	{
		// 인덱스 단위로 처리.
		if(fameRankingList.Count > 0)
		{
			for(byte i = 0; i < FAME_OBJ_COUNT; i++)
			{
				if(i < fameRankingList.Count)
				{
					arrWarpFAME[i].SetActive(true);
					SetLeagueFameInfo(arrWarpFAME[i], i);
				}
				else
					arrWarpFAME[i].SetActive(false);	
			}			
		}
		else
		{
			for(byte i = 0; i < arrWarpFAME.Length; i++)
				arrWarpFAME[i].SetActive(false);
		}
	}

	void CheckAbleScollFunctionByLeagueFameCount()
	{
		if (fameRankingList == null) {
			PopUpControl.inst.Warning (LocalizationDB.Dynamic("데이터가 올바르지 않습니다."));
			return;
		}
		if( fameRankingList.Count >= 4 ) // 4줄 이상 존재할 때 스크롤 허용.
			scrollViewLeagueFame.enabled = true;
		else
			scrollViewLeagueFame.enabled = false;
	}

	public void OnClickLeagueFame(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		
		// The suffix StringUtil.GetLastIndexString returns from the button's name picks the
		// action; a null suffix or one missing from buttonListDic does nothing.
		string lastIndexString = StringUtil.GetLastIndexString(_gameObj.name);
		if( lastIndexString != null )
		{
			// The lookup table is static and built on the first click, so all instances share it;
			// only Close is mapped, to index 0.
			if( buttonListDic == null )
			{
				buttonListDic = new Dictionary<string, int>(1)
				{
					{"Close" , 0},	
				};
			}
			
			int buttonIndex;
			if( buttonListDic.TryGetValue(lastIndexString, out buttonIndex) )
			{
				switch( buttonIndex )
				{
					case 0:
						LayerControl.Instance.CloseLastPanel();
						break;
					default:
						break;
				}
			}
		}
	}

	static Dictionary<string, int> buttonListDic;

	public void UpdateListButtonLabel(UILabel label){
		buttonLabel.text = label.text;
	}

	public void DefaultButtonLabel(){
		buttonLabel.text = LocalizationDB.Dynamic("시즌2.5");
	}

	/// <summary>
	/// Plays the list button tween in reverse to fold the list, but only while listActiveSelf
	/// reports the list fully shown.
	/// </summary>
	public void PlayReserveList(){
		if (listActiveSelf ()) {
			listBtnTween.Play(false);
		}
	}

	public bool listActiveSelf(){
		// An exact alpha of 1 means the list is fully shown, and only then is the tween played in
		// reverse to close it. While the FAME part is hidden the tween cannot run, so the list
		// counts as folded.
		return gameObject.activeInHierarchy && listPanel.alpha==1;
	}



} //public class Lobby_Tab_League_Fame : MonoBehaviour{} 
