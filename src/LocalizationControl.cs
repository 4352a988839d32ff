/// <summary>
/// Texts of the path table (LocalizationDB), addressed by two path parts and a key.
/// </summary>
public static class LocalizationControl
{
	/// <summary>
	/// The text at "{path1}/{path2}/{key}"; an unknown path gives the path back.
	/// </summary>
	public static string GetTextData(eTextPath_01 path1, eTextPath_02 path2, string key)
	{
		return LocalizationDB.IgnoreDynamic(string.Format("{0}/{1}/{2}", path1, path2, key));
	}
}
