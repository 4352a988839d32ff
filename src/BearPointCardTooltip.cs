/*
 * Builds placeholder reward lists for silver and gold card draws, and shows a small text tooltip.
 * DummyReward rolls a number from 1 to 1000 for each slot and maps it through cumulative
 * thresholds to a reward enum. The enum extension methods then turn that value into a sprite name
 * and a localized label, which are packed into a DummyRewardResult. Gold draws can instead give a
 * character the player does not own, chosen by checking against the passed list. The tooltip is
 * shown and hidden only by changing widget alpha.
 */
using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;

public class BearPoindCardTooltip : MonoBehaviour
{
    public UILabel label;
    public UIWidget widget;
    public Transform pos;
    
    /// <summary>
    /// Places the tooltip 30 units right of the target's local position, at the same height, and
    /// the Vector2 assignment sets local z to 0. The parameter shadows the field, so this.pos is
    /// the tooltip anchor and pos is the target.
    /// </summary>
    public void Show(string text, Transform pos)
    {
        label.text = text;
        this.pos.localPosition = new Vector2(pos.localPosition.x + 30f, pos.localPosition.y);
        widget.alpha = 1;
    }

    public void ShowTitle(string text)
    {
        label.text = text;
        this.pos.localPosition = new Vector2(277f, 264f);
        widget.alpha = 1;
    }


    public void Hide()
    {
        label.text = string.Empty;
        widget.alpha = 0;
    }
}

public static class SilverRewardDummyTypeExtension
{
    /// <summary>
    /// Each reward kind uses one sprite whatever its amount, and any unlisted value returns an
    /// empty string.
    /// </summary>
    public static string GetRewardSprite(this SilverRewardDummyType type)
    {
        switch (type)
        {
            case SilverRewardDummyType.GEM_300:
            case SilverRewardDummyType.GEM_20:
                return "Lobby_Shop_Item_GMIP002";
            case SilverRewardDummyType.GOLD_400:
            case SilverRewardDummyType.GOLD_100:
                return "Lobby_Shop_Item_GDGM002";
            case SilverRewardDummyType.BOXSET_20:
            case SilverRewardDummyType.BOXSET_3:
                return "Lobby_StartOpt_Icon_item";
            default:
                return string.Empty;
        }
    }

    public static string GetRewardLabel(this SilverRewardDummyType type)
    {
        // Two values of the same kind share one format string and differ only in the number passed
        // in.
        switch (type)
        {
            case SilverRewardDummyType.GEM_300:
                return LocalizationDB.StringFormat("보석 {0}개", 300);
            case SilverRewardDummyType.GEM_20:
                return LocalizationDB.StringFormat("보석 {0}개", 20);
            case SilverRewardDummyType.GOLD_400:
                return LocalizationDB.StringFormat("금화 {0}개", 400);
            case SilverRewardDummyType.GOLD_100:
                return LocalizationDB.StringFormat("금화 {0}개", 100);
            case SilverRewardDummyType.BOXSET_20:
                return LocalizationDB.StringFormat("보급상자 3종 각 {0}개씩", 20);
            case SilverRewardDummyType.BOXSET_3:
                return LocalizationDB.StringFormat("보급상자 3종 각 {0}개씩", 3);
            default:
                return string.Empty;
        }
    }
}

public static class GoldRewardDummyTypeExtension
{
    /// <summary>
    /// CHARACTER is not listed here or in GetRewardLabel, so it gets an empty sprite and an empty
    /// label. Character rewards are built directly in CreateGoldCardRewards instead.
    /// </summary>
    public static string GetRewardSprite(this GoldRewardDummyType type)
    {
        switch (type)
        {
            case GoldRewardDummyType.GEM_500:
            case GoldRewardDummyType.GEM_130:
                return "Lobby_Shop_Item_GMIP002";
            case GoldRewardDummyType.GOLD_5000:
                return "Lobby_Shop_Item_GDGM002";
            case GoldRewardDummyType.BOXSET_30:
            case GoldRewardDummyType.BOXSET_15:
                return "Lobby_StartOpt_Icon_item";
            default:
                return string.Empty;
        }
    }

    public static string GetRewardLabel(this GoldRewardDummyType type)
    {
        switch (type)
        {
            case GoldRewardDummyType.GEM_500:
                return LocalizationDB.StringFormat("보석 {0}개", 500);
            case GoldRewardDummyType.GEM_130:
                return LocalizationDB.StringFormat("보석 {0}개", 130);
            case GoldRewardDummyType.GOLD_5000:
                return LocalizationDB.StringFormat("금화 {0}개", 5000);
            case GoldRewardDummyType.BOXSET_30:
                return LocalizationDB.StringFormat("보급상자 3종 각 {0}개씩", 30);
            case GoldRewardDummyType.BOXSET_15:
                return LocalizationDB.StringFormat("보급상자 3종 각 {0}개씩", 15);
            default:
                return string.Empty;
        }
    }
}

