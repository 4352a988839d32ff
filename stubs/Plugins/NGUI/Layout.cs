// Stands in for NGUI's layout and scrolling (UIGrid, UITable, UIWrapContent, UIScrollView, SpringPanel): children ordered and placed, panels moved.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive;
	public Comparison<Transform> onCustomSort;

	/// <summary>The children to lay out, in the order the sorting gives.</summary>
	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		NGUITools.SortChildren(list, sorting, onCustomSort);
		return list;
	}

	/// <summary>Puts the children in sorting order, cell after cell, a new line after maxPerLine.</summary>
	public void Reposition()
	{
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; i++)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			Vector3 pos = list[i].localPosition;
			if (arrangement == Arrangement.Horizontal) { pos.x = along * cellWidth; pos.y = -across * cellHeight; }
			else { pos.x = across * cellWidth; pos.y = -along * cellHeight; }
			list[i].localPosition = pos;
			list[i].SetSiblingIndex(i);
		}
	}
}

/// <summary>Stacks its children top-down in sorting order, each below the last by its widget's height and the padding.</summary>
public class UITable : MonoBehaviour
{
	public UIGrid.Sorting sorting = UIGrid.Sorting.None;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;
	public Comparison<Transform> onCustomSort;

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		NGUITools.SortChildren(list, sorting, onCustomSort);
		float y = 0f;
		for (int i = 0; i < list.Count; i++)
		{
			Vector3 pos = list[i].localPosition;
			pos.x = padding.x;
			pos.y = y - padding.y;
			list[i].localPosition = pos;
			list[i].SetSiblingIndex(i);
			UIWidget widget;
			y = pos.y - (list[i].TryGetComponent(out widget) ? widget.height : 0) - padding.y;
		}
	}
}

/// <summary>
/// A list that reuses a few children for many rows: each child is placed itemSize apart and
/// onInitializeItem fills it with the row of its real index. Vertical rows count down from 0
/// (0, -1, -2 ...), horizontal ones up, as the ranges the screens set say.
/// </summary>
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public bool cullContent = true;
	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;

	public void SortAlphabetically()
	{
		List<Transform> list = Children();
		NGUITools.SortChildren(list, UIGrid.Sorting.Alphabetic, null);
		Lay(list);
	}

	public void SortBasedOnScrollMovement()
	{
		List<Transform> list = Children();
		NGUITools.SortChildren(list, IsHorizontal ? UIGrid.Sorting.Horizontal : UIGrid.Sorting.Vertical, null);
		Lay(list);
	}

	/// <summary>A range counting up from 0 is a horizontal list; else the scroll view's movement says.</summary>
	bool IsHorizontal
	{
		get
		{
			if (minIndex >= 0 && maxIndex > minIndex) return true;
			if (minIndex < 0) return false;
			UIScrollView scrollView = GetComponentInParent<UIScrollView>();
			return scrollView != null && scrollView.movement == UIScrollView.Movement.Horizontal;
		}
	}

	List<Transform> Children()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i));
		return list;
	}

	void Lay(List<Transform> list)
	{
		bool horizontal = IsHorizontal;
		for (int i = 0; i < list.Count; i++)
		{
			Transform t = list[i];
			t.SetSiblingIndex(i);
			t.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			int realIndex = horizontal ? i : -i;
			bool inRange = minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex);
			if (inRange && onInitializeItem != null) onInitializeItem(t.gameObject, i, realIndex);
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	/// <summary>The screens' lists scroll vertically unless told otherwise.</summary>
	public Movement movement = Movement.Vertical;
	Vector3 mStartPosition;
	Vector2 mStartOffset;

	void Awake()
	{
		mStartPosition = transform.localPosition;
		mStartOffset = GetComponent<UIPanel>().clipOffset;
	}

	/// <summary>Scrolls back to where the view started.</summary>
	public void ResetPosition()
	{
		SpringPanel spring;
		if (TryGetComponent(out spring)) spring.enabled = false;
		transform.localPosition = mStartPosition;
		GetComponent<UIPanel>().clipOffset = mStartOffset;
	}

	/// <summary>Springs the view so that the cell standing at y (a vertical list's cells are cellHeight apart) comes to its top.</summary>
	public void FocusPosition(float y, float cellHeight)
	{
		Vector3 target = mStartPosition;
		target.y -= y;
		SpringPanel.Begin(gameObject, target, 8f);
	}
}

/// <summary>Springs its panel to target: the panel moves there and its clip offset follows, so the content scrolls.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target;
	public float strength = 10f;
	public OnFinished onFinished;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel spring = go.GetComponent<SpringPanel>();
		spring.target = pos;
		spring.strength = strength;
		spring.onFinished = null;
		spring.enabled = true;
		return spring;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * Time.deltaTime));
		bool done = (after - target).sqrMagnitude < 1f;
		if (done) after = target;
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		panel.clipOffset = panel.clipOffset - (Vector2)(after - before);
		if (!done) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}
}
