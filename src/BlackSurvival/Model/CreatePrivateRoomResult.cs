/*
 * Plain data holder for a room key, a character list, and an observer nickname and user number.
 */
using System.Collections.Generic;

namespace BlackSurvival.Model
{
	public class CreatePrivateRoomResult
	{
        public string roomKey;
        public List<Character> characters;
		public string observerNickName;
		public long observerUserNum;
	}
}