public static class DummyReward
{
	private static readonly int DUMMY_COUNT = 5; // 가챠 더미 횟수
	
	/// <summary>
	/// The thresholds are cumulative upper bounds, tested in order. Each tier's share is its bound
	/// minus the one before it, for example 21 - 11 = 10 rolls out of 1000.
	/// </summary>
	private static readonly int FIRST_REWARD = 11; // 1.1%
	private static readonly int SECOND_REWARD = 21; // 1.0%
	private static readonly int THIRD_REWARD = 131; // 11%
	private static readonly int FOURTH_REWARD = 321; // 19%
	private static readonly int FIFTH_REWARD = 611; // 29%
	//나머지 38.9%
	public static List<DummyRewardResult> CreateSliverCardRewards()
	{
		var rewards = new List<DummyRewardResult>();

		for (int i = 0; i < DUMMY_COUNT; i++)
		{
			// The int overload of Range excludes the upper bound, so rand runs from 1 to 1000.
			// Example: a roll of 200 is above 131 but not above 321, so it gives BOXSET_3.
			var rand        = UnityEngine.Random.Range(1, 1001);
			SilverRewardDummyType dummyType;

			if (rand <= FIRST_REWARD)
				dummyType = SilverRewardDummyType.GEM_300;
			else if (rand <= SECOND_REWARD)
				dummyType= SilverRewardDummyType.BOXSET_20;
			else if (rand <= THIRD_REWARD)
				dummyType = SilverRewardDummyType.GEM_20;
			else if (rand <= FOURTH_REWARD)
				dummyType = SilverRewardDummyType.BOXSET_3;
			else if (rand <= FIFTH_REWARD)
				dummyType = SilverRewardDummyType.GOLD_400;
			else
				dummyType = SilverRewardDummyType.GOLD_100;

			rewards.Add(new DummyRewardResult(dummyType.GetRewardSprite(), 0, dummyType.GetRewardLabel()));
		}

		return rewards;
	}

	public static List<DummyRewardResult> CreateGoldCardRewards(List<Character> ownCharacters)
	{
		var rewards = new List<DummyRewardResult>();

		for (int i = 0; i < DUMMY_COUNT; i++)
		{
			var rand        = UnityEngine.Random.Range(1, 1001);
			GoldRewardDummyType dummyType;

			if (rand <= FIRST_REWARD)
			{
				int characterClass = ChooseRandomCharacterClass(ownCharacters);

				// A result of 0 means no unowned class was found, so the slot falls back to
				// GEM_500, the same reward as the second tier.
				if (characterClass == 0)
				{
					dummyType = GoldRewardDummyType.GEM_500;
				}
				else
				{
					// A character reward has an empty sprite, the class number and the character
					// name. The continue skips the generic add below, so the slot is added only
					// once.
					rewards.Add(new DummyRewardResult(string.Empty, characterClass, GameDB.character.GetCharacterName(characterClass)));
					continue;
				}
			}
			else if (rand <= SECOND_REWARD)
				dummyType = GoldRewardDummyType.GEM_500;
			else if (rand <= THIRD_REWARD)
				dummyType = GoldRewardDummyType.BOXSET_30;
			else if (rand <= FOURTH_REWARD)
				dummyType = GoldRewardDummyType.GEM_130;
			else if (rand <= FIFTH_REWARD)
				dummyType = GoldRewardDummyType.GOLD_5000;
			else
				dummyType = GoldRewardDummyType.BOXSET_15;

			rewards.Add(new DummyRewardResult(dummyType.GetRewardSprite(), 0, dummyType.GetRewardLabel()));
		}

		return rewards;
	}

	/// <summary>
	/// Makes GetCharacterCount() + 1 independent draws of a class from 1 to that count and returns
	/// the first one that no owned character matches. Draws can repeat, so the method returns 0
	/// whenever every draw lands on an owned class, and it always returns 0 when every class is
	/// owned.
	/// </summary>
	public static int ChooseRandomCharacterClass(List<Character> ownCharacters)
	{
		for (int i = 0; i < GameDB.character.GetCharacterCount() + 1; i++)
		{
			var randomNum = UnityEngine.Random.Range(1, GameDB.character.GetCharacterCount() + 1);
			if (!ownCharacters.Exists(ch => ch.characterClass == randomNum))
			{
				return randomNum;
			}
		}
		return 0;
	}
}

public class DummyRewardResult
{
	/// <summary>
	/// These fields are set only in the constructor and exposed through getters alone, so a result
	/// never changes after it is created.
	/// </summary>
	private string spriteName;
	private int characterClass;
	private string label;

	public DummyRewardResult(string spriteName, int characterClass, string label)
	{
		this.spriteName = spriteName;
		this.label = label;
		this.characterClass = characterClass;
	}

	public int CharacterClass
	{
		get { return characterClass; }
	}

	public string SpriteName
	{
		get { return spriteName; }
	}

	public string LabelText
	{
		get { return label; }
	}
}
