/*
 * Holds one character diary record and turns it into display text. The object id is resolved to a
 * monster or item name according to the target type, then passed with the collect type and factor
 * to the localization title lookup.
 */
using UnityEngine;

using BlackSurvival.Model;

namespace BlackSurvival.Model
{
    public class CharacterDairy
    {
        public int characterClass;
        public int diary;

        public RecordCollectType researcherDairyType;
        public RecordTargetType objectType;
        public int objectData;
        public int factor;

        public CharacterDairy()
        { }

        public string GetObjectString()
        {
            switch (objectType)
            {
                case RecordTargetType.MONSTER:
                    return GameDB.monster.FindClass(objectData).GetName();

                case RecordTargetType.ITEM:
                    return GameDB.item.Find(objectData).GetItemName();
            }

            // Any target type other than MONSTER or ITEM gives an empty object name.
            return string.Empty;
        }

        public string GetRecordString()
        {
            return LocalizationDB.RecordTitle(researcherDairyType, factor, GetObjectString());
        }
    }
}
