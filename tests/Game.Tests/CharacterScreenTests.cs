using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;
using Xunit;

public class CharacterScreenTests : IDisposable
{
	public CharacterScreenTests()
	{
		EngineLoop.Reset();
		LobbyResult.user = new User { activeCharacterNum = 1 };
	}

	public void Dispose()
	{
		EngineLoop.Reset();
	}

	static Character Char(long num, int characterClass, CharacterPurchaseType purchaseType, double remainSeconds)
	{
		return new Character
		{
			characterNum = num,
			characterClass = characterClass,
			characterPurchaseType = purchaseType,
			characterStatus = remainSeconds > 0 ? CharacterStatus.DEAD : CharacterStatus.NORMAL,
			toNormalRemainSeconds = remainSeconds,
		};
	}

	#region rules: recovery times of LobbyResult

	[Theory]
	[InlineData(CharacterPurchaseType.PURCHASED, 90, true)]
	[InlineData(CharacterPurchaseType.TRIAL, 90, true)]
	[InlineData(CharacterPurchaseType.PURCHASED, 0, false)]
	[InlineData(CharacterPurchaseType.NONE, 90, false)]
	public void RecoveryTimeIsKeptForPlayableCharactersWithTimeLeft(CharacterPurchaseType purchaseType, double remainSeconds, bool pending)
	{
		LobbyResult.charList = new List<Character> { Char(1, 7, purchaseType, remainSeconds) };
		LobbyResult.UpdateCharacterRecoveringTimes();

		DateTime at = LobbyResult.GetToNormalAtTheTime(7);
		if (pending)
			Assert.InRange((at - DateTime.Now).TotalSeconds, remainSeconds - 5, remainSeconds);
		else
			Assert.Equal(DateTime.MinValue, at);
		Assert.Equal(DateTime.MinValue, LobbyResult.GetToNormalAtTheTime(8));
	}

	[Theory]
	[InlineData(90, CharacterStatus.DEAD)]
	[InlineData(0.5, CharacterStatus.NORMAL)]
	[InlineData(0, CharacterStatus.NORMAL)]
	public void EnteredCharacterIsDeadWhileMoreThanASecondIsLeft(double remainSeconds, CharacterStatus status)
	{
		LobbyResult.SetEnterCharacterFromServer(Char(3, 7, CharacterPurchaseType.PURCHASED, remainSeconds));

		Assert.Equal(status, LobbyResult.GetEnterCharacterStatus());
		Assert.Equal(3, LobbyResult.user.activeCharacterNum);
	}

	[Fact]
	public void EnteringByNumberTakesTheRecoveryTimeOfItsClass()
	{
		LobbyResult.charList = new List<Character> { Char(1, 7, CharacterPurchaseType.PURCHASED, 0), Char(2, 8, CharacterPurchaseType.PURCHASED, 120) };
		LobbyResult.UpdateCharacterRecoveringTimes();

		LobbyResult.SetEnterCharacterByNumber(2);

		Assert.Equal(8, LobbyResult.enterChar.characterClass);
		Assert.Equal(CharacterStatus.DEAD, LobbyResult.GetEnterCharacterStatus());
	}

	#endregion
}
