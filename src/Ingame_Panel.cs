using System;
using UnityEngine;

/// <summary>
/// Base of the in-game panels. The instance is the one that woke; where none has yet, the first use
/// finds one in the scene or creates an object carrying T. A panel starts closed (inactive) unless it
/// is Static; once the game has ended only OpenableAfterEndGame panels open.
/// </summary>
public abstract class Ingame_Panel<T> : MonoBehaviour where T : Ingame_Panel<T>
{
	[Flags]
	public enum Options
	{
		None					= 0,
		Static					= 1 << 0,
		OpenableAfterEndGame	= 1 << 1,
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
		if (!HasOption(Options.Static))
			gameObject.SetActive(false);
	}

	protected virtual void _Awake() {}

	protected virtual void OnOpen() {}

	protected virtual void OnClose() {}

	protected void SetOption(Options option)
	{
		options |= option;
	}

	private bool HasOption(Options option)
	{
		return (options & option) == option;
	}

	public bool IsOpened()
	{
		return isOpened;
	}

	public void open()
	{
		if (Ingame.inst != null && Ingame.inst.game.IsEndGame && !HasOption(Options.OpenableAfterEndGame))
			return;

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
		if (!HasOption(Options.Static))
			gameObject.SetActive(false);
	}
}
