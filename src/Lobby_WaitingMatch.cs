using System;
using UnityEngine;

/// <summary>
/// Matchmaking that goes on while the user waits in the lobby: the wait room hands over its start
/// time, the main screen shows the elapsed time, and the buttons listed on Lobby_Main are greyed
/// through OnButtonDisable until the user returns to the wait room.
/// </summary>
public class Lobby_WaitingMatch : MonoBehaviourInstance<Lobby_WaitingMatch>
{
	public delegate void WaitingMatchHandler(bool isDisableOn, bool isCancel);

	public event WaitingMatchHandler OnButtonDisable;

	private bool isWaiting;
	private DateTime waitStartTime;
	private PlayMode waitPlayMode;

	private GameObject objWaiting;
	private UILabel lbWaitTime;

	private void Awake()
	{
		objWaiting = transform.FindChild("Obj_WaitingMatch").gameObject;
		lbWaitTime = transform.FindChild("Obj_WaitingMatch/Label_WaitingMatch_Time").GetComponent<UILabel>();
		objWaiting.SetActive(false);
	}

	public bool IsWaiting()
	{
		return isWaiting;
	}

	public void StartTimer(DateTime? startTime, PlayMode playMode)
	{
		waitStartTime = startTime.HasValue ? startTime.Value : DateTime.Now;
		waitPlayMode = playMode;
		isWaiting = true;
		RefreshWaitTime();
		InvokeRepeating("RefreshWaitTime", 1f, 1f);
	}

	public void OnStartWaiting()
	{
		objWaiting.SetActive(true);
		if (OnButtonDisable != null)
		{
			OnButtonDisable(true, false);
		}
	}

	/// <summary>
	/// true when the user goes back to the wait room: the lobby stops showing the wait and the
	/// buttons come back.
	/// </summary>
	public void OnDisableObjects(bool isDisable)
	{
		objWaiting.SetActive(!isDisable);
		if (!isDisable)
		{
			return;
		}

		isWaiting = false;
		CancelInvoke("RefreshWaitTime");
		if (OnButtonDisable != null)
		{
			OnButtonDisable(false, false);
		}
	}

	public void ShowBlockingPopUp()
	{
		PopUpControl.inst.AlertNoCallback(LocalizationDB.StringFormat("{0}\\n찾는 중", waitPlayMode.GetName()));
	}

	private void RefreshWaitTime()
	{
		TimeSpan elapsed = DateTime.Now - waitStartTime;
		lbWaitTime.text = string.Format("{0:00}:{1:00}", (int)elapsed.TotalMinutes, elapsed.Seconds);
	}
}
