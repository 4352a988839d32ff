/// <summary>
/// Language codes the server keeps for a user's text and voice settings.
/// </summary>
public static class SupportLanguageExtension
{
	/// <summary>
	/// Maps each app language to a language tag, writing Chinese with the script subtags zh-Hans
	/// and zh-Hant; ChineseTraditional, for example, gives "zh-Hant".
	/// </summary>
	public static string FromAppLanguage(SupportLanguage language)
	{
		switch (language)
		{
			case SupportLanguage.Korean: return "ko";
			case SupportLanguage.English: return "en";
			case SupportLanguage.Japanese: return "ja";
			case SupportLanguage.ChineseSimplified: return "zh-Hans";
			case SupportLanguage.ChineseTraditional: return "zh-Hant";
			case SupportLanguage.French: return "fr";
			case SupportLanguage.German: return "de";
			case SupportLanguage.Spanish: return "es";
			case SupportLanguage.Portuguese: return "pt";
			case SupportLanguage.Russian: return "ru";
			case SupportLanguage.Italian: return "it";
			case SupportLanguage.Thai: return "th";
			case SupportLanguage.Vietnamese: return "vi";
			case SupportLanguage.Indonesian: return "id";
		}
		// Any value not listed falls back to "ko", the same tag as Korean.
		return "ko";
	}
}
