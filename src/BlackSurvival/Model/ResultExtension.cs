/*
 * Extension methods that turn a normal-mode difficulty into lobby text. They cover localized
 * names, star-limit labels, entry-limit and opponent descriptions, league lists, and a notice when
 * a character's grade is above the difficulty cap. The star caps are 2, 3 and 4 for Joiner,
 * Beginner and intermediate, and Master has no cap. Any other value gives an empty string.
 * ProductTypeExtension picks a count format for amounts, and SpecialtyActivated pairs an activated
 * specialty with enemy information.
 */
using BlackSurvival.Model;

public static class NormalModeDifficutyExtension
{
    public static string GetName(this NormalModeDifficulty difficulty)
    {
        switch (difficulty)
        {
            case NormalModeDifficulty.Joiner: return LocalizationDB.Dynamic("입문");
            case NormalModeDifficulty.Beginner: return LocalizationDB.Dynamic("초보");
            case NormalModeDifficulty.intermediate: return LocalizationDB.Dynamic("견습");
            case NormalModeDifficulty.Master: return LocalizationDB.Dynamic("숙련");
        }

        return string.Empty;
    }

    public static string GetLimitedStar(this NormalModeDifficulty difficulty)
    {
        switch (difficulty)
        {
            case NormalModeDifficulty.Joiner: return "★★ LIMITED";
            case NormalModeDifficulty.Beginner: return "★★★ LIMITED";
            case NormalModeDifficulty.intermediate: return "★★★★ LIMITED";
            case NormalModeDifficulty.Master: return "UNLIMITED";
        }

        return string.Empty;
    }

    public static string GetLimitedDesc(this NormalModeDifficulty difficulty)
    {
        switch (difficulty)
        {
            case NormalModeDifficulty.Joiner: return LocalizationDB.Dynamic("모든 캐릭터가 2성 이하로 출전됩니다.");
            case NormalModeDifficulty.Beginner: return LocalizationDB.Dynamic("모든 캐릭터가 3성 이하로 출전됩니다.");
            case NormalModeDifficulty.intermediate: return LocalizationDB.Dynamic("모든 캐릭터가 4성 이하로 출전됩니다.");
            case NormalModeDifficulty.Master: return LocalizationDB.Dynamic("2성부터 5성까지 모든 캐릭터가 출전 가능합니다.");
        }

        return string.Empty;
    }

    public static string GetModeDesc(this NormalModeDifficulty difficulty)
    {
        switch (difficulty)
        {
            // The doubled backslash puts a literal backslash followed by n into the lookup key,
            // not a newline character, so the key has to match the table entry in that form.
            case NormalModeDifficulty.Joiner: return LocalizationDB.Dynamic("2성(★★)이하의\\n캐릭터들과 싸웁니다");
            case NormalModeDifficulty.Beginner: return LocalizationDB.Dynamic("3성(★★★)이하의\\n캐릭터들과 싸웁니다.");
            case NormalModeDifficulty.intermediate: return LocalizationDB.Dynamic("4성(★★★★)이하의\\n캐릭터들과 싸웁니다.");
            case NormalModeDifficulty.Master: return LocalizationDB.Dynamic("모든 등급의\\n캐릭터들과 싸웁니다.");
        }

        return string.Empty;
    }

    public static string GetLeagueDesc(this NormalModeDifficulty difficulty)
    {
        switch (difficulty)
        {
            case NormalModeDifficulty.Joiner: return LocalizationDB.Dynamic("쥐, 토끼 리그 참가");
            case NormalModeDifficulty.Beginner: return LocalizationDB.Dynamic("토끼, 말, 물소 리그 참가");
            case NormalModeDifficulty.intermediate: return LocalizationDB.Dynamic("말, 물소, 코끼리, 여우 리그 참가");
            case NormalModeDifficulty.Master: return LocalizationDB.Dynamic("코끼리, 육식 리그 참가");
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns a localized notice when enterCharGrade is above the cap. For example, Beginner with
    /// grade 5 fills the format with 3. A grade at or below the cap, Master, or any other
    /// difficulty returns an empty string.
    /// </summary>
    public static string IsSublatedToEnter(this NormalModeDifficulty difficulty, int enterCharGrade)
    {
        // {0} appears twice in the format, so both places receive the same cap number.
        string textFormat = "{0}성을 넘는 캐릭터는\\n모두 {0}성으로 바뀌어 출전해요!";
        string subString = string.Empty;

        switch (difficulty)
        {
            case NormalModeDifficulty.Joiner:
                {
                    if (enterCharGrade > 2)
                        subString = LocalizationDB.StringFormat(textFormat, 2);
                }
                break;

            case NormalModeDifficulty.Beginner:
                {
                   if (enterCharGrade > 3)
                            subString = LocalizationDB.StringFormat(textFormat, 3);
                }
                break;

            case NormalModeDifficulty.intermediate:
                {
                    if (enterCharGrade > 4)
                        subString = LocalizationDB.StringFormat(textFormat, 4);

                }
                break;
        }

        return subString;
    }
}

namespace BlackSurvival.Model
{
    public static class ProductTypeExtension
    {
        /// <summary>
        /// GOLD and GEM share one localized count format and BEARPOINT has its own. Every other
        /// product type gets the bare "{0}" placeholder, so callers always format the amount into
        /// the returned string.
        /// </summary>
        public static string GetCountType(this ProductType type)
        {
            switch (type)
            {
                case ProductType.GOLD:
                case ProductType.GEM:
                    return LocalizationDB.Dynamic ("{0}개");
                
                case ProductType.BEARPOINT:
                    return LocalizationDB.Dynamic("{0}점");
            }
            
            return "{0}";
        }
    }

    /// <summary>
    /// A plain holder pairing a specialty with enemy information. Both fields start out null.
    /// </summary>
    public class SpecialtyActivated
    {
        public Specialty activatedSpecialty;
        public EnemyInfomation enemyInformation;

        public SpecialtyActivated()
        {

        }
    }
}
