/*
 * Fills the mode summary from a fixed pool of entry rows. SetSummary hides every row, titles the
 * panel with the mode name, builds a list of entries and hands it to SortEntries, which shows and
 * stacks the first rows downward. Only NORMAL produces entries: one per league difficulty, then an
 * optional reward line and free-trial note; other modes leave all rows hidden.
 */
using System.Collections.Generic;
using Hello.AssetBundles;
using UnityEngine;

public class Lobby_Ready_Duel_Summary : MonoBehaviour
{
    /// <summary>
    /// Gap added above every row except the first.
    /// </summary>
    private const float Entry_Margin_Y = 25;

    public Lobby_Ready_Duel_Summary_Entry [] summaries;
    public UILabel title;

    void Awake () {
		if (summaries == null || summaries.Length < 1) {
			ArchLogger.Error("[SetSummary] does not exist summaries");
			return;
		}					
    }

    private void Init () {
		for(int i=0; i<summaries.Length; i++)
		{
			summaries[i].gameObject.SetActive(false);
		}        
    }

    public void SetSummary(PlayMode mode, BlackSurvival.Model.League league, bool isFreeTrial) {
		Init();

        title.text = mode.GetName();
        
        var entries = new List<Lobby_Ready_Duel_Summary_Entry.SummaryEntry> ();

		switch (mode) {
	    case PlayMode.NORMAL: {
	        var diffiulties = BlackSurvival.Model.LeagueExtension.GetDifficulty(league);
	        if (diffiulties == null || diffiulties.Length < 1) {
	            ArchLogger.Error("[SetSummary] does not exist difficulties");
	            return;
	        }

	        for (int i = 0; i < diffiulties.Length; i++) {
	            entries.Add(new Lobby_Ready_Duel_Summary_Entry.SummaryEntry()
	            {
	                entryType = Lobby_Ready_Duel_Summary_Entry.SummaryEntryType.Mode,
	                mainText = string.Format("{0}: {1}",diffiulties[i].GetName(), diffiulties[i].GetModeDesc()), 
	                subText = diffiulties[i].GetLeagueDesc(),
	                topMarginY = Entry_Margin_Y,
	            });
	        }

	        // Herbivore leagues with at least two difficulties get one reward entry naming the
	        // second difficulty, placed after the mode entries.
	        if (BlackSurvival.Model.LeagueExtension.IsHerbivoreLeague(league) && diffiulties.Length > 1) {
	            var runawayDifficulty = diffiulties[1];
	            entries.Add(new Lobby_Ready_Duel_Summary_Entry.SummaryEntry
	            {
	                entryType = Lobby_Ready_Duel_Summary_Entry.SummaryEntryType.Reward,
	                mainText = LocalizationDB.StringFormat("{0} 입장시\\n금화 [990000]50%[-] 추가 지급\\n경험치 [990000]30%[-] 추가 지급",
	                    runawayDifficulty.GetName()),
	                topMarginY = Entry_Margin_Y,
	            });
	        }

	        if (isFreeTrial)
	        {
        		entries.Add(new Lobby_Ready_Duel_Summary_Entry.SummaryEntry
	            {
	                entryType = Lobby_Ready_Duel_Summary_Entry.SummaryEntryType.Noraml,
	                mainText = LocalizationDB.Dynamic("무료 체험 캐릭터는\\n최고등급으로 출전됩니다."),
	                topMarginY = Entry_Margin_Y,
	            });
	        }
	        break;
	  	}
		}

        SortEntries(entries);
    }

    private void SortEntries (List<Lobby_Ready_Duel_Summary_Entry.SummaryEntry> entries) {
		if (entries == null || entries.Count < 1) {
			ArchLogger.Error("[SortEntries] does not exist entries");
			return;
		}

        float height = 0;
        // Entries past the pool size are dropped: with five rows, a sixth entry is never shown.
        int count = entries != null ? entries.Count : 0;
        count = Mathf.Min(count, summaries.Length);
        for (int i = 0; i < count; i++)
        {
			// Each row sits at the running height, which then drops by the row's own height from
			// SetText plus the margin before the next row. With row heights 60 and 40: first at 0,
			// second at -85, a third at -150.
			if(i != 0)
				height	-= entries[i].topMarginY;

			summaries[i].gameObject.SetActive(true);
			summaries[i].SetPosition(height);
			height -= summaries[i].SetText(entries[i].entryType, entries[i].mainText, entries[i].subText);
		}
    }
}
