/*
 * Data holder carrying only a list of Character entries.
 */
using System.Collections.Generic;

namespace BlackSurvival.Model
{
    public class JoinMatchedRoomResult
    {
        public List<Character> characters;
    }
}
