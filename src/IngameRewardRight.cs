/*
 * Fills the result screen's reward column from a battle result. Each group's title row shows the
 * total and alone carries the booster value, so its number is revealed in the boost pass. Child
 * rows show the parts that make up the total. In every group the title is claimed before the child
 * rows, because GetEmptyRewardEntry would otherwise take the title entry.
 */
using BlackSurvival.Model;
using UnityEngine;

public class IngameRewardRight : IngameRewardWidget
{
    public override void Init(bool isScenario, bool isWin, BlackSurvival.Model.BattleResult result)
    {
        if (rewards == null)
        {
            ArchLogger.Error("this.rewards is null");
            return;
        }

        if (isScenario)
        {
            GetEmptyRewardEntry(RewardEntryType.Count, 0).InitCount(LocalizationDB.Dynamic("보석"), result.gainedGem, "Common_Icon_Gem", 0.5f, 0, 0);

            GetGroupTitleEntry(RewardEntryType.Count, 1).InitCount(LocalizationDB.Dynamic("경험치"), result.gainedRankPoint, "Common_Exp", 0.7f, result.boostBonusRankPoint, 2);
            // The base part is the total minus the booster bonus; 150 with a 30 bonus gives 120.
            // Its animation order 1 is below the title's 2, so it plays first after sorting.
            GetEmptyRewardEntry(RewardEntryType.Count, 1).InitCount(LocalizationDB.Dynamic("기본"), result.gainedRankPoint - result.boostBonusRankPoint, string.Empty, 1f, 0, 1);

            GetGroupTitleEntry(RewardEntryType.Count, 2).InitCount(LocalizationDB.Dynamic("금화수당"), result.gainedGold, "Common_Reward_Gold", 0.5f, result.boostBonusGold, 4);
            GetEmptyRewardEntry(RewardEntryType.Count, 2).InitCount(LocalizationDB.Dynamic("기본"), result.gainedGold - result.boostBonusGold, string.Empty, 1f, 0, 3);
        }
        else
        {
            if (result == null)
            {
                ArchLogger.Error("[IngameResultRight.Init] battleResult is null");
                return;
            }

            // The herbivore league shows the points as experience with animation order 2; other
            // leagues label them ranking points with order 0.
            if (LobbyResult.user != null && LobbyResult.user.league.IsHerbivoreLeague())
            {
                GetEmptyRewardEntry(RewardEntryType.Count, 0).InitCount(LocalizationDB.Dynamic("경험치"), result.gainedRankPoint, "Common_Exp", 0.7f, result.boostBonusRankPoint, 2);
            }
            else
            {
                GetEmptyRewardEntry(RewardEntryType.Count, 0).InitCount(LocalizationDB.Dynamic("랭킹 포인트"), result.gainedRankPoint, "Common_League", 0.5f, result.boostBonusRankPoint, 0);
            }

            GetGroupTitleEntry(RewardEntryType.Count, 1).InitCount(LocalizationDB.Dynamic("금화 수당"), result.gainedGold, "Common_Reward_Gold", 0.5f, result.boostBonusGold, 5);
            // Base gold is what remains after the booster, league and higher-match bonuses: 200
            // total with 40, 20 and 0 gives 140.
            GetEmptyRewardEntry(RewardEntryType.Count, 1).InitCount(LocalizationDB.Dynamic("기본"), result.gainedGold - result.boostBonusGold - result.leagueBonusGold - result.normalBattleBonusGold, string.Empty, 1f, 0, 1);
            GetEmptyRewardEntry(RewardEntryType.Count, 1).InitCount(LocalizationDB.Dynamic("부스터"), result.boostBonusGold, string.Empty, 1f, 0, 2);
            GetEmptyRewardEntry(RewardEntryType.Count, 1).InitCount(LocalizationDB.Dynamic("리그 보너스"), result.leagueBonusGold, string.Empty, 1f, 0, 3);

            // The higher-match row is claimed only when that bonus is positive; otherwise its
            // entry stays cleared and hidden.
            if (result.normalBattleBonusGold > 0)
            {
                GetEmptyRewardEntry(RewardEntryType.Count, 1).InitCount(LocalizationDB.Dynamic("상위대전 보너스"), result.normalBattleBonusGold, string.Empty, 1f, 0, 4);
            }

            GetGroupTitleEntry(RewardEntryType.Count, 2).InitCount(LocalizationDB.Dynamic("베어포인트"), result.bearpoint, "Common_Icon_BearPoint", 0.7f, result.boostBonusBearpoint, 9);
            // The bear point base likewise subtracts the booster and diary bonuses from the total.
            GetEmptyRewardEntry(RewardEntryType.Count, 2).InitCount(LocalizationDB.Dynamic("기본"), result.bearpoint - result.boostBonusBearpoint - result.diaryBonusBearpoint, string.Empty, 1f, 0, 6);
            GetEmptyRewardEntry(RewardEntryType.Count, 2).InitCount(LocalizationDB.Dynamic("부스터"), result.boostBonusBearpoint, string.Empty, 1f, 0, 7);
            GetEmptyRewardEntry(RewardEntryType.Count, 2).InitCount(LocalizationDB.Dynamic("실험일지 보상"), result.diaryBonusBearpoint, string.Empty, 1f, 0, 8);
        }
    }
}
