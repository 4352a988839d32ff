// Stands in for NGUI's value widgets (UIInput, UIToggle, UIProgressBar, UISlider): their values and the callbacks that follow a change.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum KeyboardType { Default, ASCIICapable, NumberPad, EmailAddress }

	[SerializeField] string mValue = "";

	public KeyboardType keyboardType = KeyboardType.Default;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	public string value
	{
		get { return mValue; }
		set
		{
			// As in NGUI, only a change of value reaches the input's label: what was typed, or nothing when cleared.
			if (mValue == (value ?? "")) return;
			mValue = value ?? "";
			UILabel label;
			if (TryGetComponent(out label)) label.text = mValue;
		}
	}

	/// <summary>Typing text and pressing return: the value becomes text, then onSubmit runs.</summary>
	public void Submit(string text)
	{
		value = text;
		EventDelegate.Execute(onSubmit);
	}

	public override string ToString()
	{
		return "UIInput \"" + mValue + "\"";
	}
}

/// <summary>An on/off switch; in a group (not 0) at most one is on, and a tap does not turn the one that is on off.</summary>
public class UIToggle : MonoBehaviour
{
	static readonly List<UIToggle> active = new List<UIToggle>();

	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] bool mIsOn;

	public bool value
	{
		get { return mIsOn; }
		set
		{
			if (mIsOn == value) return;
			if (value && group != 0)
			{
				foreach (UIToggle other in active.ToArray())
				{
					if (other != this && other.group == group) other.value = false;
				}
			}
			mIsOn = value;
			EventDelegate.Execute(onChange);
		}
	}

	/// <summary>Turns off every active toggle of the group.</summary>
	public static void Reset(int group)
	{
		foreach (UIToggle toggle in active.ToArray())
		{
			if (toggle.group == group) toggle.value = false;
		}
	}

	void OnEnable() { active.Add(this); }

	void OnDisable() { active.Remove(this); }

	void OnClick()
	{
		if (enabled && UIButton.Touchable(gameObject) && (group == 0 || !mIsOn)) value = !mIsOn;
	}

	public override string ToString()
	{
		return "UIToggle " + (mIsOn ? "on" : "off");
	}
}

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}

	public override string ToString()
	{
		return GetType().Name + " " + mValue.ToString("0.##", CultureInfo.InvariantCulture);
	}
}

public class UISlider : UIProgressBar
{
}
