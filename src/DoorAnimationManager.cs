/*
 * Drives a door transition on a UI panel. PlayStart fires the "Close" trigger only when GlobalData
 * reports the Lobby scene as loaded. PlayEnd plays "open" unless the Lobby or Title scene is
 * loaded. PlayAnimation plays a named state after a delay. When no animator is assigned, start and
 * end hide the object instead, and inst exposes whichever instance was last assigned to it.
 */
using UnityEngine;
using System.Collections;

public class DoorAnimationManager : MonoBehaviour
{
	[SerializeField]
	private Animator	animator;
	[SerializeField]
	private UIWidget	animPanel;

	private static DoorAnimationManager	instance	= null;
	
	public static DoorAnimationManager	inst		{ get { return instance; } set { instance = value; } }
	
	private void OnDestroy()
	{
		// On destroy, every child UITexture has its mainTexture cleared, so this component no
		// longer references those textures.
		UITexture[] textures = GetComponentsInChildren<UITexture>();
		for (int i = 0; textures != null && i < textures.Length; ++i)
		{
			if (textures[i].mainTexture != null)
				textures[i].mainTexture = null;
		}
	}

	public UILabel doorLabel;
	public UILabel doorEffectLabel;

	public void ChangeLabel(string text)
	{
		doorLabel.text = text;
		doorEffectLabel.text = text;
	}

	public void PlayStart()
	{
		if (GlobalData.IsLoadedScene(SceneName.Lobby) == false)
			return;
		if (animator == null)
		{
			Delete();
			return;
		}
			
		animator.SetTrigger("Close");
		// Setting alpha to 1 makes the panel visible as the animation begins; PlayIdle and
		// playAnimation do the same.
		this.animPanel.alpha = 1f;
	}

	public void PlayIdle()
	{
		animator.SetTrigger("Idle");
		this.animPanel.alpha = 1f;
	}

	public void PlayEnd()
	{
		if (GlobalData.IsLoadedScene(SceneName.Lobby) == true || GlobalData.IsLoadedScene(SceneName.Title) == true)
			return;
		
		if(animator == null)
		{
			Delete();
			return;
		}
		
		animator.Play("open");
	}

	public void PlayAnimation(string key, float ms)
	{
		StartCoroutine(playAnimation(key, ms * 0.001f));
	}
	
	/// <summary>
	/// The delay is in seconds here; PlayAnimation converts milliseconds, e.g. 1500 ms waits 1.5 s.
	/// </summary>
	private IEnumerator playAnimation(string key, float delaySeconds)
	{
		yield return new WaitForSeconds(delaySeconds);
		this.animPanel.alpha = 1f;
		animator.Play(key); 
	}

	public void Delete()
	{
		// Deactivates the object instead of destroying it, so inst can still point to it.
		gameObject.SetActive(false);
	}
}
