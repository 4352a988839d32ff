using System.Text;
using UnityEngine;

/// <summary>
/// The credits opened from the settings, with the scenario tasks the user has cleared.
/// </summary>
public class Lobby_Setting_Info_Credits : MonoBehaviourInstance<Lobby_Setting_Info_Credits>
{
	public UILabel lbCredits;

	public void RefeshTotalUIDataInThisPanel()
	{
		StringBuilder text = new StringBuilder(LocalizationDB.Dynamic("크레딧"));
		foreach (int task in LobbyResult.clearedTasksForCredit)
		{
			text.AppendLine();
			text.Append(LocalizationDB.StringFormat("{0}번 과제 완료", task));
		}
		lbCredits.text = text.ToString();
	}
}
