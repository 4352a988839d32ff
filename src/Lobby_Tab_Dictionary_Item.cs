using UnityEngine;

/// <summary>
/// The item list of the dictionary.
/// </summary>
public class Lobby_Tab_Dictionary_Item : MonoBehaviour
{
	public static Lobby_Tab_Dictionary_Item Instance { get; set; }

	/// <summary>
	/// Ends setting the list up once the tab shows: items in order, scrolled to the top.
	/// </summary>
	public void EndInit()
	{
		transform.FindChild("Scroll_Dictionary_Item/Grid_Dictionary_Item").GetComponent<UIGrid>().Reposition();
		transform.FindChild("Scroll_Dictionary_Item").GetComponent<UIScrollView>().ResetPosition();
	}
}
