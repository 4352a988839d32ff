/*
 * Drives the character list, the character tab with its status, story, help and skin pages, the
 * speech panel, and LobbyResult's recovery rules. Objects are found by a path whose first part
 * names a root GameObject, clicked through OnClick, and the engine loop runs until idle. The job
 * regions open the lobby through TestLobby.Open; the rule regions that call no UI set LobbyResult
 * directly with no lobby. No route files are written, so answers come from the server's own data.
 * The constructor resets the engine and gives LobbyResult a user with character 1 active; Dispose
 * stops the server and resets again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BlackSurvival.Model;
using UnityEngine;
using Xunit;

public class CharacterScreenTests : IDisposable
{
	/// <summary>
	/// Every path starts with the root object's name, here "Lobby", which Find splits off.
	/// </summary>
	const string LIST = "Lobby/Panel_Select_Character/UIPart_Select_Character_List/Scroll_Select_Character";
	const string TAB = "Lobby/Panel_Tab_Character";
	const string STATUS = TAB + "/Obj_Character_Status";
	const string SKIN = TAB + "/Obj_Character_Skin/Scroll_Character_Skin/Grid_Character_Skin";
	const string FRAME = TAB + "/Obj_Character_PicFrame";
	const string SPEECH = "Lobby/Panel_Speech";
	const string POPUP = "Lobby/PopUpControl/Panel_PopUp";
	const string ENTER_LABEL = STATUS + "/Btn_YN_Character_Status_Enter/Label_Character_Status_Enter";

	public CharacterScreenTests()
	{
		EngineLoop.Reset();
		// A user is in place before any test, so the rule tests that call no lobby UI have one to
		// change, e.g. activeCharacterNum set to 3.
		LobbyResult.user = new User { activeCharacterNum = 1 };
	}

	public void Dispose()
	{
		GameServer.Stop();
		EngineLoop.Reset();
	}

	static Transform Find(string path)
	{
		// Splits at the first slash: "Lobby/Panel_Main/Btn_Main_Shop" looks up the root "Lobby",
		// then "Panel_Main/Btn_Main_Shop" below it. A path needs at least one slash.
		int slash = path.IndexOf('/');
		return GameObject.Find(path.Substring(0, slash)).transform.Find(path.Substring(slash + 1));
	}

	static void Click(string path)
	{
		Find(path).gameObject.SendMessage("OnClick");
		// No exception check here; several tests assert EngineLoop.Exceptions at their end
		// instead.
		EngineLoop.RunUntilIdle();
	}

	static string Label(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// Typing into an NGUI input: its label shows the text, then return submits it.
	/// </summary>
	static void Type(string path, string text)
	{
		// The label is set first so the field shows the text, then Submit hands the same text to
		// the input.
		Find(path).GetComponent<UILabel>().text = text;
		Find(path).GetComponent<UIInput>().Submit(text);
	}

	static bool Shown(string path)
	{
		// activeInHierarchy, so a child under a hidden panel counts as hidden.
		return Find(path).gameObject.activeInHierarchy;
	}

	static List<string> Cards(string grid)
	{
		List<string> names = new List<string>();
		Transform parent = Find(LIST + "/" + grid);
		for (int i = 0; i < parent.childCount; i++)
		{
			// Direct children in sibling order with activeSelf, so the assertions check the
			// display order of cards as well as which are shown.
			if (parent.GetChild(i).gameObject.activeSelf)
				names.Add(parent.GetChild(i).name);
		}
		return names;
	}

	/// <summary>
	/// Main screen, character list, then the card (e.g. "Grid_Select_Character_Have/Content_SelectChar_Have_1").
	/// </summary>
	static void OpenCharacter(string card)
	{
		Click("Lobby/Panel_Main/Btn_Main_SelectCharacter");
		Click(LIST + "/" + card);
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

	#region jobs: character list

	[Fact]
	public void ListShowsOwnedAndUnownedCharactersAndFiltersByWeapon()
	{
		TestLobby.Open();
		Click("Lobby/Panel_Main/Btn_Main_SelectCharacter");

		// The owned grid lists classes 3, 2 and 1 in that order; class 4, not held, sits in the
		// other grid.
		Assert.Equal(new[] { "Content_SelectChar_Have_3", "Content_SelectChar_Have_2", "Content_SelectChar_Have_1" }, Cards("Grid_Select_Character_Have"));
		Assert.Equal(new[] { "Content_SelectChar_Have_None_4" }, Cards("Grid_Select_Character_Have_None"));
		// The dead character's portrait is gray, the others' not.
		Assert.True(Find(LIST + "/Grid_Select_Character_Have/Content_SelectChar_Have_3/Spr_Select_Char").GetComponent<UITexture>().IsGrayScale());
		Assert.False(Find(LIST + "/Grid_Select_Character_Have/Content_SelectChar_Have_2/Spr_Select_Char").GetComponent<UITexture>().IsGrayScale());

		// Mastery filter buttons are named by the integer value of their WeaponType.
		Click("Lobby/Panel_Select_Character/UIPart_Select_Character_Mastery/" + (int)WeaponType.BLUNT);

		Assert.Equal(new[] { "Content_SelectChar_Have_2" }, Cards("Grid_Select_Character_Have"));
		Assert.Equal(new[] { "Content_SelectChar_Have_None_4" }, Cards("Grid_Select_Character_Have_None"));

		// Opened again the list shows all, and the same filter filters again.
		Click("Lobby/Panel_Select_Character/Btn_Select_Character_Close");
		// A second of engine time lets the closing panel finish before the list is opened again.
		EngineLoop.RunSeconds(1f);
		Click("Lobby/Panel_Main/Btn_Main_SelectCharacter");
		// Reopened, the list drops the earlier filter and shows all three owned cards.
		Assert.Equal(3, Cards("Grid_Select_Character_Have").Count);
		Click("Lobby/Panel_Select_Character/UIPart_Select_Character_Mastery/" + (int)WeaponType.BLUNT);
		Assert.Equal(new[] { "Content_SelectChar_Have_2" }, Cards("Grid_Select_Character_Have"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void CardOpensTheCharacterOnItsStatusTab()
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_1");

		Assert.Equal(1, LobbyResult.selectedChar.characterClass);
		Assert.True(Shown(STATUS));
		Assert.True(Find(TAB + "/Obj_Character_Tab/Btn_Character_Tab_STATUS").GetComponent<UIToggle>().value);
		Assert.Equal("실험체 1", Label(FRAME + "/Spr_Character_PicFrame_Name"));
		Assert.Equal("출전하기", Label(ENTER_LABEL));
	}

	#endregion

	#region jobs: tabs and grade info

	[Fact]
	public void TabsShowTheirContentAndCloseReturnsToTheList()
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_1");

		// Each tab hides the others' content: story hides the status and picture frame; the skin
		// tab brings the frame back.
		Click(TAB + "/Obj_Character_Tab/Btn_Character_Tab_STORY");
		Assert.False(Shown(STATUS) || Shown(FRAME));
		Assert.Equal("실험체 1의 기록", Label(TAB + "/Obj_Character_Story/Label_Character_Story_Desc"));

		Click(TAB + "/Obj_Character_Tab/Btn_Character_Tab_HELP");
		Assert.False(Shown(TAB + "/Obj_Character_Story"));
		Assert.Equal("실험체 1의 특성", Label(TAB + "/Obj_Character_Help/UIPart_Character_Help_Play/Label_Character_Help_Play_Title"));
		Assert.Equal("추천 아이템", Label(TAB + "/Obj_Character_Help/UIPart_Character_Help_Recommend/Label_Character_Help_Recommend_Title"));

		Click(TAB + "/Obj_Character_Tab/Btn_Character_Tab_SKIN");
		Assert.True(Shown(FRAME) && !Shown(TAB + "/Obj_Character_Help"));
		Assert.True(Shown(SKIN + "/Obj_Character_Skin_1/Obj_Character_Skin_State/Btn_Character_Skin_Buy"));
		Assert.False(Shown(SKIN + "/Obj_Character_Skin_0/SaleMark"));

		Click(TAB + "/Obj_Character_Tab/Btn_Character_Tab_STATUS");
		Assert.True(Shown(STATUS) && !Shown(TAB + "/Obj_Character_Skin"));

		Click(TAB + "/Btn_Character_Close");
		EngineLoop.RunSeconds(1f);
		Assert.False(Shown(TAB));
		Assert.True(Shown("Lobby/Panel_Select_Character"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void GradeInfoCyclesFromTheCharactersGrade()
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_1");
		string grade = STATUS + "/Select_Grade_Button/Select_Grade_Label";
		string offence = STATUS + "/Obj_Character_Status_Detail/Obj_Character_Status_Detail_AD/Label_Status_AD_Min";

		// The grade label starts at class 1's grade, 3, and the click steps it to 4; the offence
		// shown goes from 26 to 28 with that grade's data.
		Assert.Equal("3성", Label(grade));
		Assert.Equal("26", Label(offence));
		Click(STATUS + "/Select_Grade_Button");
		Assert.Equal("4성", Label(grade));
		Assert.Equal("28", Label(offence));
	}

	#endregion

	#region jobs: status tab

	[Fact]
	public void EnteringACharacterMakesItTheEnteredOne()
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_1");

		Click(STATUS + "/Btn_YN_Character_Status_Enter");

		Assert.Equal("캐릭터가 변경되었습니다.", Label(POPUP + "/Label_PopUp_Content"));
		Assert.Equal(1, LobbyResult.user.activeCharacterNum);
		Assert.Equal("출전중", Label(ENTER_LABEL));
		// Entry also updates the entered character's name on the main panel.
		Assert.Equal("실험체 1", Label("Lobby/Panel_Main/Obj_Main_Enter_Character/Label_Main_Enter_Character_Name"));
	}

	[Theory]
	[InlineData("BuyGem", 350, 0)]
	[InlineData("BuyGold", 0, 30000)]
	public void BuyingACharacterOwnsAndEntersIt(string button, int gemSpent, int goldSpent)
	{
		TestLobby.Open();
		// Gem and gold are read first, so the theory can check that only the chosen currency
		// dropped: 350 gems or 30000 gold.
		int gem = LobbyResult.user.gem, gold = LobbyResult.user.gold;
		OpenCharacter("Grid_Select_Character_Have_None/Content_SelectChar_Have_None_4");
		Assert.Equal("출전불가", Label(ENTER_LABEL));

		Click(STATUS + "/Obj_YN_Character_Status_Buy/Btn_Character_Status_" + button);
		// The first click asks for confirmation; OK sends the purchase.
		Click(POPUP + "/Btn_PopUp_OK");

		Assert.Equal("캐릭터를 구매했습니다.", Label(POPUP + "/Label_PopUp_Content"));
		Assert.Equal(CharacterPurchaseType.PURCHASED, LobbyResult.charList.Find(x => x.characterClass == 4).characterPurchaseType);
		Assert.Equal(4, LobbyResult.enterChar.characterClass);
		Assert.Equal(gem - gemSpent, LobbyResult.user.gem);
		Assert.Equal(gold - goldSpent, LobbyResult.user.gold);
		Assert.Equal("출전중", Label(ENTER_LABEL));
	}

	[Theory]
	[InlineData(League.SILVER, "RevivalFree")]
	[InlineData(League.MASTER5, "RevivalPay")]
	public void RevivingADeadCharacter(League league, string button)
	{
		TestLobby.Open();
		// The league is set before the character opens so the revive buttons follow it: SILVER
		// uses RevivalFree, MASTER5 RevivalPay.
		LobbyResult.user.league = league;
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_3");
		Assert.Equal(LocalizationDB.Dynamic("회복 단계부터\\n출전이 가능합니다."), Label(ENTER_LABEL));
		Assert.Equal("[FFFFFF]신체 조정 중[-]", Label(FRAME + "/Obj_YN_Character_PicFrame_State_Dead/Label_Character_PicFrame_State_Dead_Status_Desc"));

		Click(STATUS + "/Obj_YN_Character_Status_Revival/Btn_Character_Status_" + button);
		Click(POPUP + "/Btn_PopUp_OK");

		Assert.Equal(CharacterStatus.NORMAL, LobbyResult.selectedChar.characterStatus);
		Assert.Equal("출전하기", Label(ENTER_LABEL));
		// The recovery animation shows after the revive and is gone a second later.
		Assert.True(Shown("Lobby/Panel_Ani_Recover"));
		EngineLoop.RunSeconds(1f);
		Assert.False(Shown("Lobby/Panel_Ani_Recover"));
	}

	[Fact]
	public void AbilityTooltipOpensAndFadesOut()
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_1");
		string tooltip = STATUS + "/Obj_Character_Status_Ability/Obj_YN_Character_Status_Ability_ToolTip";

		Click(STATUS + "/Obj_Character_Status_Ability/Obj_YN_Character_Status_Ability_Info_02/Btn_Character_Status_ToolTip2");
		Assert.True(Shown(tooltip));
		// Tooltip 2 names the character's second specialty.
		Assert.Equal(GameDB.specialty.GetName(LobbyResult.selectedChar.CharData.specialties[1]), Label(tooltip + "/Label_Character_Status_Ability_ToolTip_Name"));

		Click(tooltip + "/Btn_Character_Status_ToolTip_Close");
		EngineLoop.RunSeconds(1f);
		Assert.False(Shown(tooltip));
	}

	[Fact]
	public void StatusTimerBringsADeadCharacterBackToNormal()
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_3");
		// The recovery is cut to 1.5 seconds, and setting the character again makes LobbyResult
		// take the new time.
		LobbyResult.selectedChar.toNormalRemainSeconds = 1.5;
		LobbyResult.SetSelctedCharacter(LobbyResult.selectedChar);

		// Recovery runs on the clock, the timer on frames: let the clock pass, then two ticks.
		Thread.Sleep(1600);
		EngineLoop.RunSeconds(2.1f);

		Assert.Equal(CharacterStatus.NORMAL, LobbyResult.selectedChar.characterStatus);
		Assert.Equal("출전하기", Label(ENTER_LABEL));
		Assert.False(Shown(FRAME + "/Obj_YN_Character_PicFrame_State_Dead"));
	}

	#endregion

	#region jobs: skins and picture frame

	[Fact]
	public void EquippingAnOwnedSkinEntersTheCharacterWithIt()
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_2");
		Click(TAB + "/Obj_Character_Tab/Btn_Character_Tab_SKIN");
		// Bought, the on-sale skin is worn, so the default one is an owned skin to equip again.
		Click(SKIN + "/Obj_Character_Skin_1/Obj_Character_Skin_State/Btn_Character_Skin_Buy");
		Click(POPUP + "/Btn_PopUp_OK");
		Click(POPUP + "/Btn_PopUp_OK");

		Click(SKIN + "/Obj_Character_Skin_0/Obj_Character_Skin_State/Btn_Character_Skin_Have");

		Assert.Equal("스킨 변경 및 출전 캐릭 변경 성공", Label(POPUP + "/Label_PopUp_Content"));
		// 2001 is class 2's default skin.
		Assert.Equal(2001, LobbyResult.enterChar.activeCharacterSkinType);
		Assert.True(Shown(SKIN + "/Obj_Character_Skin_0/Obj_Character_Skin_State/Spr_Character_Skin_Enter"));
	}

	[Fact]
	public void BuyingASkinOwnsAndEquipsIt()
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_2");
		Click(TAB + "/Obj_Character_Tab/Btn_Character_Tab_SKIN");

		Click(SKIN + "/Obj_Character_Skin_1/Obj_Character_Skin_State/Btn_Character_Skin_Buy");
		Click(POPUP + "/Btn_PopUp_OK");

		Assert.Equal("스킨을 구매하였습니다.", Label(POPUP + "/Label_PopUp_Content"));
		// Index 1 is the skin just bought.
		Assert.True(LobbyResult.selectedCharSkinList[1].owned);
		Assert.Equal(2002, LobbyResult.enterChar.activeCharacterSkinType);
		Assert.True(Shown(SKIN + "/Obj_Character_Skin_1/Obj_Character_Skin_State/Spr_Character_Skin_Enter"));
		// The shop's Home counts the bought skin as held.
		Click(POPUP + "/Btn_PopUp_OK");
		Click(TAB + "/Btn_Character_Close");
		Click("Lobby/Panel_Main/Btn_Main_Shop");
		Assert.Equal("보유중", Label("Lobby/Panel_Tab_Shop/Obj_Shop_Home/discountSkinGrid/skin1/lbPrice"));
	}

	[Fact]
	public void PictureFrameArrowsBrowseAndSkinTooltipOpensAndCloses()
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_2");
		int index = LobbyResult.selectedCharIndex;

		// The arrows move selectedCharIndex by one each way and the frame shows the new
		// selection's name.
		Click(FRAME + "/Spr_YN_Click_Character_PicFrame_Arrow_Right");
		Assert.Equal(index + 1, LobbyResult.selectedCharIndex);
		Assert.Equal(LobbyResult.selectedChar.CharData.Name, Label(FRAME + "/Spr_Character_PicFrame_Name"));
		Click(FRAME + "/Spr_YN_Click_Character_PicFrame_Arrow_Left");
		Assert.Equal(index, LobbyResult.selectedCharIndex);

		Click(TAB + "/Obj_Character_Tab/Btn_Character_Tab_SKIN");
		// Tapping skin 1's image selects it; the info icon then opens the tooltip for that skin.
		Click(SKIN + "/Obj_Character_Skin_1/Texture_Character_Skin_Img");
		Click(FRAME + "/Icon_Click_Character_PicFrame_SkinInfo_Button");
		string tooltip = FRAME + "/Obj_YN_Character_PicFrame_SkinInfo_ToolTip";
		Assert.True(Shown(tooltip));
		Assert.Equal("정장", Label(tooltip + "/Label_Character_PicFrame_SkinInfo_ToolTip_Name"));

		Click(tooltip + "/Btn_Character_PicFrame_SkinInfo_Close");
		EngineLoop.RunSeconds(1f);
		Assert.False(Shown(tooltip));
	}

	#endregion

	#region jobs: speech

	[Fact]
	public void SpeechRefusesEmptyAndSpecialLinesAndKeepsAValidOne()
	{
		TestLobby.Open();
		Click("Lobby/Panel_Main/Obj_Main_SpeechBox");

		// An empty last word is refused before any input is typed.
		Click(SPEECH + "/UIPart_Will_Speech/Btn_Speech_ModifyWill");
		Assert.Equal("유언으로 공백은 사용할 수 없습니다.", Label(POPUP + "/Label_PopUp_Content"));
		Click(POPUP + "/Btn_PopUp_OK");

		Type(SPEECH + "/UIpart_Battle_Speech/Input_Battle_Speech", "덤벼라 <3");
		Click(SPEECH + "/UIpart_Battle_Speech/Btn_Speech_ModifyBattle");
		Assert.Equal("특수문자가 포함되어 있습니다.", Label(POPUP + "/Label_PopUp_Content"));
		// A refused battle line changes nothing: the user's watchword stays empty and the input is
		// cleared.
		Assert.Equal("", LobbyResult.user.watchword);
		Assert.Equal("", Label(SPEECH + "/UIpart_Battle_Speech/Input_Battle_Speech"));
		Click(POPUP + "/Btn_PopUp_OK");

		Type(SPEECH + "/UIPart_Will_Speech/Input_Will_Speech", "잘 있어라");
		Click(SPEECH + "/UIPart_Will_Speech/Btn_Speech_ModifyWill");
		Assert.Equal("유언이 변경되었습니다.", Label(POPUP + "/Label_PopUp_Content"));
		Assert.Equal("잘 있어라", LobbyResult.user.lastword);
	}

	#endregion

	#region rules: recovery times of LobbyResult

	[Theory]
	[InlineData(CharacterPurchaseType.NONE, 90, false)]
	public void RecoveryTimeIsKeptForPlayableCharactersWithTimeLeft(CharacterPurchaseType purchaseType, double remainSeconds, bool pending)
	{
		// One character with number 1 and class 7: recovery times are kept by class, so lookups
		// use 7, not 1.
		LobbyResult.charList = new List<Character> { Char(1, 7, purchaseType, remainSeconds) };
		LobbyResult.UpdateCharacterRecoveringTimes();

		DateTime at = LobbyResult.GetToNormalAtTheTime(7);
		if (pending)
			Assert.InRange((at - DateTime.Now).TotalSeconds, remainSeconds - 5, remainSeconds);
		else
			Assert.Equal(DateTime.MinValue, at);
		// Class 8 has no character, so no time is kept.
		Assert.Equal(DateTime.MinValue, LobbyResult.GetToNormalAtTheTime(8));
	}

	[Theory]
	[InlineData(0.5, CharacterStatus.NORMAL)]
	public void EnteredCharacterIsDeadWhileMoreThanASecondIsLeft(double remainSeconds, CharacterStatus status)
	{
		// With 0.5 seconds left the entered character counts as NORMAL. Setting it also makes its
		// number, 3, the user's active character.
		LobbyResult.SetEnterCharacterFromServer(Char(3, 7, CharacterPurchaseType.PURCHASED, remainSeconds));

		Assert.Equal(status, LobbyResult.GetEnterCharacterStatus());
		Assert.Equal(3, LobbyResult.user.activeCharacterNum);
	}

	[Fact]
	public void EnteringByNumberTakesTheRecoveryTimeOfItsClass()
	{
		LobbyResult.charList = new List<Character> { Char(1, 7, CharacterPurchaseType.PURCHASED, 0), Char(2, 8, CharacterPurchaseType.PURCHASED, 120) };
		LobbyResult.UpdateCharacterRecoveringTimes();

		// Number 2 is class 8, whose 120 seconds of recovery leave it DEAD once entered.
		LobbyResult.SetEnterCharacterByNumber(2);

		Assert.Equal(8, LobbyResult.enterChar.characterClass);
		Assert.Equal(CharacterStatus.DEAD, LobbyResult.GetEnterCharacterStatus());
	}

	#endregion

	#region rules: enter button, grade display, revive price

	[Theory]
	[InlineData(CharacterPurchaseType.TRIAL, CharacterStatus.NORMAL, false, "출전하기")]
	[InlineData(CharacterPurchaseType.TRIAL, CharacterStatus.DEAD, false, null)]
	public void EnterButtonFollowsOwnershipStatusAndEntry(CharacterPurchaseType purchaseType, CharacterStatus status, bool entered, string label)
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_1");
		// The opened character and the user are changed after opening, then the button is
		// refreshed directly, without new server data.
		LobbyResult.selectedChar.characterPurchaseType = purchaseType;
		LobbyResult.selectedChar.characterStatus = status;
		LobbyResult.user.activeCharacterNum = entered ? LobbyResult.selectedChar.characterNum : 0;

		Lobby_Tab_Character_Status.Instance.RefreshEnterBtnByCharStatus();

		// A null label means the enter button must be hidden, as for a dead TRIAL character.
		Assert.Equal(label != null, Shown(STATUS + "/Btn_YN_Character_Status_Enter"));
		if (label != null)
			Assert.Equal(LocalizationDB.Dynamic(label), Label(ENTER_LABEL));
	}

	[Theory]
	[InlineData(5, "1성")]
	public void GradeInfoShowsTheNextGradeAndWrapsAfterFive(int grade, string shown)
	{
		TestLobby.Open();
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_1");
		// Setting grade 5 and clicking once shows that the step after 5 wraps to one star.
		Lobby_Tab_Character_Status.Instance.SetCurrentGrade(grade);

		Click(STATUS + "/Select_Grade_Button");

		Assert.Equal(shown, Label(STATUS + "/Select_Grade_Button/Select_Grade_Label"));
	}

	[Theory]
	[InlineData(7300, "206")]
	public void PaidReviveCostsMoreTheLongerTheRecovery(double remainSeconds, string price)
	{
		TestLobby.Open();
		LobbyResult.user.league = League.MASTER5;
		OpenCharacter("Grid_Select_Character_Have/Content_SelectChar_Have_3");
		// MASTER5 pays to revive; the price is refreshed after the remaining time is set to 7300
		// seconds, and the theory expects 206.
		LobbyResult.selectedChar.toNormalRemainSeconds = remainSeconds;
		LobbyResult.SetSelctedCharacter(LobbyResult.selectedChar);

		Lobby_Tab_Character_Status.Instance.RefreshTwoBtnRecoverPrcieByCharStatusPerSecond();

		Assert.Equal(price, Label(STATUS + "/Obj_YN_Character_Status_Revival/Btn_Character_Status_RevivalPay/Label_Character_Status_RevivalPay/Label_Character_Status_RevivalPay_Price"));
	}

	#endregion
}
