using UnityEngine;

namespace BlackSurvival.Model
{
    /// <summary>
    /// What a player sees of another player in battle.
    /// </summary>
    public class EnemyInfomation
    {
        public float health;
        public float maxHealth;
        public float FieldCharacterLevel;
        public int weaponType;
        public VeteranGrade veteranGrade;
        public int characterSkinType;

        /// <summary>
        /// Icon of the familiarity grade with the weapon held, e.g. "Common_Mastery_Grade_EXPERT".
        /// </summary>
        public string GetFamiliarityGradeIcon()
        {
            return "Common_Mastery_Grade_" + veteranGrade;
        }

        public Texture2D GetTexture()
        {
            return GameDB.character.GetSkinTexture(characterSkinType);
        }
    }
}
