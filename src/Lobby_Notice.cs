using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The promotion notices panel, showing one notice of promotions at a time.
/// </summary>
public class Lobby_Notice : Lobby_Panel_Parent
{
	public static Lobby_Notice Instance { get; set; }

	public List<Notice> promotions;

	private int selectedNoticeIndex;

	public int Selected_Notice_Index
	{
		set
		{
			selectedNoticeIndex = value;
			transform.FindChild("Label_Notice_Page").GetComponent<UILabel>().text = string.Format("{0}/{1}", selectedNoticeIndex + 1, promotions.Count);
		}
		get { return selectedNoticeIndex; }
	}
}
