using System;
using UnityEngine;

/// <summary>
/// The device back key in the lobby. A return action set by a screen runs first; otherwise
/// GlobalData.BackKeyStatusInScence says what the key does: close the top panel, or ask to quit.
/// </summary>
public class BackKeyControl : MonoBehaviourInstance<BackKeyControl>
{
	private Action returnAction;

	public void SetReturnAction(Action action)
	{
		returnAction = action;
	}

	public void ClearReurnAction()
	{
		returnAction = null;
	}

	private void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Escape))
		{
			return;
		}

		if (returnAction != null)
		{
			returnAction();
			return;
		}

		switch (GlobalData.BackKeyStatusInScence)
		{
		case BackKeyStatus.CLOSE:
			LayerControl.Instance.CloseLastPanel();
			break;
		case BackKeyStatus.QUIT:
			if (!PopUpControl.inst.IsOpen())
			{
				PopUpControl.inst.TwoButtonAlert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("게임을 종료하시겠습니까?"), GlobalData.QuitApplication, null);
			}
			break;
		}
	}
}
