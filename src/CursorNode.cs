using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One place the in-game cursor can stand on, with the node each direction leads to.
/// An invisible node draws no cursor (a root that only relays the first key press).
/// </summary>
public class CursorNode
{
	public readonly Transform transform;
	public bool invisibleCursor;

	private readonly Dictionary<CursorMover, CursorNode> links = new Dictionary<CursorMover, CursorNode>();

	public CursorNode(Transform transform)
	{
		this.transform = transform;
	}

	public void LinkNode(CursorMover mover, CursorNode node)
	{
		links[mover] = node;
	}

	/// <summary>
	/// The node the cursor stands on after a key press: a linked node, or null where none is linked.
	/// </summary>
	public virtual CursorNode Move(CursorMover mover)
	{
		CursorNode next;
		if (links.TryGetValue(mover, out next))
		{
			next.Enter();
			return next;
		}
		return null;
	}

	/// <summary>
	/// Called as the cursor comes onto this node.
	/// </summary>
	public virtual void Enter()
	{
	}

	/// <summary>
	/// Where the cursor is drawn while on this node.
	/// </summary>
	public virtual Transform GetTarget()
	{
		return transform;
	}
}
