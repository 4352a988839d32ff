using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BlackSurvival.Model;

/// <summary>
/// The bear-point roulette spin: shows the gun that was bought, then the rewards it gave, and calls
/// back when the spin is over.
/// </summary>
public class Lobby_Ani_Roulette : MonoBehaviourInstance<Lobby_Ani_Roulette>
{
	const float ANI_TIME = 2f;

	public UISprite sprGun;
	public UILabel lbReward;

	public void StartAniRoulette(bool isOldGun, List<RouletteReward> rewards, Action onFinished)
	{
		sprGun.spriteName = isOldGun ? "Lobby_BearPoint_OldGun" : "Lobby_BearPoint_NewGun";

		var text = new System.Text.StringBuilder();
		for (int i = 0; i < rewards.Count; i++)
		{
			if (i > 0)
			{
				text.AppendLine();
			}
			text.AppendFormat("{0} x{1}", rewards[i].rouletteRewardType, rewards[i].amount);
		}
		lbReward.text = text.ToString();

		StartCoroutine(PlayRoulette(onFinished));
	}

	IEnumerator PlayRoulette(Action onFinished)
	{
		yield return new WaitForSeconds(ANI_TIME);
		if (onFinished != null)
		{
			onFinished();
		}
	}
}
