/*
 * Keeps static state that every scene reads and writes, and changes scenes by SceneName. It also
 * stores a few device options in PlayerPrefs, with each on/off option kept as 1 or 0. Scenes are
 * loaded by the enum member's name, so each SceneName member must match a scene name in the build.
 */
using BlackSurvival.Model;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// State shared across scenes (mode, room key, back-key handling), scene loads, and the few options
/// kept on the device.
/// </summary>
public static partial class GlobalData
{
	private const string CAFE_URL = "https://cafe.naver.com/";
	private const string NEW_SHOP_KEY = "IsReadNewShop";
	private const string SEARCH_OPTION_KEY = "SearchOption";
	private const string USER_NUM_KEY = "EncryptedUserNum";

	public static BackKeyStatus BackKeyStatusInScence = BackKeyStatus.NONE;
	public static PlayMode playMode = PlayMode.NONE;
	public static GameMode ModeStatus = GameMode.NONE;
	public static string secretRoomKey = string.Empty;
	public static bool IsScenarioMode;
	public static bool isGameWin;

	public static void LoadScene(SceneName sceneName)
	{
		// SceneName.Title loads the scene named Title, and an enum name with no matching scene
		// fails in SceneManager.
		SceneManager.LoadScene(sceneName.ToString());
	}

	public static AsyncOperation LoadSceneAsync(SceneName sceneName)
	{
		return SceneManager.LoadSceneAsync(sceneName.ToString());
	}

	public static void LoadTitleScene()
	{
		LoadScene(SceneName.Title);
	}

	public static bool IsLoadedScene(SceneName sceneName)
	{
		// Only the active scene is compared, so an additively loaded scene that is not active
		// reads false.
		return SceneManager.GetActiveScene().name == sceneName.ToString();
	}

	public static void GoToCafe()
	{
		// Opens the page at CAFE_URL outside the game.
		Application.OpenURL(CAFE_URL);
	}

	public static void QuitApplication()
	{
		Application.Quit();
	}

	public static bool IsReadNewShop()
	{
		// A key that was never saved reads 0, so the default is false, and any stored value other
		// than 1 also reads false.
		return PlayerPrefs.GetInt(NEW_SHOP_KEY, 0) == 1;
	}

	public static void SaveNewShop(bool isRead)
	{
		PlayerPrefs.SetInt(NEW_SHOP_KEY, isRead ? 1 : 0);
		// Save writes the option to disk at once instead of waiting for the application to quit.
		PlayerPrefs.Save();
	}

	public static bool GetSearchOption()
	{
		return PlayerPrefs.GetInt(SEARCH_OPTION_KEY, 0) == 1;
	}

	public static void SaveSearchOption(bool isOn)
	{
		PlayerPrefs.SetInt(SEARCH_OPTION_KEY, isOn ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static void SaveEncryptedUserNum(string encryptedUserNum)
	{
		// The string is stored exactly as given, with no change made here.
		PlayerPrefs.SetString(USER_NUM_KEY, encryptedUserNum);
		PlayerPrefs.Save();
	}
}
