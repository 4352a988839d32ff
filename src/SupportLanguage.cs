/// <summary>
/// Languages the texts and voices can be set to (LocalizationDB.language, voiceLanguage).
/// </summary>
public enum SupportLanguage
{
	Korean,
	English,
	Japanese,
	ChineseSimplified,
	ChineseTraditional,
	French,
	German,
	Spanish,
	Portuguese,
	Russian,
	Italian,
	Thai,
	Vietnamese,
	Indonesian,
}
