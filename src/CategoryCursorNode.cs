using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of category tabs, each with the row of subtype checks it reveals below it. Left and right
/// move along the row the cursor is in; down goes from a tab to its first check and from the checks
/// out through the DOWN link; up goes from the checks back to their tab.
/// </summary>
public class CategoryCursorNode : CursorNode
{
	private readonly List<CursorNode> categories = new List<CursorNode>();
	private readonly List<CursorNode[]> subTypes = new List<CursorNode[]>();

	private int category = 0;
	private int subType = -1;

	public CategoryCursorNode(Transform transform) : base(transform)
	{
	}

	public void AddCategory(CursorNode category, CursorNode[] subTypes)
	{
		categories.Add(category);
		this.subTypes.Add(subTypes);
	}

	public override void Enter()
	{
		subType = -1;
	}

	public override CursorNode Move(CursorMover mover)
	{
		CursorNode[] row = subTypes[category];
		switch (mover)
		{
			case CursorMover.LEFT:
			case CursorMover.RIGHT:
				int step = mover == CursorMover.LEFT ? -1 : 1;
				if (subType < 0)
					category = Mathf.Clamp(category + step, 0, categories.Count - 1);
				else
					subType = Mathf.Clamp(subType + step, 0, row.Length - 1);
				return this;
			case CursorMover.DOWN:
				if (subType < 0 && row.Length > 0)
				{
					subType = 0;
					return this;
				}
				return base.Move(mover);
			case CursorMover.UP:
				if (subType >= 0)
				{
					subType = -1;
					return this;
				}
				return base.Move(mover);
		}
		return null;
	}

	public override Transform GetTarget()
	{
		if (subType < 0)
			return categories[category].GetTarget();
		return subTypes[category][subType].GetTarget();
	}
}
