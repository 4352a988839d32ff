// Stands in for NGUI's NGUITools and UICamera: child creation and removal, the shared child sorting, the selected object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class NGUITools
{
	/// <summary>A copy of the prefab under parent, at the parent's origin, unrotated and unscaled.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab, parent.transform);
		go.layer = parent.layer;
		Transform t = go.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	/// <summary>Destroys every child; they leave the parent at once, so layouts made this frame no longer see them.</summary>
	public static void DestroyChildren(this Transform t)
	{
		while (t.childCount > 0)
		{
			GameObject child = t.GetChild(0).gameObject;
			child.transform.parent = null;
			UnityEngine.Object.Destroy(child);
		}
	}

	/// <summary>Orders a layout's children as its sorting says: by name, left to right, top to bottom, or the custom comparison.</summary>
	internal static void SortChildren(List<Transform> list, UIGrid.Sorting sorting, Comparison<Transform> custom)
	{
		Comparison<Transform> order = null;
		switch (sorting)
		{
			case UIGrid.Sorting.Alphabetic: order = (a, b) => string.CompareOrdinal(a.name, b.name); break;
			case UIGrid.Sorting.Horizontal: order = (a, b) => a.localPosition.x.CompareTo(b.localPosition.x); break;
			case UIGrid.Sorting.Vertical: order = (a, b) => b.localPosition.y.CompareTo(a.localPosition.y); break;
			case UIGrid.Sorting.Custom: order = custom; break;
		}
		if (order == null) return;
		List<Transform> sorted = list.OrderBy(t => t, Comparer<Transform>.Create(order)).ToList();
		list.Clear();
		list.AddRange(sorted);
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>The object last pressed.</summary>
	public static GameObject selectedObject;
}
