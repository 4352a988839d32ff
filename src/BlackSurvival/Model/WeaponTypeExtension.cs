namespace BlackSurvival.Model
{
    public static class WeaponTypeExtension
    {
        /// <summary>
        /// Mastery icon of a weapon family, e.g. BLADE gives "Common_Mastery_Icon_BLADE".
        /// </summary>
        public static string GetIconName(this WeaponType weaponType)
        {
            return "Common_Mastery_Icon_" + weaponType;
        }
    }
}
