using System;
using BlackSurvival.Model;

/// <summary>
/// The character screens' questions: ownership, the entered character, and the recovery and ad
/// recharge times as text.
/// </summary>
public partial class Lobby_Data_Checker
{
	public bool IsPurchasedORFreeChar(Character character)
	{
		return character.characterPurchaseType == CharacterPurchaseType.PURCHASED || character.characterPurchaseType == CharacterPurchaseType.FREE;
	}

	/// <summary>
	/// An owned character (bought or free): it has no buy price, only promotion.
	/// </summary>
	public bool IsPurchasedCharacter(Character character)
	{
		return IsPurchasedORFreeChar(character);
	}

	public bool IsTrialChar(Character character)
	{
		return character.characterPurchaseType == CharacterPurchaseType.TRIAL;
	}

	public bool IsNotAbleToPlayChar(Character character)
	{
		return !IsPlayableChar(character);
	}

	public bool IsEnterChar(Character character)
	{
		return IsEnterChar(character.characterNum);
	}

	public bool IsEnterChar(long characterNum)
	{
		return LobbyResult.user.activeCharacterNum == characterNum;
	}

	/// <summary>
	/// A dead character cannot enter until it has recovered.
	/// </summary>
	public bool IsEnterableStatus(Character character)
	{
		return character.characterStatus != CharacterStatus.DEAD;
	}

	public bool IsFiveGradeChar(Character character)
	{
		return character.characterGrade == CharacterGrade.FIVE_STAR;
	}

	/// <summary>
	/// One second or more left of the recovery is DEAD, less is NORMAL.
	/// </summary>
	public CharacterStatus GetCharStatusPerSecond(long toNormalRemainSeconds)
	{
		return toNormalRemainSeconds > 0 ? CharacterStatus.DEAD : CharacterStatus.NORMAL;
	}

	/// <summary>
	/// The time left as h:mm:ss, e.g. 3725 seconds give "1:02:05"; nothing left gives "0:00:00".
	/// </summary>
	public string GetCharInjuryStatusTimePerSecond(long toNormalRemainSeconds)
	{
		TimeSpan remain = TimeSpan.FromSeconds(Math.Max(0, toNormalRemainSeconds));
		return string.Format("{0}:{1:00}:{2:00}", (int)remain.TotalHours, remain.Minutes, remain.Seconds);
	}

	public string GetCharInjuryStatusTimeTextPerSecond(long toNormalRemainSeconds)
	{
		return GetCharInjuryStatusTimePerSecond(toNormalRemainSeconds);
	}

	/// <summary>
	/// The recovery step reached, named by DeadToNomarlCharStatusStep: the recovering steps share
	/// the grade's hours of recovery evenly (one hour for each star), counted down from the start.
	/// </summary>
	public string GetCharInjuryStatusTextPerSecond(CharacterStatus status, CharacterGrade grade, long toNormalRemainSeconds)
	{
		if (status != CharacterStatus.DEAD || toNormalRemainSeconds <= 0)
			return LocalizationDB.Dynamic(DeadToNomarlCharStatusStep.NORMAL.ToString());

		const int STEP_COUNT = (int)DeadToNomarlCharStatusStep.NORMAL - 1;
		long totalSeconds = Math.Max(1, (int)grade) * 3600L;
		long passed = Math.Max(0, totalSeconds - toNormalRemainSeconds);
		int step = 1 + (int)Math.Min(STEP_COUNT - 1, passed * STEP_COUNT / totalSeconds);
		return LocalizationDB.Dynamic(((DeadToNomarlCharStatusStep)step).ToString());
	}

	/// <summary>
	/// The wait for the next ad view on the revive button: "{0}시간 {1}분 뒤 충전" and shorter forms.
	/// </summary>
	public string GetCharRechargeAdButtonText(TimeSpan rechargeTime)
	{
		if (rechargeTime.TotalHours >= 1)
			return LocalizationDB.StringFormat("몇시간뒤충전", (int)rechargeTime.TotalHours, rechargeTime.Minutes);
		if (rechargeTime.TotalMinutes >= 1)
			return LocalizationDB.StringFormat("몇분뒤충전", (int)rechargeTime.TotalMinutes);
		return LocalizationDB.StringFormat("몇초뒤충전", (int)rechargeTime.TotalSeconds);
	}

	public string GetCharRechargeAdTimeTextPerSecond(TimeSpan rechargeTime)
	{
		return GetCharRechargeAdButtonText(rechargeTime);
	}

	/// <summary>
	/// The time a booster (the assistant, ...) has left, "1:02:05"; callers put it in their text.
	/// </summary>
	public string GetBoosterItemRemainTime(DateTime expirationTime)
	{
		return GetCharInjuryStatusTimePerSecond((long)(expirationTime - DateTime.Now).TotalSeconds);
	}

	/// <summary>
	/// Once the recharge time has come, the used ad views are given back.
	/// </summary>
	public void CheckRemainRechargeAd()
	{
		if (LobbyResult.user.adViewCount > 0 && LobbyResult.user.AdRechargeTime() <= TimeSpan.Zero)
			LobbyResult.user.adViewCount = 0;
	}
}
