using System;
using UnityEngine;

/// <summary>
/// A list screen of the later lobby's menu, with category tabs. Open shows it, has it fetch its
/// data once, then shows the asked category; a tab change afterwards needs no new request.
/// </summary>
public abstract class ContainerView : MonoBehaviour
{
	public int selectedCategory { get; protected set; }

	public abstract void ShowCategory(int category);

	protected virtual void RequestData(Action<bool> callback = null)
	{
		if (callback != null)
		{
			callback(true);
		}
	}

	public void Open(int category)
	{
		gameObject.SetActive(true);
		RequestData(result => ShowCategory(category));
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
