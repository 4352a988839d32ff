using UnityEngine;

/// <summary>
/// The dictionary panel; its tab decides which list shows.
/// </summary>
public class Lobby_Tab_Dictionary : Lobby_Panel_Parent
{
	public static Lobby_Tab_Dictionary Instance { get; set; }

	public enum PanelDictionaryTabType
	{
		NONE,
		ITEM
	}

	private PanelDictionaryTabType eTabDicType = PanelDictionaryTabType.NONE;

	public PanelDictionaryTabType Tab_Dic_Panel_Type
	{
		set
		{
			eTabDicType = value;
			Lobby_Tab_Dictionary_Item.Instance.gameObject.SetActive(eTabDicType == PanelDictionaryTabType.ITEM);
		}
		get { return eTabDicType; }
	}
}
