using System.Collections.Generic;

namespace BlackSurvival.Model
{
    /// <summary>
    /// A character's stats at one grade: each stat with its cap, and the familiarity with each
    /// weapon family. additionalFamiliarity is added to one of the class's random masteries.
    /// </summary>
    public class CharacterStat
    {
        public float offence;
        public float defence;
        public float health;
        public float stamina;
        public float MaxOffence;
        public float MaxDefence;
        public float MaxHeath;
        public float MaxStamina;

        public float punchFamiliarity;
        public float bladeFamiliarity;
        public float bowFamiliarity;
        public float bluntFamiliarity;
        public float gunFamiliarity;
        public float stabFamiliarity;
        public float throwFamiliarity;
        public float additionalFamiliarity;

        /// <summary>
        /// The seven familiarities in WeaponType order, PUNCH to THROW.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<float> Familiarities
        {
            get
            {
                return new List<float> { punchFamiliarity, bladeFamiliarity, bowFamiliarity, bluntFamiliarity, gunFamiliarity, stabFamiliarity, throwFamiliarity };
            }
        }

        /// <summary>
        /// Weapon families the character is familiar with (above zero), highest first, then
        /// RANDOM with additionalFamiliarity when the class has a random mastery.
        /// </summary>
        public Dictionary<WeaponType, float> FindMainFamiliarities()
        {
            List<KeyValuePair<WeaponType, float>> list = new List<KeyValuePair<WeaponType, float>>();
            List<float> values = Familiarities;
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] > 0)
                {
                    list.Add(new KeyValuePair<WeaponType, float>(WeaponType.PUNCH + i, values[i]));
                }
            }
            list.Sort((x, y) => y.Value.CompareTo(x.Value));

            Dictionary<WeaponType, float> main = new Dictionary<WeaponType, float>();
            foreach (KeyValuePair<WeaponType, float> pair in list)
            {
                main.Add(pair.Key, pair.Value);
            }
            if (additionalFamiliarity > 0)
            {
                main.Add(WeaponType.RANDOM, additionalFamiliarity);
            }
            return main;
        }
    }
}
