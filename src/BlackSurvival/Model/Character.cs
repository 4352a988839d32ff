using Newtonsoft.Json;
using UnityEngine;

namespace BlackSurvival.Model
{
    /// <summary>
    /// A user's character as the server sends it; also the members of a battle room, whose owner
    /// userNum, userNickname, league, leagueBorder and potentialSkillId are filled in.
    /// </summary>
    public class Character
    {
        public long characterNum;
        public int characterClass;
        public CharacterGrade characterGrade;
        public CharacterPurchaseType characterPurchaseType;
        public CharacterStatus characterStatus;
        public int activeCharacterSkinType;
        public int enhanceExp;
        public int rankPlayCount;
        public double toNormalRemainSeconds;
        public bool readCheck;

        public long userNum;
        public string userNickname;
        public League league;
        public int leagueBorder;
        public int potentialSkillId;

        /// <summary>
        /// The game table's data of this character's class.
        /// </summary>
        [JsonIgnore]
        public CharacterClassData CharData
        {
            get { return GameDB.character.Find(characterClass); }
        }

        /// <summary>
        /// Full picture of the skin the character wears.
        /// </summary>
        [JsonIgnore]
        public Texture2D FullTexture
        {
            get { return GameDB.character.GetSkinTexture(activeCharacterSkinType); }
        }
    }
}
