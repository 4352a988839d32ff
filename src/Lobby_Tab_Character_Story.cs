using UnityEngine;

/// <summary>
/// STORY tab of the character panel: the selected character's name and profile text.
/// </summary>
public class Lobby_Tab_Character_Story : MonoBehaviour
{
	private static Lobby_Tab_Character_Story instance;
	public static Lobby_Tab_Character_Story Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	private UILabel lbStoryName;
	private UILabel lbStoryDesc;

	public void InitConnectObject()
	{
		lbStoryName = transform.FindChild("Label_Character_Story_Name").GetComponent<UILabel>();
		lbStoryDesc = transform.FindChild("Label_Character_Story_Desc").GetComponent<UILabel>();
	}

	public void RefeshTotalUIDataInThisPanel()
	{
		lbStoryName.text = LobbyResult.selectedChar.CharData.Name;
		lbStoryDesc.text = LobbyResult.selectedChar.CharData.Profile;
	}
}
