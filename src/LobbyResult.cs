/*
 * Static store of lobby state received from the server: the user, character lists, rankings, mail,
 * tasks, shop data and timers. Remaining-seconds values are turned into absolute DateTime
 * deadlines at the moment they are set. Each character's return-to-normal time is cached by
 * character class in charToNormalAtTheTimeList. UpdateCharacterRecoveringTimes has to run after
 * charList is filled and before SetEnterCharacterByNumber or setSelectCharacter, which read or
 * write that cache.
 */
using System;
using System.Collections.Generic;

using BlackSurvival.Model;

using Newtonsoft.Json;

public static class LobbyResult
{
    public static BlackSurvival.Model.User user;
    public static UserApi.UserLoginInfo userLoginInfo;
    public static LobbyApi.LobbyInitResult initData;
    public static int shardNum;
    public static bool isChatRestricted;

    public static List<BlackSurvival.Model.Character> charList;
    public static List<BlackSurvival.Model.Character> charDiaryList;
    /// <summary>
    /// Deadline at which each character class returns to normal. DateTime.MinValue means the
    /// character is already normal or not playable. The dictionary is created only in
    /// UpdateCharacterRecoveringTimes.
    /// </summary>
    static Dictionary<int, DateTime> charToNormalAtTheTimeList;

    public static List<BlackSurvival.Model.CharacterSkin> skinList;
    public static List<Ranking> leagueRankingList;
    public static List<Ranking> topRankingList;
    public static Ranking myRanking;
    public static List<Honor> lastSeasonHonorList;
    public static List<BlackSurvival.Model.Mail> mailList;
    public static List<BlackSurvival.Model.BattleHistory> battleHistoryList;
    public static BattleRecord battleRecord;                                    //전장 도전 기록
    public static List<BlackSurvival.Model.Character> battleRecordCharacters;
    public static List<BlackSurvival.Model.Notice> promotionNoticeList;
    public static List<BlackSurvival.Model.TaskSummary> taskSummaries;
    public static BlackSurvival.Model.Task selectedTask;
    public static List<int> clearedTasksForCredit;
    public static BlackSurvival.Model.Character enterChar;
    public static BlackSurvival.Model.Character selectedChar;
    public static int selectedCharIndex;

    public static List<BlackSurvival.Model.Product> responseProductList;
    public static List<BlackSurvival.Model.CharacterSkin> selectedCharSkinList;
    public static List<string> selectedReadyProductItemList;
    public static BlackSurvival.Model.CharacterRecord selectCharacterRecord;
    public static List<BlackSurvival.Model.UserPotentialSkill> userPotentialList;

    public static DateTime enterCharToNormalStatusTime;
    public static DateTime selectedCharToNormalStatusTime;

    public static int recoverProductGoldPrice;
    public static int recoverProductGemPrice;

    public static int resultCode;

    public static DateTime goldBoosterExpirationTime;
    public static DateTime leagueRankBoosterExpirationTime;
    public static DateTime freeReviveExpirationTime;

    public static bool isAssigningLeague = false;

    public static int carnivorousTenPlay = 0;
    public static int goldReward = 0;

    public static int boxReward = 0;

    public static int helpshiftNotiCount = 0;

    public static string newestAppVer = string.Empty;

    public static string serverErrorMsg = string.Empty;

    public static string loadSceneName = string.Empty;

    /// <summary>
    /// Each read returns the current ScenarioLoader.Instance.
    /// </summary>
    public static Scenario.ScenarioLoader scenarioData
    {
        get
        {
            return Scenario.ScenarioLoader.Instance;
        }
    }
    
    #region SET_METHODS

    public static void SetUser (BlackSurvival.Model.User _user)
	{
		user = _user;
        // The booster timers are derived from the new user's remaining seconds, so they are
        // recomputed whenever the user is replaced.
        SetBoosterItemExpirationTime();
	}

