using System;
using UnityEngine;

/// <summary>
/// Base of the later-version lobby panels. The instance is the one that woke; where none has yet,
/// the first use finds one in the scene or creates an object carrying T. inst and Instance are the
/// same object.
/// </summary>
public abstract class Lobby_Panel<T> : MonoBehaviour where T : Lobby_Panel<T>
{
	[Flags]
	public enum Options
	{
		None		= 0,
		Closable	= 1 << 0,
	}

	private static T instance;

	private Options options = Options.None;
	private bool isOpened = false;

	public static T inst
	{
		get
		{
			if (instance == null)
				instance = MonoBehaviourInstance<T>.FindOrCreate();
			return instance;
		}
	}

	public static T Instance
	{
		get { return inst; }
	}

	private void Awake()
	{
		instance = (T)this;
		_Awake();
	}

	protected virtual void _Awake() {}

	protected virtual void OnOpen() {}

	protected virtual void OnClose() {}

	protected void SetOption(Options option)
	{
		options |= option;
	}

	public bool IsOpened()
	{
		return isOpened;
	}

	public void open()
	{
		gameObject.SetActive(true);
		isOpened = true;
		OnOpen();
	}

	public void close()
	{
		if (!isOpened)
			return;

		isOpened = false;
		OnClose();
		gameObject.SetActive(false);
	}
}
