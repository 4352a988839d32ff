using UnityEngine;

/// <summary>
/// The terms of service page opened from the settings. Its text shows only while the page is fully
/// open: LayerControl calls the two methods after the show animation and before the close one.
/// </summary>
public class Lobby_Setting_Info_AccessTerms : MonoBehaviourInstance<Lobby_Setting_Info_AccessTerms>
{
	public UILabel lbAccessTermsDesc;

	public void SetActiveOn_AccessTerms_Desc()
	{
		lbAccessTermsDesc.text = LocalizationDB.Dynamic("이용약관");
		lbAccessTermsDesc.gameObject.SetActive(true);
	}

	public void SetActiveFalse_AccessTerms_Desc()
	{
		lbAccessTermsDesc.gameObject.SetActive(false);
	}
}
