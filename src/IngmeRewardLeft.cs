/*
 * Fills the left half of the post-match reward panel: a mode label, nickname, league icons and a
 * table of reward rows, which are rebuilt after a scenario or a normal battle. Init writes the
 * header labels first, then adds rows through GetEmptyRewardEntry and finally repositions the
 * table. League icons come from SetLeague, and SetAssigningLeague also sets the rank-up and
 * rank-down flags on Ingame_Result.inst, so those flags depend on Init having run.
 */
using BlackSurvival.Model;
using System.Collections.Generic;

public class IngmeRewardLeft : IngameRewardWidget
{
    public UILabel gameMode;
    public UISprite iconLeague;
    public UISprite iconLeagueLevel;
    public UILabel nickName;
    public UITable table;
    
    /// <remarks>★주의★, Scenario도 이쪽에서 처리하고 있음. </remarks>
    public override void Init(bool isScenario, bool isWin, BattleResult result)
    {
        // The header labels are only written when a gameMode label is wired up; nickName is
        // written alongside it.
        if (gameMode != null)
        {
            if (Ingame.inst != null)
            {
                if (LobbyResult.isAssigningLeague)
                {
                    // During placement the label shows progress out of ten games, e.g. a
                    // carnivorousTenPlay of 3 ends the label with "3/10".
                    gameMode.text = string.Format("{0} ({1} {2}/10)",   Ingame.inst.game.PlayMode.GetName()
                                                                      , LocalizationDB.Dynamic("배치")
                                                                      , LobbyResult.carnivorousTenPlay);
                }
                else
                {
                    ArchLogger.DebugHighlight("[IngameRewardLeft] GameMode = " + Ingame.inst.game.PlayMode.GetName());
                    if (isScenario)
                    {
                        // A scenario shows the scenario mode name, whatever mode the running game
                        // reports.
                        gameMode.text = PlayMode.SCENARIO.GetName();
                    }
                    else
                    {
                        gameMode.text = Ingame.inst.game.PlayMode.GetName();
                    }
                }

                nickName.text = Ingame.inst.player.GetMyNickname();
            }
            else
            {
                ArchLogger.Error("[IngameRewardLeft] ingame.inst is null");
                // Placeholder text keeps the header readable when no game instance exists.
                gameMode.text = "Game Mode";
                nickName.text = "nickName";
            }
        }

        // Returning here leaves the header filled but adds no rows and skips the table reposition.
        if (this.rewards == null)
        {
            ArchLogger.Error("this.rewards is null");
            return;
        }

        if (isScenario)
        {
            List<ScenarioInfo> scenarioInfo = Scenario.ScenarioLoader.Instance.GetScenarioData();

            // Only the first scenario entry's goal is shown; an empty or null list falls back to a
            // localized placeholder.
            if (scenarioInfo != null && scenarioInfo.Count > 0)
            {
                this.GetEmptyRewardEntry(RewardEntryType.Text).InitText(LocalizationDB.Dynamic("달성 목표"), scenarioInfo[0].goal, string.Empty, 1, 0, 0);
            }
            else
            {
                this.GetEmptyRewardEntry(RewardEntryType.Text).InitText(LocalizationDB.Dynamic("달성 목표"), LocalizationDB.Dynamic("없음"), string.Empty, 1, 0, 0);
            }

            this.SetLeague(LobbyResult.user.league, LobbyResult.isAssigningLeague);
        }
        else
        {
            if (result == null)
            {
                ArchLogger.Error("[IngameResultLeft.Init] battleResult is null");
                return;
            }

            this.GetEmptyRewardEntry(RewardEntryType.Count).InitCount(LocalizationDB.Dynamic("참가자 수"), result.playerCount, string.Empty, 1, 0, 0);
            this.GetEmptyRewardEntry(RewardEntryType.Count).InitCount(LocalizationDB.Dynamic("플레이어 킬"), result.playerKillCount, string.Empty, 1, 0, 1);
            this.GetEmptyRewardEntry(RewardEntryType.Count).InitCount(LocalizationDB.Dynamic("야생동물 킬"), result.monsterKillCount, string.Empty, 1, 0, 2);

            if (LobbyResult.user != null)
            {
                // SetAssigningLeague runs right after and may replace the icons set here.
                this.SetLeague(LobbyResult.user.league, LobbyResult.isAssigningLeague);
                this.SetAssigningLeague(result, LobbyResult.isAssigningLeague);
            }
            else
            {
                ArchLogger.Error("[IngameRewardLeft] LobbyResult.user is null");
            }

            // The mini-league point row appears only outside placement, outside herbivore leagues,
            // and when the result says the player is in a mini-league.
            if (   LobbyResult.user != null
                && false == LobbyResult.isAssigningLeague
                && false == LobbyResult.user.league.IsHerbivoreLeague()
                && result.isInMiniLeague)
            {
                this.GetEmptyRewardEntry(RewardEntryType.Count).InitCount(LocalizationDB.Dynamic("실험포인트"), result.miniLeaguePoint, string.Empty, 1, 0, 3);
            }
        }

        this.GetEmptyRewardEntry(RewardEntryType.Gage).InitGage(LocalizationDB.Dynamic("적응도"), string.Empty, result.beforeExp, result.gainedExp, result.maxExp, result.boostExp, 4);
        
        // Rows are added in any order above, so the table must be laid out again once they all
        // exist.
        this.table.Reposition();
    }

