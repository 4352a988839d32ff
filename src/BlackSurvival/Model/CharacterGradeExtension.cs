/*
 * Builds a warning prompt for using a character of a given grade in a given league. Only leagues
 * where IsHerbivoreLeague holds can produce text. The league band sets a grade threshold and a
 * number that is formatted into the prompt. The result is empty when the grade stays below the
 * threshold or no band matches.
 */
using BlackSurvival.Model;
using UnityEngine;

namespace BlackSurvival.Model
{
    public static class CharacterGradeExtension
    {
        public static string IsSublatedToUpgrade(this CharacterGrade grade, League league)
        {
            if (!league.IsHerbivoreLeague())
            {
                return string.Empty;
            }

            string textFormat = "현재 등급의 일반 대전에서는 \\n{0}성 이하의 캐릭터만\\n사용하실 수 있습니다.\\n그래도 진행하시겠습니까?";
            // The bands depend on enum order. Below BRONZE uses threshold MALACHITE and number 2.
            // From BRONZE up to GOLD uses MALACHITE_PLUS and 3. From GOLD up to DIAMOND uses
            // AQUAMARINE and 4. DIAMOND and above fall through to the empty result.
            if (league < Model.League.BRONZE)
            {
                if (grade >= CharacterGrade.MALACHITE)
                {
                    return LocalizationDB.StringFormat(textFormat, 2);
                }
            }
            else if (league < Model.League.GOLD)
            {
                if (grade >= CharacterGrade.MALACHITE_PLUS) 
                {
                    return LocalizationDB.StringFormat(textFormat, 3);
                }
            }
            else if (league < Model.League.DIAMOND)
            {
                if (grade >= CharacterGrade.AQUAMARINE)
                {
                    return LocalizationDB.StringFormat(textFormat, 4);
                }
            }

            return string.Empty;
        }
    }
}
