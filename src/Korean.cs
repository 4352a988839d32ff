using System.Text.RegularExpressions;

/// <summary>
/// Korean particles that depend on the word before them. The texts write both forms, "(을)를",
/// or one form after an underscore, "_을"; ReplaceJosa keeps the form that fits.
/// </summary>
public static class Korean
{
	private static readonly string[][] pairs =
	{
		new[] { "을", "를" },
		new[] { "이", "가" },
		new[] { "은", "는" },
		new[] { "과", "와" },
	};

	private static readonly Regex both = new Regex(@"_?\((을|이|은|과)\)(를|가|는|와)");
	private static readonly Regex one = new Regex(@"_(을|를|이|가|은|는|과|와)");

	public static string ReplaceJosa(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		text = both.Replace(text, m => Pick(text, m.Index, m.Groups[1].Value));
		return one.Replace(text, m => Pick(text, m.Index, m.Groups[1].Value));
	}

	/// <summary>
	/// The form of the particle's pair that fits the letter before index: the first form after a
	/// final consonant, the second after a vowel.
	/// </summary>
	private static string Pick(string text, int index, string particle)
	{
		foreach (string[] pair in pairs)
		{
			if (pair[0] == particle || pair[1] == particle)
			{
				return index > 0 && HasFinalConsonant(text[index - 1]) ? pair[0] : pair[1];
			}
		}
		return particle;
	}

	/// <summary>
	/// Whether a Hangul syllable ends in a consonant; digits are read as Korean numbers
	/// (영, 일, 삼, 육, 칠, 팔 end in one).
	/// </summary>
	private static bool HasFinalConsonant(char c)
	{
		if (c >= '가' && c <= '힣')
		{
			return (c - '가') % 28 != 0;
		}
		return "013678".IndexOf(c) >= 0;
	}
}
