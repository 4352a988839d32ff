using System;
using System.Collections.Generic;
using BlackSurvival.Model;

/// <summary>
/// The settings' requests. Each changes LobbyResult.user only once the server took the change, and
/// then runs the callback.
/// </summary>
public partial class Lobby_Request_Manager
{
	public void SetBGM(bool isOn, Action callback)
	{
		ModifyUser(model => model.bgm = isOn, () => LobbyResult.user.bgm = isOn, callback);
	}

	public void SetFX(bool isOn, Action callback)
	{
		ModifyUser(model => model.soundEffect = isOn, () => LobbyResult.user.soundEffect = isOn, callback);
	}

	/// <summary>
	/// language is the server's code of the language (SupportLanguageExtension.FromAppLanguage).
	/// </summary>
	public void SetLanguae(string language, Action callback)
	{
		SendSetting(UserApi.language(LobbyResult.user.userNum, language), callback);
	}

	public void SetVoiceLanguage(string language, Action callback)
	{
		SendSetting(UserApi.voiceLanguage(LobbyResult.user.userNum, language), callback);
	}

	/// <summary>
	/// Asks the server to start the user over; the callback then leaves the lobby.
	/// </summary>
	public void SetUserInit(Action callback)
	{
		SendSetting(UserApi.init(LobbyResult.user.userNum), callback);
	}

	/// <summary>
	/// The credits list the scenario tasks the user cleared.
	/// </summary>
	public void GetScenarioClearedTaskActAndShowPanel()
	{
		LoadingOn();
		RequestDelegate.request<ScenarioApi.ClearedTaskResult>(ScenarioApi.GetClearedTaskList(), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				ArchLogger.Error(err.message);
				return;
			}

			LobbyResult.clearedTasksForCredit = res.clearedTasks ?? new List<int>();
			LayerControl.Instance.ShowPanel(Lobby_Setting_Info_Credits.Instance.gameObject);
			Lobby_Setting_Info_Credits.Instance.RefeshTotalUIDataInThisPanel();
		});
	}

	private void SendSetting(Neptune.Http.HttpRequest request, Action callback)
	{
		LoadingOn();
		RequestDelegate.request<UserApi.ModifyResult>(request, (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				ArchLogger.Error(err.message);
				return;
			}
			callback();
		});
	}
}
