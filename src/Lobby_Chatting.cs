using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The wait room's chat window: the lines said in the room, newest last.
/// </summary>
public class Lobby_Chatting : MonoBehaviour
{
	public static Lobby_Chatting Instance { get; set; }

	private readonly List<string> chatLines = new List<string>();

	public void OnOpen()
	{
		gameObject.SetActive(true);
		RefreshChat();
	}

	public void CreateChat(string message)
	{
		chatLines.Add(message);
		RefreshChat();
	}

	public void Clear()
	{
		chatLines.Clear();
		RefreshChat();
	}

	/// <summary>
	/// A restricted room takes no typing.
	/// </summary>
	public void SetChatRestricted(bool isRestricted)
	{
		transform.FindChild("Input_Chatting").gameObject.SetActive(!isRestricted);
	}

	private void RefreshChat()
	{
		transform.FindChild("Label_Chatting").GetComponent<UILabel>().text = string.Join("\n", chatLines);
	}
}
