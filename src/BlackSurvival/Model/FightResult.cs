/*
 * Carries the outcome of one fight, read from JSON with short keys, plus a familiarity breakdown
 * for each weapon type. The default constructor creates the specialty list and sets the wound type
 * to NONE. The detailed constructor calls the default one first, then fills in the combatant,
 * health, damage and result type. When the result is DEAD it also attaches a damage death reason
 * naming the current lobby user. GetName looks up the display name of animal combatants in the
 * monster table.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BlackSurvival.Model
{
    public class FightResult
    {
        [JsonProperty("unn")]
        public readonly string userName;
        
        [JsonProperty("moc")]
        public readonly int monsterClass;

        /// <summary>
        /// Defaults to NOT_ATTACKED when neither the constructor nor the JSON sets it.
        /// </summary>
        [JsonProperty("frt")]
        public readonly FightResultType fightResultType = FightResultType.NOT_ATTACKED;

        [JsonProperty("esp")]
        public readonly List<SkillEffectResult> effectedSpecialties;
        
        [JsonProperty("drr")]
		public readonly DeadReasonResult deadReasonResult;

        [JsonProperty("dma")]
        public readonly int damagedAmount;

        [JsonProperty("oga")]
        public readonly int originalAttackDamage;

        [JsonProperty("ogd")]
        public readonly int originalDefenceDamage;

        [JsonProperty("fak")]
        public readonly bool firstAttack;

        [JsonProperty("wde")]
		public readonly bool weaponDestroyed;

        [JsonProperty("wus")]
        public readonly bool weaponUnsharpened;

        [JsonProperty("cad")]
        public readonly bool criticalAttacked;

        [JsonProperty("wdt")]
        public readonly WoundType? woundedType;

        [JsonProperty("hst")]
        public readonly HealthStatus healthStatus;

        [JsonProperty("fri")]
        public List<FamiliarityResult> familiarityInfos;

        [JsonProperty("wab")]
        public bool weaponAlmostBroken;

        [JsonProperty("exw")]
        public bool exaustWeapon;

        [JsonProperty("frp")]
		public FightPotentialType fightResultPotentialType;


        public enum FightPotentialType
        {
            NONE,
            COUNTER,
            AMBUSH,
        }

        public FightResult()
        {
            effectedSpecialties = new List<SkillEffectResult>();
            woundedType = WoundType.NONE;
			deadReasonResult = null;
        }

        public FightResult(string userName, int monsterClass, HealthStatus healthStatus, int dmg, FightResultType fightResultType)
            : this()
        {
            this.userName = userName;
            this.monsterClass = monsterClass;
            this.healthStatus = healthStatus;
            damagedAmount = dmg;
            this.fightResultType = fightResultType;

            // A DEAD result records damage as the death reason and reads the nickname from
            // LobbyResult.user. LobbyResult.SetUser must therefore have run before a death result
            // is built here.
            if (fightResultType == FightResultType.DEAD)
				this.deadReasonResult = new DeadReasonResult(DeadReasonResult.Type.Damage, LobbyResult.user.nickname);

            // Every result built through this constructor is marked as a first attack.
            firstAttack = true;
        }

        public bool IsDead()
        {
            if (fightResultType == FightResultType.DEAD)
                return true;

            return false;
        }

        public bool IsSpecialtyActivated(int specialty)
        {
            // True when any effect entry carries the given specialty id. Find returns null when no
            // entry matches, which gives false.
            return effectedSpecialties.Find(skill => skill.specialty == specialty) != null;
        }

        public string GetName()
        {
            // A user name containing "Animal_" marks a monster combatant. Its display name comes
            // from the monster table by monsterClass instead of the raw name.
            if (userName.Contains("Animal_"))
            {
                return GameDB.monster.GetName(monsterClass);
            }
            else
            {
                return userName;
            }
        }

    }

    /// <summary>
    /// Familiarity values for one weapon type and veteran grade in a fight result. Each pair of
    /// floats is an increase and a decrease for one kind of damage.
    /// </summary>
    public class FamiliarityResult
    {
        [JsonProperty("wtp")]
        public WeaponType weaponType;
        [JsonProperty("vgd")]
        public VeteranGrade veteranGrade;
        [JsonProperty("ndi")]
        public float normalDamageIncrease;
        [JsonProperty("ndd")]
        public float normalDamageDecrease;
        [JsonProperty("sdi")]
        public float skillDamageIncrease;
        [JsonProperty("sdd")]
        public float skillDamageDecrease;
        [JsonProperty("adi")]
        public float absoulteDamageIncrease;
        [JsonProperty("add")]
        public float absoulteDamageDecrease;
    }
}
