using System.Text;

/// <summary>
/// Checks and cuts of the text users type and of object names.
/// </summary>
public static class StringUtil
{
	/// <summary>
	/// The part after the last '_' of an object name: "Btn_Shop_HOME" gives "HOME".
	/// </summary>
	public static string GetLastIndexString(this string name)
	{
		return name.Substring(name.LastIndexOf('_') + 1);
	}

	/// <summary>
	/// Only the digits of the text: "# 12-34" gives "1234".
	/// </summary>
	public static string ExtractNumb(string text)
	{
		StringBuilder digits = new StringBuilder();
		foreach (char c in text)
		{
			if (c >= '0' && c <= '9')
			{
				digits.Append(c);
			}
		}
		return digits.ToString();
	}

	public static bool IsIncludedLineFeed(string text)
	{
		return text.IndexOf('\n') >= 0 || text.IndexOf('\r') >= 0;
	}

	public static bool IsIncludedSpaceChar(string text)
	{
		foreach (char c in text)
		{
			if (char.IsWhiteSpace(c))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when the text is wider than maxSize, counting an ASCII letter as 1 and any other
	/// letter as 2 (so 16 holds 8 Korean letters).
	/// </summary>
	public static bool IsOverSizeANSI(string text, int maxSize)
	{
		int size = 0;
		foreach (char c in text)
		{
			size += c < 128 ? 1 : 2;
		}
		return size > maxSize;
	}

	/// <summary>
	/// A valid name holds only letters and digits.
	/// </summary>
	public static bool IsVaildStr(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return false;
		}
		foreach (char c in text)
		{
			if (!char.IsLetterOrDigit(c))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// True when the speech holds a special character, that is anything but letters, digits,
	/// spaces and . , ! ? ~ (the callers reject the text then).
	/// </summary>
	public static bool HasSpecialCharacter(string text)
	{
		foreach (char c in text)
		{
			if (!char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c) && ".,!?~".IndexOf(c) < 0)
			{
				return true;
			}
		}
		return false;
	}
}
