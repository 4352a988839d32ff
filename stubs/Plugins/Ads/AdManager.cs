// Stands in for the ad service: it shows no ad and grants nothing.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	static AdManager instance;

	public static AdManager inst
	{
		get
		{
			if (instance == null) instance = new GameObject("AdManager").AddComponent<AdManager>();
			return instance;
		}
	}

	/// <summary>Would show an ad and reward the user after it; no ad is shown, so nothing follows.</summary>
	public void Play()
	{
		Debug.Log("[AdManager] no ad to show");
	}
}
