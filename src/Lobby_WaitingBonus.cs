using System;
using UnityEngine;

/// <summary>
/// The waiting-time mark of queue matches: shown from the start of the wait until it ends, in the
/// wait room or on the lobby's main screen.
/// </summary>
public class Lobby_WaitingBonus : MonoBehaviourInstance<Lobby_WaitingBonus>
{
	private static readonly Vector3 WAITROOM_POSITION = new Vector3(0f, -250f, 0f);
	private static readonly Vector3 LOBBY_POSITION = new Vector3(0f, 250f, 0f);

	private DateTime waitStartTime;
	private GameObject objBonus;
	private UILabel lbWaitTime;

	private void Awake()
	{
		objBonus = transform.FindChild("Obj_WaitingBonus").gameObject;
		lbWaitTime = transform.FindChild("Obj_WaitingBonus/Label_WaitingBonus_Time").GetComponent<UILabel>();
		objBonus.SetActive(false);
	}

	public void StartTimer(DateTime? startTime)
	{
		waitStartTime = startTime.HasValue ? startTime.Value : DateTime.Now;
		objBonus.SetActive(true);
		RefreshWaitTime();
		InvokeRepeating("RefreshWaitTime", 1f, 1f);
	}

	public void StopTimer()
	{
		CancelInvoke("RefreshWaitTime");
		objBonus.SetActive(false);
	}

	public void UpdatePosition(bool isInWaitRoom)
	{
		objBonus.transform.localPosition = isInWaitRoom ? WAITROOM_POSITION : LOBBY_POSITION;
	}

	private void RefreshWaitTime()
	{
		TimeSpan elapsed = DateTime.Now - waitStartTime;
		lbWaitTime.text = string.Format("{0:00}:{1:00}", (int)elapsed.TotalMinutes, elapsed.Seconds);
	}
}