    public static void SetEnterCharacterFromServer(BlackSurvival.Model.Character _enterChar)
    {
        // Needs user to be set, since the active character number is stored on it.
        LobbyResult.user.activeCharacterNum = _enterChar.characterNum;

        enterChar = _enterChar;
        // The deadline is now plus the remaining seconds. For example, 90 seconds left at 12:00:00
        // gives 12:01:30.
        LobbyResult.enterCharToNormalStatusTime = DateTime.Now + TimeSpan.FromSeconds(enterChar.toNormalRemainSeconds);
    }

    public static void SetEnterCharacterByNumber (long _activeCharacterNum)
    {
        if (charList == null || charList.Count <= 0)
        {
            ArchLogger.Error("[LobbyResult.SetEnterCharacterByNumber] index error");
            return;
        }

        try
        {
            // Matches by characterNum, not by class or list position.
            enterChar = charList.Find(_char => _char.characterNum == _activeCharacterNum);
        }

        catch (Exception e)
        {
            ArchLogger.Error("[LobbyResult.SetEnterCharacterByNumber] index error = {0}", e.Message);
        }

        LobbyResult.user.activeCharacterNum = _activeCharacterNum;
        // Takes the deadline from the per-class cache rather than a server value, so the cache
        // must already be filled. A missing key gives DateTime.MinValue, which
        // GetEnterCharacterStatus reads as NORMAL.
        LobbyResult.enterCharToNormalStatusTime = GetToNormalAtTheTime (enterChar.characterClass);
    }

    public static CharacterStatus GetEnterCharacterStatus ()
    {
        if (LobbyResult.enterChar == null)
        {
            ArchLogger.Error ("[LobbyResult.GetEnterCharacterStatus] enterChar is null");
            return CharacterStatus.NONE;
        }

        // More than one second left counts as DEAD. A deadline 0.5 seconds away, or MinValue,
        // gives NORMAL.
        if ((enterCharToNormalStatusTime - DateTime.Now).TotalSeconds > 1)
            return CharacterStatus.DEAD;
        else
            return CharacterStatus.NORMAL;
    }

    /// <summary>
    /// _selectedIndex must be a valid index into charList, because the list indexer throws
    /// otherwise.
    /// </summary>
    public static void SetSelctedCharacter(int _selectedIndex)
    {
        if (charList == null || charList.Count <= 0)
        {
            ArchLogger.Error("[LobbyResult.SetSelctedCharAndIndex] index error");
            return;
        }

        selectedCharIndex = _selectedIndex;
        selectedChar = charList[_selectedIndex];

    }
    
    public static void SetSelctedCharByCharClass(int characterClass) {
        if (charList == null || charList.Count <= 0)
        {
            ArchLogger.Error("[LobbyResult.SetSelctedCharByCharClass] class error");
            return;
        }

        // Both lookups match by class. When no class matches, selectedChar becomes null and
        // selectedCharIndex becomes -1.
        selectedChar = charList.Find(data => data.characterClass == characterClass);
        LobbyResult.selectedCharIndex = charList.FindIndex (_char => _char.characterClass == characterClass);
    }

    public static void SetSelctedCharacter(BlackSurvival.Model.Character _selectedchar)
    {
        if (_selectedchar == null)
        {
            ArchLogger.Error("[LobbyResult.SetSelctedCharacter] _selectedchar is null");
            return;
        }

        // Replaces the charList entry of the same class and refreshes that class's cached
        // deadline.
        setSelectCharacter(_selectedchar);
    }

    


