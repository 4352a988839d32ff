using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Banned words of chat and speech, one a line in Resources/SwearWord; a text holding one of them
/// (any case) is refused.
/// </summary>
public partial class SwearWordManager : SingletonMonoBehaviour<SwearWordManager>
{
	private List<string> swearWords = new List<string>();

	protected override void OnAwakeSingleton()
	{
		TextAsset asset = Resources.Load<TextAsset>("SwearWord");
		if (asset == null)
			return;

		foreach (string line in asset.text.Split('\n'))
		{
			if (line.Trim().Length > 0)
				swearWords.Add(line.Trim());
		}
	}

	public bool IsSwearWordChat(string text)
	{
		return swearWords.Exists(word => text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0);
	}
}
