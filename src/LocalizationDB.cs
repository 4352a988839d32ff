using System.Collections.Generic;
using BlackSurvival.Model;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The game's texts in the chosen language, from Resources/Localization/{language}. Two tables:
/// "dynamic" is keyed by the Korean source text the scripts write (Dynamic, StringFormat), "text"
/// by a path such as "Character/Skill_Desc/7" (IgnoreDynamic, LocalizationControl). An unknown
/// key gives the key back, so Korean source text shows as written.
/// </summary>
public static class LocalizationDB
{
	private const string LANGUAGE_KEY = "Language";
	private const string VOICE_LANGUAGE_KEY = "VoiceLanguage";

	private class Table
	{
		public Dictionary<string, string> dynamic = new Dictionary<string, string>();
		public Dictionary<string, string> text = new Dictionary<string, string>();
	}

	private static Table table;
	private static SupportLanguage loadedLanguage;

	public static SupportLanguage language
	{
		get { return (SupportLanguage)PlayerPrefs.GetInt(LANGUAGE_KEY, (int)SupportLanguage.Korean); }
	}

	public static SupportLanguage voiceLanguage
	{
		get { return (SupportLanguage)PlayerPrefs.GetInt(VOICE_LANGUAGE_KEY, (int)SupportLanguage.Korean); }
	}

	/// <summary>
	/// Texts switch at once; the choice is kept for the next start.
	/// </summary>
	public static void SetLanguage(SupportLanguage newLanguage)
	{
		PlayerPrefs.SetInt(LANGUAGE_KEY, (int)newLanguage);
		PlayerPrefs.Save();
	}

	public static void SetVoiceLanguage(SupportLanguage newLanguage)
	{
		PlayerPrefs.SetInt(VOICE_LANGUAGE_KEY, (int)newLanguage);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The table of the current language, read again when the language changed. A language
	/// without a file gets empty tables, so every key comes back as written.
	/// </summary>
	private static Table Current
	{
		get
		{
			SupportLanguage current = language;
			if (table == null || loadedLanguage != current)
			{
				TextAsset asset = Resources.Load<TextAsset>("Localization/" + current);
				table = (asset != null ? JsonConvert.DeserializeObject<Table>(asset.text) : null) ?? new Table();
				loadedLanguage = current;
			}
			return table;
		}
	}

	internal static bool TryGetText(string path, out string value)
	{
		return Current.text.TryGetValue(path, out value);
	}

	public static string Dynamic(string key)
	{
		string value;
		if (key != null && Current.dynamic.TryGetValue(key, out value))
		{
			return value;
		}
		return key;
	}

	public static string IgnoreDynamic(string path)
	{
		string value;
		if (path != null && TryGetText(path, out value))
		{
			return value;
		}
		return path;
	}

	public static string StringFormat(string key, params object[] args)
	{
		return string.Format(Dynamic(key), args);
	}

	public static string CharacterSkillName(int id)
	{
		return IgnoreDynamic(string.Format("Character/Skill_Name/{0}", id));
	}

	public static string CharacterCaseByCaseSkillName(int id)
	{
		return IgnoreDynamic(string.Format("Character/Skill_Tooltip_Name/{0}", id));
	}

	public static string CharacterSkinName(int skinType)
	{
		return IgnoreDynamic(string.Format("Character/Skin_Name/{0}", skinType));
	}

	public static string CharacterSkinSlotName(int skinType)
	{
		return IgnoreDynamic(string.Format("Character/Skin_Slot_Name/{0}", skinType));
	}

	public static string StatusEffectName(int id)
	{
		return IgnoreDynamic(string.Format("Status_Effect/Name/{0}", id));
	}

	public static string StatusEffectDesc(int id)
	{
		return IgnoreDynamic(string.Format("Status_Effect/Desc/{0}", id));
	}

	public static string StatusEffectDescAdd(int id)
	{
		return IgnoreDynamic(string.Format("Status_Effect/Desc_Add/{0}", id));
	}

	/// <summary>
	/// Unit written after a mail's age ("Day", "Hour", "Min", or "Soon" alone).
	/// </summary>
	public static string MailCreateTime(string unit)
	{
		return IgnoreDynamic("Mail/Create_Time/" + unit);
	}

	/// <summary>
	/// Template of a mail's time left; callers put the count in place of {0}.
	/// </summary>
	public static string MailExpireTime(string unit)
	{
		return IgnoreDynamic("Mail/Expire_Time/" + unit);
	}

	/// <summary>
	/// Title of a diary record: the record kind's template with the count and the object's name.
	/// </summary>
	public static string RecordTitle(RecordCollectType type, int factor, string objectName)
	{
		return string.Format(IgnoreDynamic("Record/Title/" + type), factor, objectName);
	}

	/// <summary>
	/// Titles of the stories of a category, "Story/{category}/Title/0" onwards.
	/// </summary>
	public static List<string> GetScenerioSelect(string category)
	{
		return ReadList(string.Format("Story/{0}/Title/", category));
	}

	/// <summary>
	/// Lines of the background story at that index, "Story/background/{index}/0" onwards.
	/// </summary>
	public static List<string> GetBackGroundStoryText(int index)
	{
		return ReadList(string.Format("Story/background/{0}/", index));
	}

	private static List<string> ReadList(string prefix)
	{
		List<string> list = new List<string>();
		string value;
		while (TryGetText(prefix + list.Count, out value))
		{
			list.Add(value);
		}
		return list;
	}
}
