/*
 * Base story panel whose SetStory overloads do nothing unless overridden; Close hides the
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StoryType : MonoBehaviour
{
	public virtual void SetStory(int charCode){}

	public virtual void Close()
	{
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Ignores recordType and calls the one-argument overload, so subclasses overriding only that
	/// still respond.
	/// </summary>
	public virtual void SetStory(int charCode, RecordType recordType) {
		SetStory(charCode);
	}
}
