using UnityEngine;

/// <summary>
/// The main screen's background: the ready picture (versus or scenario) shown while a match is
/// prepared, and the torn-paper cover that ends it.
/// </summary>
public class Lobby_Main_BG : MonoBehaviourInstance<Lobby_Main_BG>
{
	private GameObject objReadyVersus;
	private GameObject objReadyScenario;
	private GameObject objTearPaper;

	private void Awake()
	{
		objReadyVersus = transform.FindChild("Obj_Main_BG_Ready_Versus").gameObject;
		objReadyScenario = transform.FindChild("Obj_Main_BG_Ready_Scenario").gameObject;
		objTearPaper = transform.FindChild("Obj_Main_BG_TearPaper").gameObject;
		Return_ShowReady();
		objTearPaper.SetActive(false);
	}

	public void ShowReady_VersusOrScenario(bool isVersus)
	{
		objReadyVersus.SetActive(isVersus);
		objReadyScenario.SetActive(!isVersus);
		objTearPaper.SetActive(true);
	}

	public void Return_ShowReady()
	{
		objReadyVersus.SetActive(false);
		objReadyScenario.SetActive(false);
	}

	/// <summary>
	/// Takes the torn-paper cover away, fading it out when isFade is set.
	/// </summary>
	public void EndTearPaper(bool isFade)
	{
		Return_ShowReady();
		if (isFade && objTearPaper.activeInHierarchy)
		{
			objTearPaper.GetComponent<FadeControl>().FadeOut();
		}
		else
		{
			objTearPaper.SetActive(false);
		}
	}

	public void SetPanelAlpha(float alpha)
	{
		GetComponent<UIPanel>().alpha = alpha;
	}
}
