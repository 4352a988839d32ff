using System.Collections.Generic;
using UnityEngine;
using WindowsInput;

/// <summary>
/// Moves a cursor over a graph of nodes with the arrow keys while its state is current. The nodes
/// are made on first entry (InitNodes); each entry starts at the default node. The cursor is an
/// object named "Cursor" put under the node it stands on, hidden on invisible nodes.
/// </summary>
public abstract class BaseCursorController : IKeyController
{
	private static readonly KeyValuePair<KeyCode, CursorMover>[] keys =
	{
		new KeyValuePair<KeyCode, CursorMover>(KeyCode.UpArrow, CursorMover.UP),
		new KeyValuePair<KeyCode, CursorMover>(KeyCode.DownArrow, CursorMover.DOWN),
		new KeyValuePair<KeyCode, CursorMover>(KeyCode.LeftArrow, CursorMover.LEFT),
		new KeyValuePair<KeyCode, CursorMover>(KeyCode.RightArrow, CursorMover.RIGHT),
	};

	private readonly Dictionary<string, CursorNode> tags = new Dictionary<string, CursorNode>();
	private bool isInitialized = false;
	private CursorNode current;
	private GameObject cursor;

	protected abstract void InitNodes();

	protected abstract CursorNode GetDefaultNode();

	protected void SetTag(string tag, CursorNode node)
	{
		tags[tag] = node;
	}

	public CursorNode GetCurrentNode()
	{
		return current;
	}

	public void EnterState()
	{
		if (!isInitialized)
		{
			InitNodes();
			isInitialized = true;
		}
		current = GetDefaultNode();
		current.Enter();
		ShowCursor();
	}

	public void ExitState()
	{
		if (cursor != null)
			cursor.SetActive(false);
	}

	public void UpdateKey()
	{
		foreach (var key in keys)
		{
			if (!WinInput.GetKeyDown(key.Key))
				continue;

			CursorNode next = current.Move(key.Value);
			if (next != null)
			{
				current = next;
				ShowCursor();
			}
		}
	}

	public void Release()
	{
		if (cursor != null)
			Object.Destroy(cursor);
	}

	private void ShowCursor()
	{
		if (cursor == null)
			cursor = new GameObject("Cursor");
		cursor.transform.SetParent(current.GetTarget());
		cursor.SetActive(!current.invisibleCursor);
	}
}
