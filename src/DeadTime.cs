/*
 * Turns its game object off deadTime seconds after each time it is enabled.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class DeadTime : MonoBehaviour 
{
	public DeadTime()
	{
	}

	public virtual void OnEnable ()
	{
		// Invoke finds disable by name, so renaming that method stops this timer.
		Invoke("disable", deadTime);
	}

	public virtual void disable ()
	{
		this.gameObject.SetActive(false);
	}

	public virtual void Main ()
	{
	}
}
