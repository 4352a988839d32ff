using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// The user's battle records: the total with the characters played, and one character's record.
/// </summary>
public static partial class UserApi
{
	public static HttpRequest Records(long userNum)
	{
		return ApiRequestHandler.Get<RecordResult>(string.Format("/users/{0}/records", userNum));
	}

	public static HttpRequest CharacterRecord(long userNum, int characterClass)
	{
		return ApiRequestHandler.Get<CharacterRecordResult>(string.Format("/users/{0}/records/{1}", userNum, characterClass));
	}

	public class RecordResult
	{
		public BattleRecord battleRecord;
		public List<Character> characters;
	}

	public class CharacterRecordResult
	{
		public CharacterRecord characterRecord;
	}
}