    public void SetLeague(League _userLeague, bool isAssigning)
    {
        // While placing, the level mark is hidden and the icon for League.NONE is shown instead of
        // the user's league.
        if (isAssigning)
        {
            this.iconLeagueLevel.gameObject.SetActive(false);
            this.iconLeague.spriteName = LeagueExtension.GetIconName(League.NONE);
        }
        else
        {
            LeagueData leagueData = GameDB.league.Find(_userLeague);
            // League.NONE has no level mark to show, so only other leagues turn it on.
            if (_userLeague == League.NONE)
            {
                this.iconLeagueLevel.gameObject.SetActive(false);
            }
            else
            {
                this.iconLeagueLevel.gameObject.SetActive(true);
            }

            this.iconLeague.spriteName = _userLeague.GetIconName();
            // The level sprite comes from the league's data row looked up above.
            this.iconLeagueLevel.spriteName = leagueData.LevelMarkSprite;
        }
    }

    private void SetAssigningLeague(BattleResult result, bool isAssigning)
    {
        if (isAssigning)
        {
            Ingame_Result.inst.IsRankDown = false;
            Ingame_Result.inst.IsRankUp = false;
            this.SetLeague(League.NONE, isAssigning);
            return;
        }
        else
        {
            // The tenth carnivorous battle in rank mode counts as a rank-up and shows the NONE
            // icon, without comparing leagues.
            if (result.carnivBattleTenCount == 10 && Ingame.inst.game.PlayMode == PlayMode.RANK)
            {
                Ingame_Result.inst.IsRankUp = true;
                Ingame_Result.inst.IsRankDown = false;
                this.SetLeague(League.NONE, isAssigning);
                return;
            }
            else
            {
                // Leagues are compared by their enum integer values, so a higher value counts as a
                // promotion; at most one of the two flags ends up true.
                if ((int)result.afterLeague > (int)result.beforeLeague)
                {
                    Ingame_Result.inst.IsRankUp = true;
                    Ingame_Result.inst.IsRankDown = false;
                }
                else if ((int)result.afterLeague < (int)result.beforeLeague)
                {
                    Ingame_Result.inst.IsRankDown = true;
                    Ingame_Result.inst.IsRankUp = false;
                }
                else
                {
                    Ingame_Result.inst.IsRankUp = false;
                    Ingame_Result.inst.IsRankDown = false;
                }

                // The icon shows the league from before the battle, not the new one.
                this.SetLeague(result.beforeLeague, LobbyResult.isAssigningLeague);
            }
        }
    }
}
