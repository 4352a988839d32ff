using UnityEngine;

/// <summary>
/// A tab of a tab bar: pushing one shows it pushed and the other tabs of its bar released.
/// </summary>
public class ArchTabButton : MonoBehaviour
{
	private bool isPushed;

	public void PushButton()
	{
		foreach (ArchTabButton tab in transform.parent.GetComponentsInChildren<ArchTabButton>(true))
		{
			tab.isPushed = tab == this;
		}
	}

	public override string ToString()
	{
		return isPushed ? "pushed" : "released";
	}
}
