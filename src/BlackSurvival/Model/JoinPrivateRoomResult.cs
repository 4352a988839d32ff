/*
 * Character list plus observer nickname and user number, the same fields as
 * CreatePrivateRoomResult without roomKey.
 */
using System.Collections.Generic;

namespace BlackSurvival.Model
{
    public class JoinPrivateRoomResult
    {
        public List<Character> characters;
		public string observerNickName;
		public long observerUserNum;
    }
}
