using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A paged list of buttons. Left and right move along the buttons; past the first or last one the
/// previous or next page is asked for and the cursor comes in from the other end. Up and down leave
/// through the links.
/// </summary>
public class PageCursorNode : CursorNode
{
	private readonly List<Transform> buttons;
	private readonly Action beforePage;
	private readonly Action nextPage;

	private int index = 0;

	public PageCursorNode(Transform transform, List<Transform> buttons, Action beforePage, Action nextPage) : base(transform)
	{
		this.buttons = buttons;
		this.beforePage = beforePage;
		this.nextPage = nextPage;
	}

	public override void Enter()
	{
		index = 0;
	}

	public override CursorNode Move(CursorMover mover)
	{
		if (mover == CursorMover.LEFT)
		{
			if (--index < 0)
			{
				index = buttons.Count - 1;
				beforePage();
			}
			return this;
		}
		if (mover == CursorMover.RIGHT)
		{
			if (++index >= buttons.Count)
			{
				index = 0;
				nextPage();
			}
			return this;
		}
		return base.Move(mover);
	}

	public override Transform GetTarget()
	{
		return buttons[index];
	}
}
