using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;

namespace BlackSurvival.DB
{
    /// <summary>
    /// Character classes, grades and skins of the game table (Resources/GameDB/character).
    /// Pictures are loaded from Resources/Texture/Character by skin type.
    /// </summary>
    public class CharacterDB
    {
        public class Model
        {
            public List<CharacterClassData> characters = new List<CharacterClassData>();
            public List<CharacterGradeData> grades = new List<CharacterGradeData>();
            public List<CharacterSkinData> skins = new List<CharacterSkinData>();
        }

        private readonly Model model;

        public CharacterDB(Model model)
        {
            this.model = model;
        }

        /// <summary>
        /// Null when the table has no such class.
        /// </summary>
        public CharacterClassData Find(int characterClass)
        {
            return model.characters.Find(x => x.characterNum == characterClass);
        }

        public int GetCharacterCount()
        {
            return model.characters.Count;
        }

        public string GetCharacterName(int characterClass)
        {
            CharacterClassData data = Find(characterClass);
            return data != null ? data.Name : string.Empty;
        }

        public List<SkillData> FindSkillData(int characterClass)
        {
            CharacterClassData data = Find(characterClass);
            return data != null ? data.FindSkillData() : new List<SkillData>();
        }

        public CharacterGradeData GetCharacterGradeData(CharacterGrade grade)
        {
            return model.grades.Find(x => x.grade == grade);
        }

        /// <summary>
        /// maxExp of each grade, one star first.
        /// </summary>
        public float[] GetMaxExps()
        {
            float[] maxExps = new float[model.grades.Count];
            for (int i = 0; i < maxExps.Length; i++)
            {
                maxExps[i] = model.grades[i].maxExp;
            }
            return maxExps;
        }

        public CharacterSkinData FindSkinData(int skinType)
        {
            return model.skins.Find(x => x.characterSkinType == skinType);
        }

        public int GetDefaultSkinType(int characterClass)
        {
            CharacterClassData data = Find(characterClass);
            return data != null ? data.defaultSkinCode : 0;
        }

        /// <summary>
        /// True when the skin is the default skin of its class.
        /// </summary>
        public bool IsDefaultSkin(int skinType)
        {
            return model.characters.Exists(x => x.defaultSkinCode == skinType);
        }

        public bool ExistLive2D(int skinType)
        {
            CharacterSkinData data = FindSkinData(skinType);
            return data != null && data.live2D;
        }

        public string GetSkinName(int skinType)
        {
            return LocalizationDB.CharacterSkinName(skinType);
        }

        public string GetSkinSlotName(int skinType)
        {
            return LocalizationDB.CharacterSkinSlotName(skinType);
        }

        /// <summary>
        /// Part of the skin's picture shown on a lobby card; the whole picture when the table has
        /// no such skin.
        /// </summary>
        public Rect GetLobbyCharacterItmeRect(int skinType)
        {
            CharacterSkinData data = FindSkinData(skinType);
            return data != null ? data.GetCardRect() : new Rect(0f, 0f, 1f, 1f);
        }

        public Texture2D GetSkinTexture(int skinType)
        {
            return Resources.Load<Texture2D>(string.Format("Texture/Character/Full/{0}", skinType));
        }

        public Texture2D GetProfileSprite(int skinType)
        {
            return Resources.Load<Texture2D>(string.Format("Texture/Character/Profile/{0}", skinType));
        }

        public Texture2D GetDefaultSkinTexture(int characterClass)
        {
            return GetSkinTexture(GetDefaultSkinType(characterClass));
        }
    }
}
