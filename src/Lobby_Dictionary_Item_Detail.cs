using UnityEngine;

/// <summary>
/// The detail panel of one dictionary item.
/// </summary>
public class Lobby_Dictionary_Item_Detail : Lobby_Panel_Parent
{
	public static Lobby_Dictionary_Item_Detail Instance { get; set; }

	/// <summary>
	/// Lets the item picture go when the panel closes.
	/// </summary>
	public void OnDisableTex()
	{
		transform.FindChild("Texture_Dictionary_Item_Detail").GetComponent<UITexture>().mainTexture = null;
	}
}
