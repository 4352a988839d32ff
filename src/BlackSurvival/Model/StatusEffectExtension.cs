/*
 * Maps status effect types to display data: whether the effect is a buff, its icon sprite, and its
 * localized name, description, extra description and action-log text. Every text lookup passes the
 * enum's integer value to LocalizationDB, so renumbering the enum changes which entries are
 * fetched.
 */
namespace BlackSurvival.Model
{
    public static class StatusEffectExtension
    {
        public static bool IsBuff(this StatusEffectType statusEffectType)
        {
            // Only the eleven listed types count as buffs, and any other value returns false.
            switch (statusEffectType)
            {
                case StatusEffectType.BOOK_ODYSSEY:
                case StatusEffectType.BOOK_THEBLUEBIRD:
                case StatusEffectType.BOOK_DONKEYXOTE:
                case StatusEffectType.STIMULATION:
                case StatusEffectType.JEOMHYEOL:
                case StatusEffectType.HOT_BLOOD:
                case StatusEffectType.Avoid_My_Trap:
                case StatusEffectType.Soul_Of_Pangu:
                case StatusEffectType.Duende:
                case StatusEffectType.SUPERHUMAN_PATH:
                case StatusEffectType.Alma_Buff:
                    return true;
                default:
                    return false;
            }
        }

        public static string GetIconSprite(this StatusEffectType statusEffectType)
        {
            // Listed effects use fixed sprite names. Every other effect falls back to a name built
            // from its integer value, so an unlisted type with value 12 gives
            // StatusEffect_Icon_12.
            switch (statusEffectType)
            {
                case StatusEffectType.Misfortune:
                    return "Ingame_Abil_Icon_Char_024";
                case StatusEffectType.Stigma:
                    return "Ingame_Abil_Icon_Char_044";
                case StatusEffectType.Judgement:
                    return "Ingame_Abil_Icon_Char_045";
                case StatusEffectType.Unfair_Bargain:
                    return "Ingame_Abil_Icon_Char_049";
                case StatusEffectType.Burn:
                    return "ItemSkillIcon_28";
                case StatusEffectType.Arteriotomy:
                    return "Ingame_Abil_Icon_Char_023";
                case StatusEffectType.Poison:
                    return "ItemSkillIcon_5055";
                case StatusEffectType.Deadly_Poison:
                    return "ItemSkillIcon_5056";
                case StatusEffectType.Soul_Of_Pangu:
                    return "ItemSkillIcon_5060";
                case StatusEffectType.STIMULATION:
                    return "ItemSkillIcon_1";
                case StatusEffectType.JEOMHYEOL:
                    return "ItemSkillIcon_4";
                // Alma_Buff always uses StatusEffect_Icon_8, whatever its own integer value is.
                case StatusEffectType.Alma_Buff:
                    return "StatusEffect_Icon_8";
                default:
                    return string.Format("StatusEffect_Icon_{0}", (int)statusEffectType);
            }
        }
        public static string GetName(this StatusEffectType statusEffectType)
        {
            return LocalizationDB.StatusEffectName((int)statusEffectType);
        }

        public static string GetDesc(this StatusEffectType statusEffectType)
        {
            return LocalizationDB.StatusEffectDesc((int)statusEffectType);
        }

        public static string GetDesc_Add(this StatusEffectType statusEffectType)
        {
            return LocalizationDB.StatusEffectDescAdd((int)statusEffectType);
        }
        public static string GetActionLog(this StatusEffectType statusEffectType)
        {
            // The key is a path ending in the integer value, for example
            // Status_Effect/ActionLog/3. It goes through IgnoreDynamic rather than a dedicated
            // accessor like the three methods above.
            return LocalizationDB.IgnoreDynamic(string.Format("Status_Effect/ActionLog/{0}", (int)statusEffectType));
        }
    }
}
