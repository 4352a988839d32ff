using System;
using UnityEngine;

/// <summary>
/// The mark of a dead character, counting down the time until it recovers. When the time has run
/// out the mark hides and calls back once.
/// </summary>
public class CharacterDeadMark : MonoBehaviour
{
	private float remainSeconds;
	private bool counting;
	private Action onRecovered;

	public void StartDeadMark(long seconds, Action onRecovered)
	{
		remainSeconds = seconds;
		counting = true;
		this.onRecovered = onRecovered;
		gameObject.SetActive(true);
		Refresh();
	}

	private void Update()
	{
		if (!counting)
		{
			return;
		}

		remainSeconds -= Time.deltaTime;
		if (remainSeconds > 0f)
		{
			Refresh();
			return;
		}

		counting = false;
		gameObject.SetActive(false);
		Action callback = onRecovered;
		onRecovered = null;
		if (callback != null)
		{
			callback();
		}
	}

	private void Refresh()
	{
		TimeSpan remain = TimeSpan.FromSeconds(Math.Ceiling(remainSeconds));
		GameUtil.Bind<UILabel>(transform, "Time").text = string.Format("{0:00}:{1:00}:{2:00}", (int)remain.TotalHours, remain.Minutes, remain.Seconds);
	}
}
