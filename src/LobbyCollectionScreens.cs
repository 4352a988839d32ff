using UnityEngine;

/// <summary>
/// What the lobby scene holds for the later collection screen: the container (closed) with its
/// inven, housing and story views (hidden until shown, the story on its list) and its tabs wired
/// to OnSelctTab; an inventory item's tap calls its onClick. Children looked up by name are made
/// when looked up.
/// </summary>
public static class LobbyCollectionScreens
{
	private static readonly string[] tabs = { "inven", "housing", "story" };

	public static CollectionContainerView Create(Transform parent)
	{
		GameObject view = Child(parent, "CollectionContainerView");
		view.SetActive(false);
		CollectionContainerView container = view.AddComponent<CollectionContainerView>();
		container.view.Add(AddView<LobbyCollectionViewInven>(view.transform, CollectionCategory.Inven));
		container.view.Add(AddView<LobbyCollectionViewHousing>(view.transform, CollectionCategory.Housing));
		container.view.Add(AddView<LobbyCollectionViewStory>(view.transform, CollectionCategory.Story));
		view.transform.Find("Story/Detail").gameObject.SetActive(false);
		foreach (string tab in tabs)
		{
			Transform button = view.transform.Find("Tab/" + tab);
			ButtonProperty property = button.GetComponent<ButtonProperty>();
			property.optionText = tab;
			EventDelegate.Add(button.GetComponent<UIButton>().onClick, () => container.OnSelctTab(property));
		}

		// The inventory's item prefab: its button sends the tap to the item's onClick.
		GameObject item = Resources.Load<GameObject>("PoolPrefab/LobbyPrefab/InvenItem");
		UIButtonMessage itemMessage;
		if (!item.TryGetComponent(out itemMessage))
		{
			item.AddComponent<UIButtonMessage>().functionName = "onClick";
		}
		return container;
	}

	private static LobbyCollectionView AddView<T>(Transform parent, CollectionCategory category) where T : LobbyCollectionView
	{
		GameObject go = Child(parent, category.ToString());
		go.SetActive(false);
		T view = go.AddComponent<T>();
		view.category = category;
		return view;
	}

	private static GameObject Child(Transform parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent, false);
		return child;
	}
}