    static void setSelectCharacter(Character _selectedchar)
    {
        // A charList entry must share the given character's class. An index of -1 would make the
        // assignment below throw.
        int index = charList.FindIndex(_char => _char.characterClass == _selectedchar.characterClass);

        selectedCharIndex = index;
        selectedChar = _selectedchar;
        charList[index] = _selectedchar;

        // Same rule as UpdateCharacterRecoveringTimes: only a playable character with positive
        // remaining seconds gets a future deadline, and every other character gets MinValue. The
        // indexer adds or overwrites the key, unlike Add, which throws on an existing key.
        if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsPlayableChar(_selectedchar))
        {
            if (_selectedchar.toNormalRemainSeconds > 0)
                charToNormalAtTheTimeList[_selectedchar.characterClass] = DateTime.Now + TimeSpan.FromSeconds(_selectedchar.toNormalRemainSeconds);
            else
                charToNormalAtTheTimeList[_selectedchar.characterClass] = DateTime.MinValue;
        }
        else
            charToNormalAtTheTimeList[_selectedchar.characterClass] = DateTime.MinValue;
    }

    public static void SetBoosterItemExpirationTime()
    {
        // Each timer is now plus the user's remaining seconds, so user must be non-null.
        goldBoosterExpirationTime = DateTime.Now + TimeSpan.FromSeconds(user.goldBoostTimerRemainSeconds);
        leagueRankBoosterExpirationTime = DateTime.Now + TimeSpan.FromSeconds(user.leagueRankBoostTimerRemainSeconds);
        freeReviveExpirationTime = DateTime.Now + TimeSpan.FromSeconds(user.reviveTimerRemainSeconds);
    }

    public static DateTime GetToNormalAtTheTime(int characterClass)
    {
        // A cache that is empty or was never built returns MinValue after logging, which callers
        // read as already normal.
        if(charToNormalAtTheTimeList == null || charToNormalAtTheTimeList.Count <=0)
        {
            ArchLogger.Error("[LobbyResult.GetToNormalAtTheTime] charToNormalAtTheTimeList is null");
            return DateTime.MinValue;
        }

        if (charToNormalAtTheTimeList.ContainsKey(characterClass))
            return charToNormalAtTheTimeList[characterClass];

        else
        {
            ArchLogger.Error("[LobbyResult.GetToNormalAtTheTime] There is no key {0}", characterClass);
            return DateTime.MinValue;
        }
    }

    public static void UpdateCharacterRecoveringTimes()
    {
        if(charList==null || charList.Count <= 0)
        {
            ArchLogger.Error("[LobbyResult.SetCharRecoverAtTheTimeList] charList is null");
            return;
        }

        if (charToNormalAtTheTimeList == null)
            charToNormalAtTheTimeList = new Dictionary<int, DateTime>();

        // The cache is rebuilt with Add, so two characters of the same class in charList would
        // throw ArgumentException.
        charToNormalAtTheTimeList.Clear();
        for (int i=0; i< charList.Count; i++)
        {
            Character selectChar = charList[i];
            if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsPlayableChar(charList[i]))
            {
                if(selectChar.toNormalRemainSeconds > 0)
                    charToNormalAtTheTimeList.Add(selectChar.characterClass, DateTime.Now + TimeSpan.FromSeconds(selectChar.toNormalRemainSeconds));
                else
                    charToNormalAtTheTimeList.Add(selectChar.characterClass, DateTime.MinValue);
            }
            else
                charToNormalAtTheTimeList.Add(selectChar.characterClass, DateTime.MinValue);
        }
    }

    public static void SortMailList ()
	{
        if (LobbyResult.mailList == null || LobbyResult.mailList.Count == 0)
			return;
		
		// Sorts by status ascending, and within the same status puts the newest createDtm first.
		// Both dates are turned into seconds since 1970-01-01 only so they can be compared.
		LobbyResult.mailList.Sort ((x, y) => 
		{
			if (x.status == y.status)
			{
				double xSeconds = (x.createDtm - new DateTime (1970, 1, 1)).TotalSeconds;
				double ySeconds = (y.createDtm - new DateTime (1970, 1, 1)).TotalSeconds;
				
				return ySeconds.CompareTo (xSeconds);
			}
			else 
				return x.status.CompareTo (y.status);
		});
	}	

	public static void SetCharacterRecordRead (int charNum)
	{
        if (LobbyResult.charList == null || LobbyResult.charList.Count <= 0)
			return;

        // Matches by characterNum. A matching character must exist, because readCheck is set on
        // the result directly.
        Character target = LobbyResult.charList.Find (data => data.characterNum == charNum);
		target.readCheck = true;
	}

	#endregion
}
