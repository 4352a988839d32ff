/*
 * Shows a dimming backdrop and a fading spinner while the loading panel is open, and hides both
 * when the panel closes or first wakes.
 */
using UnityEngine;

public class IngameLoading : Ingame_Panel<IngameLoading>
{

	public GameObject backShade;
	public GameObject spinner;
    public TweenAlpha spinnerTween;
    
	protected override void _Awake()
	{
		SetOption(Options.OpenableAfterEndGame);
        spinnerTween = spinner.GetComponent<TweenAlpha>();
        activeOff();
	}

    protected override void OnOpen()
    {
        activeOn();
    }

    protected override void OnClose()
    {
        activeOff();
    }


    void activeOn()
    {
        // Resetting first restarts the fade from its start on every open, rather than continuing
        // from where the last one stopped.
        spinnerTween.ResetToBeginning();
        spinnerTween.PlayForward();
        backShade.SetActive(true);
        spinner.SetActive(true);
    }

    void activeOff()
    {
        backShade.SetActive(false);
        spinner.SetActive(false);
    }
}
