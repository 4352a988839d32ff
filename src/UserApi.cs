/*
 * Builds the user requests through ApiRequestHandler, each naming the result class its response is
 * read into. Nicknames go through Uri.EscapeDataString before entering the path, so a name with
 * spaces or slashes stays a single path segment.
 */
using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// Requests about the user: login, profile changes, nickname, ad rewards, potential skills.
/// </summary>
public static partial class UserApi
{
	public static HttpRequest Login()
	{
		return ApiRequestHandler.Post<UserLoginInfo>("/users/login");
	}

	public static HttpRequest modify(long userNum, UserModifyModel model)
	{
		return ApiRequestHandler.Post<ModifyResult>($"/users/{userNum}", model);
	}

	public static HttpRequest AdView(int characterClass)
	{
		return ApiRequestHandler.Post<AdResult>($"/users/ad/{characterClass}");
	}

	public static HttpRequest checkExistNickName(string nickName)
	{
		// A nickname "a b" gives the path "/users/nickname/a%20b".
		return ApiRequestHandler.Get<ExistNickNameResult>($"/users/nickname/{System.Uri.EscapeDataString(nickName)}");
	}

	public static HttpRequest modifyShopNickName(string nickName)
	{
		return ApiRequestHandler.Post<ModifyResult>($"/users/nickname/{System.Uri.EscapeDataString(nickName)}");
	}

	public static HttpRequest potentialSkillList(long userNum)
	{
		return ApiRequestHandler.Get<PotentialSkillListResult>($"/users/{userNum}/potentialSkills");
	}

	public class UserLoginInfo
	{
		public User user;
	}

	public class ModifyResult
	{
		public User user;
	}

	public class AdResult
	{
		/// <summary>
		/// Unlike the user-only results, an ad view also returns the character.
		/// </summary>
		public User user;
		public Character character;
	}

	/// <summary>
	/// Declares no fields.
	/// </summary>
	public class ExistNickNameResult
	{
	}

	public class PotentialSkillListResult
	{
		public List<UserPotentialSkill> list;
	}
}
