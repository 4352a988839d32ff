/*
 * Builds the HTTP requests about characters and skins through ApiRequestHandler, each naming the
 * result class its reply is read into. Lists are fetched with Get, while activate, recover and
 * enhance use Post.
 */
using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// Requests about the user's characters and skins.
/// </summary>
public static partial class CharacterApi
{
	public static HttpRequest characters()
	{
		return ApiRequestHandler.Get<CharactersResult>("/characters");
	}

	/// <summary>
	/// characterNum 7 gives /characters/7/skins, and the overload with no argument asks for /skins.
	/// </summary>
	public static HttpRequest skins(long characterNum)
	{
		return ApiRequestHandler.Get<SkinsResult>($"/characters/{characterNum}/skins");
	}

	public static HttpRequest skins()
	{
		return ApiRequestHandler.Get<SkinsResult>("/skins");
	}

	public static HttpRequest activate(int skinType)
	{
		return ApiRequestHandler.Post<ActivateResult>($"/skins/{skinType}/activate");
	}

	public static HttpRequest Recover(int characterClass)
	{
		// The reply's character field holds the character the server returns for this class.
		return ApiRequestHandler.Post<RecoverResult>($"/characters/{characterClass}/recover");
	}

	public static HttpRequest Enhance(int characterClass)
	{
		return ApiRequestHandler.Post<EnhanceResult>($"/characters/{characterClass}/enhance");
	}

	/// <summary>
	/// Admin request setting a character's grade.
	/// </summary>
	public static HttpRequest CharacterEdit(int grade, int characterClass)
	{
		// The arguments come in the opposite order from the path: CharacterEdit(3, 12) asks for
		// /characters/12/edit/3.
		return ApiRequestHandler.Get<CharacterEditResult>($"/characters/{characterClass}/edit/{grade}");
	}

	public class CharactersResult
	{
		public List<Character> characters;
	}

	public class SkinsResult
	{
		public List<CharacterSkin> skins;
	}

	/// <summary>
	/// It has no fields, so nothing from the activate reply is kept.
	/// </summary>
	public class ActivateResult
	{
	}

	public class RecoverResult
	{
		public Character character;
	}

	public class EnhanceResult
	{
		public Character character;
	}

	public class CharacterEditResult
	{
		public Character character;
	}
}
