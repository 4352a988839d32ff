using System;
using Newtonsoft.Json;

namespace BlackSurvival.Model
{
    /// <summary>
    /// The logged-in user as the server sends it: currencies, settings, boosters, the entering
    /// character and the battle items (each kept as bought, VIP and total counts).
    /// </summary>
    public class User
    {
        public long userNum;
        public string nickname;
        public League league;
        public int leaguePoint;
        public long activeCharacterNum;
        public int activatedPotentialSkillId;

        public int gold;
        public int gem;

        public bool bgm;
        public bool soundEffect;
        public bool receivePushMsg;
        public bool newPostArrived;
        public string lastword;
        public string watchword;

        public int goldBoosterRemainCount;
        public double goldBoostTimerRemainSeconds;
        public int leagueRankBoosterRemainCount;
        public double leagueRankBoostTimerRemainSeconds;
        public double reviveTimerRemainSeconds;

        /// <summary>
        /// Ads watched for a free revive: at most maxAdViewCount, and one view comes back at
        /// adRechargeDtm.
        /// </summary>
        public int maxAdViewCount;
        public int adViewCount;
        public DateTime adRechargeDtm;

        public int offensiveSupplyBox;
        public int deffensiveSupplyBox;
        public int lightSupplyBox;
        public int iceBox;
        public int inventoryExtender;
        public int vipOffensiveSupplyBox;
        public int vipDeffensiveSupplyBox;
        public int vipLightSupplyBox;
        public int vipIceBox;
        public int vipInventoryExtender;
        public int totalOffensiveSupplyBox;
        public int totalDeffensiveSupplyBox;
        public int totalLightSupplyBox;
        public int totalIceBox;
        public int totalInventoryExtender;

        /// <summary>
        /// The activated potential skill, looked up from activatedPotentialSkillId.
        /// </summary>
        [JsonIgnore]
        public SpecialtyData potential
        {
            get { return GameDB.specialty.Find((Specialty)activatedPotentialSkillId); }
        }

        public bool IsCarnivorousLeague()
        {
            return !league.IsHerbivoreLeague();
        }

        /// <summary>
        /// True when the user's league is above the given league value.
        /// </summary>
        public bool IsGreaterThanLegaue(int leagueValue)
        {
            return (int)league > leagueValue;
        }

        public int GetRemainAdViewCount()
        {
            return Math.Max(0, maxAdViewCount - adViewCount);
        }

        public bool IsAvailableAd()
        {
            return GetRemainAdViewCount() > 0;
        }

        /// <summary>
        /// Time left until one more ad view comes back, never below zero.
        /// </summary>
        public TimeSpan AdRechargeTime()
        {
            TimeSpan remain = adRechargeDtm - DateTime.Now;
            return remain > TimeSpan.Zero ? remain : TimeSpan.Zero;
        }
    }
}
