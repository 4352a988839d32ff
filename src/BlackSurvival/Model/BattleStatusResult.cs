/*
 * Data holder with one list of FieldCharacterStatus entries and no logic.
 */
using System.Collections.Generic;

namespace BlackSurvival.Model
{
    public class BattleStatusResult
    {
        public List<FieldCharacterStatus> fieldCharacterStatus;
    }
}
