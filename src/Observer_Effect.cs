/*
 * Plays the trap-hit effect as one timed coroutine. The trap sprite starts below the panel, slides
 * up and fades in, and its frame animation begins at 0.3 s. At 0.5 s the sound plays and the
 * damage number appears. The animation then stops, the sprite fades out, and it is hidden about
 * 1.55 s after the start.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Observer_Effect : Ingame_Panel<Observer_Effect>
{
    public GameObject Attack_Trap;

    protected override void _Awake()
    {
        SetOption(Options.Static);
    }

    public void OnStartTrapEffect(int Damage)
    {
        StartCoroutine(ShowTrapEffect(Damage));
    }

    IEnumerator ShowTrapEffect(int Damage)
    {
        // The start position and the animation state are reset on every call, so a repeated
        // trigger replays the slide from y = -530 instead of continuing from where the last one
        // ended.
        Attack_Trap.transform.localPosition = new Vector2(0f, -530f);
        Attack_Trap.GetComponent<UISpriteAnimation>().enabled = false;
        Attack_Trap.GetComponent<UISpriteAnimation>().EndActive = true;
        Attack_Trap.SetActive(true);

        Attack_Trap.transform.DOLocalMoveY(0f, 0.4F, true).SetEase(Ease.InExpo);
        EffectControl.Play_Alpha_From_To(Attack_Trap, 0.2f, 0.0f, 1.0f);

        yield return new WaitForSeconds(0.3f);
        Attack_Trap.GetComponent<UISpriteAnimation>().enabled = true;

        yield return new WaitForSeconds(0.2f);
        SoundManager.Instance.PlaySoundFX(SoundFXType.SEARCH_TRAP);
        MonoBehaviourInstance<DamageEffect>.Instance.SetHitDamage(Damage, false, true);

        // These two waits together hold the hit pose for 0.55 s, after which the sprite animation
        // stops.
        yield return new WaitForSeconds(0.15f);
        yield return new WaitForSeconds(0.4f);
        Attack_Trap.GetComponent<UISpriteAnimation>().enabled = false;
        EffectControl.Play_Alpha_From_To(Attack_Trap, 0.5f, 1.0f, 0.0f);

        yield return new WaitForSeconds(0.5f);
        Attack_Trap.SetActive(false);
    }
}
