// Stands in for NGUI's click receivers (UIButtonColor, UIButton, UIButtonMessage, UIEventListener, UIKeyBinding, UICenterOnClick): a tap is a call of OnClick.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Tints its widget as it is pressed; nothing is drawn here.</summary>
public class UIButtonColor : MonoBehaviour
{
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] bool mTouchable = true;
	[SerializeField] string mNormalSprite = "";

	/// <summary>False stops the object taking taps (NGUI turns its collider off), so none of its click receivers run.</summary>
	public bool isEnabled
	{
		get { return enabled && mTouchable; }
		set { mTouchable = value; }
	}

	/// <summary>The sprite the button shows when not pressed: its UISprite's.</summary>
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			GetComponent<UISprite>().spriteName = value;
		}
	}

	/// <summary>Whether the object takes taps: one whose collider is off, or whose UIButton was switched off by isEnabled, does not.</summary>
	internal static bool Touchable(GameObject go)
	{
		UIButton button;
		Collider collider;
		if (go.TryGetComponent(out collider) && !collider.enabled) return false;
		return !go.TryGetComponent(out button) || button.mTouchable;
	}

	void OnClick()
	{
		if (isEnabled && Touchable(gameObject)) EventDelegate.Execute(onClick);
	}

	public override string ToString()
	{
		return "UIButton " + (isEnabled ? "enabled" : "disabled");
	}
}

/// <summary>On a tap, sends functionName to the target object (itself when none) with the tapped object.</summary>
public class UIButtonMessage : MonoBehaviour
{
	/// <summary>Not filled in as scene data: none means the object itself.</summary>
	[NonSerialized] public GameObject target;
	public string functionName = "";

	void OnClick()
	{
		if (!enabled || !UIButton.Touchable(gameObject) || string.IsNullOrEmpty(functionName)) return;
		GameObject receiver = target != null ? target : gameObject;
		receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	/// <summary>The object's listener, added when it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener;
		if (!go.TryGetComponent(out listener)) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	void OnClick()
	{
		if (onClick != null && UIButton.Touchable(gameObject)) onClick(gameObject);
	}
}

/// <summary>While enabled, its key taps the object it sits on.</summary>
public class UIKeyBinding : MonoBehaviour
{
	public KeyCode keyCode = KeyCode.None;

	void Update()
	{
		if (keyCode != KeyCode.None && Input.GetKeyDown(keyCode))
			gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>A tap springs the scroll view above so that this item stands at its centre, moved by addPositionX.</summary>
public class UICenterOnClick : MonoBehaviour
{
	public bool isAbleCenter;
	public float addPositionX;

	void OnClick()
	{
		if (!isAbleCenter) return;
		UIScrollView scrollView = GetComponentInParent<UIScrollView>();
		if (scrollView == null) return;
		Vector3 itemPos = Vector3.zero;
		for (Transform t = transform; t != null && t != scrollView.transform; t = t.parent) itemPos += t.localPosition;
		Vector3 target = scrollView.transform.localPosition;
		if (scrollView.movement == UIScrollView.Movement.Horizontal) target.x = -itemPos.x + addPositionX;
		else target.y = -itemPos.y;
		SpringPanel.Begin(scrollView.gameObject, target, 8f);
	}
}
