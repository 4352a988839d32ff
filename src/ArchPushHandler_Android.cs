using System;
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// Push notifications on the device. The device has no push service here, so registering ends at
/// once without a token; the user's choice is kept on the server with the other settings.
/// </summary>
public class ArchPushHandler_Android : MonoBehaviour, IPushHandler
{
	bool isDone;

	public void RegisterForPush()
	{
		ArchLogger.Debug("[ArchPushHandler_Android] no push service on this device");
		isDone = true;
	}

	public bool IsDone()
	{
		return isDone;
	}

	/// <summary>
	/// The callback runs once the server has the new state, with LobbyResult.user updated.
	/// </summary>
	public void UpdatePushState(bool isOn, Action callback)
	{
		UserModifyModel model = new UserModifyModel(LobbyResult.user);
		model.receivePushMsg = isOn;
		RequestDelegate.request<UserApi.ModifyResult>(UserApi.modify(LobbyResult.user.userNum, model), (err, res) =>
		{
			if (err != null)
			{
				ArchLogger.Error(err.message);
			}
			else
			{
				LobbyResult.user.receivePushMsg = isOn;
			}

			if (callback != null)
			{
				callback();
			}
		});
	}
}
