using System.Collections;
using UnityEngine;

/// <summary>
/// The Title scene's root: walks the start-up entries, from choosing a server to loading the lobby,
/// showing the title of the entry under way. An entry that fails shows its message instead and is
/// never done, so the walk stays on it.
/// </summary>
public class Title : MonoBehaviour, InitializeProgressUIDelegate
{
	private UILabel progressLabel;

	void Awake()
	{
		progressLabel = transform.Find("Progress").GetComponent<UILabel>();
	}

	void Start()
	{
		GameInitializeHelper_Mono helper = GameInitializeHelper_Mono.Instance;
		helper.Retain();

		GameInitializeEntryBase[] entries =
		{
			new GameInitializeEntry_SelectServer(),
			new GameInitializeEntry_InitApp(),
			new GameInitializeEntry_LoadTable(),
			new GameInitializeEntry_Login(),
			new GameInitializeEntry_WebResource(),
			new GameInitializeEntry_LoadLobby(),
		};
		for (int i = 0; i < entries.Length; i++)
		{
			entries[i].Init(helper, this);
			if (i > 0)
			{
				entries[i - 1].SetNext(entries[i]);
			}
		}
		StartCoroutine(Walk(new GameInitializeSequence(entries[0]), helper));
	}

	IEnumerator Walk(GameInitializeSequence sequence, GameInitializeHelper_Mono helper)
	{
		foreach (GameInitializeEntryBase entry in sequence)
		{
			SetTitle(entry.title);
			entry.Start();
			while (!entry.IsDone())
			{
				yield return null;
			}
		}
		helper.Release();
	}

	public void SetTitle(string title)
	{
		progressLabel.text = LocalizationDB.Dynamic(title);
	}
}
