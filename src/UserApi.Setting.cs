using Neptune.Http;

/// <summary>
/// Settings the server keeps for the user besides the ones UserApi.modify sends: languages, and
/// starting over with a new account.
/// </summary>
public static partial class UserApi
{
	public static HttpRequest language(long userNum, string language)
	{
		return ApiRequestHandler.Post<ModifyResult>($"/users/{userNum}/language", new { language = language });
	}

	public static HttpRequest voiceLanguage(long userNum, string language)
	{
		return ApiRequestHandler.Post<ModifyResult>($"/users/{userNum}/voiceLanguage", new { language = language });
	}

	public static HttpRequest init(long userNum)
	{
		return ApiRequestHandler.Post<ModifyResult>($"/users/{userNum}/init");
	}
}
