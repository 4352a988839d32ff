/*
 * Looks up a specialty's data in GameDB, returning null for NONE without querying the table.
 */
using BlackSurvival.DB;
using BlackSurvival.Model;

namespace BlackSurvival.Model
{
    public static class SpecialtyExtension
    {
        public static SpecialtyData data(this Specialty specialty)
        {
            if (specialty == Specialty.NONE)
            {
                return null;
            }

            return GameDB.specialty.Find(specialty);
        }
    }
}
