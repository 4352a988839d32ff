/*
 * Opens the lobby and drives the mailbox and the settings screen through TestLobby's helpers. They
 * are imported with using static, so Click, Text, Find and PopupText read as local calls. Each
 * test resets EngineLoop before and after, and stops the server afterwards. The constants are path
 * prefixes: ROWS ends in "Mail_" and takes a row index, LANGUAGE sits under RIGHT, and OK is the
 * shared popup's confirm button.
 */
using System;
using BlackSurvival.Model;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static TestLobby;

/// <summary>
/// The mailbox and the settings as the main screen opens them, against the stand-in server.
/// </summary>
public class MailSettingTests : IDisposable
{
	const string OK = "PopUpControl/Panel_PopUp/Btn_PopUp_OK";
	const string ROWS = "Panel_Mail/Scroll_Mail/WrapContent/Mail_";
	const string LEFT = "Panel_Setting_Main/Obj_Setting_Main_Options_Left/";
	const string RIGHT = "Panel_Setting_Main/Obj_Setting_Main_Options_Right/";
	const string LANGUAGE = RIGHT + "Obj_Setting_Language/";

	public MailSettingTests()
	{
		EngineLoop.Reset();
	}

	public void Dispose()
	{
		GameServer.Stop();
		EngineLoop.Reset();
	}

	static int RowOf(string title)
	{
		// Scans the rows up to the mail count and returns the first index whose title matches, or
		// -1; the tests also use -1 to show a mail has left the list.
		for (int i = 0; i < LobbyResult.mailList.Count; i++)
		{
			if (Text(ROWS + i + "/mailTitle_label") == title) return i;
		}
		return -1;
	}

	[Fact]
	public void MailboxListsTheServersMailsUnreadFirst()
	{
		TestLobby.Open();

		Click("Panel_Main/Btn_Main_MailBox");

		Assert.True(Lobby_Mail.Instance.gameObject.activeSelf);
		// The server sends four mails, and the one already read sorts last, at index 3. Row Mail_4
		// is inactive since there is no fifth mail.
		Assert.Equal(4, LobbyResult.mailList.Count);
		Assert.Equal(MailStatus.READ, LobbyResult.mailList[3].status);
		Assert.Equal("캐릭터 선물", Text(ROWS + "3/mailTitle_label"));
		Assert.False(Find(ROWS + "4").gameObject.activeSelf);
	}

	[Fact]
	public void TakingAGoldMailsRewardAddsItAndRemovesTheMail()
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_MailBox");
		// Gold is read before the take, so the check sees only this reward's 1000.
		int gold = LobbyResult.user.gold;

		Click(ROWS + RowOf("출석 보상") + "/button");
		// The take asks first, and OK confirms it.
		Click(OK);

		Assert.Equal(gold + 1000, LobbyResult.user.gold);
		Assert.Equal("골드 1000개를 받았습니다.", Text("PopUpControl/Panel_PopUp/Label_PopUp_Content"));
		Assert.Equal(-1, RowOf("출석 보상"));
	}

	[Fact]
	public void ARefusedRewardShowsTheServersMessageAndKeepsTheMail()
	{
		using G3Lobby lobby = new G3Lobby();
		// The reward POST answers with code 9051 and a message in place of a success reply.
		lobby.SetData("users/_/mails/_/reward.POST.json", "{\"cod\":9051,\"msg\":\"기간이 만료된 우편입니다.\",\"rst\":null}");
		lobby.Open();
		Click("Panel_Main/Btn_Main_MailBox");

		Click(ROWS + RowOf("출석 보상") + "/button");
		Click(OK);

		// The server's own message is shown and the mail stays in the list.
		Assert.Equal("기간이 만료된 우편입니다.", PopupText());
		Assert.NotEqual(-1, RowOf("출석 보상"));
	}

	[Fact]
	public void OpeningANoticeReadsItAndCloseHidesTheNewMailBadge()
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_MailBox");

		Click(ROWS + RowOf("패치 안내") + "/button");

		// Opening a notice marks it READ at once and shows its text as the sub content.
		Assert.Equal(MailStatus.READ, LobbyResult.mailList.Find(x => x.title == "패치 안내").status);
		Assert.Equal("1.0.1", Text("PopUpControl/Panel_PopUp/Label_PopUp_Sub_Content"));

		Click(OK);
		Click(OK);
		// OK is clicked twice before Close; after that the new-mail badge is hidden.
		Click("Panel_Mail/Btn_Mail_Close");

		Assert.False(Lobby_Mail.Instance.gameObject.activeSelf);
		Assert.False(Find("Panel_Main/Btn_Main_MailBox/Label_Main_MailBox_New").gameObject.activeSelf);
	}

	[Theory]
	[InlineData(GoodsType.GEM, 50, null, "50개를 얻었습니다.", "MONSTER_MAGE")]
	[InlineData(GoodsType.BEARPOINT, 30, null, "30점을 얻었습니다.", "MONSTER_MAGE")]
	[InlineData(GoodsType.CHARACTER, 1, ProductId.characterPack, null, null)]
	[InlineData(GoodsType.CHARACTER_SKIN, 1, "SKGM2002", "정장을 받았습니다.", "SKIN_2002")]
	[InlineData(GoodsType.NONE, 0, null, "", "Common_Nadja_Pic")]
	public void MailPopupTellsWhatTheRewardGives(GoodsType goodsType, int amount, string productId, string sub, string image)
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_MailBox");
		Mail mail = LobbyResult.mailList.Find(x => x.title == "사과의 보석");
		mail.attachment = new MailAttachment { goodsType = goodsType, amount = amount, productId = productId };
		// The mail's attachment is replaced in place, and the panel is refreshed so its row is
		// rebuilt from the changed data.
		Lobby_Mail.Instance.RefeshTotalUIDataInThisPanel();

		Click(ROWS + RowOf("사과의 보석") + "/button");

		// By the cases: gems and bear points give the amount with the MONSTER_MAGE image, a skin
		// gives its name with SKIN_2002, and no goods gives empty text with Common_Nadja_Pic. A
		// character pack instead fails with "접근 실패".
		if (sub == null)
		{
			Assert.Equal("접근 실패", Text("PopUpControl/Panel_PopUp/Label_PopUp_Content"));
			return;
		}
		Assert.Equal(sub, Text("PopUpControl/Panel_PopUp/Label_PopUp_Sub_Content"));
		Assert.Equal(image, Find("PopUpControl/Panel_PopUp/Spr_PopUp_Image").GetComponent<UISprite>().spriteName);
	}

	[Theory]
	[InlineData("Obj_Setting_BGM/Btn_YN_Setting_Status_BgmOn", "Obj_Setting_BGM/Btn_YN_Setting_Status_BgmOff")]
	[InlineData("Obj_Setting_FX/Btn_YN_Setting_Status_FXOn", "Obj_Setting_FX/Btn_YN_Setting_Status_FXOff")]
	[InlineData("Obj_Setting_Push/Btn_YN_PushOn", "Obj_Setting_Push/Btn_YN_PushOff")]
	[InlineData("Obj_Setting_Search/Btn_YN_Setting_Status_SearchOff", "Obj_Setting_Search/Btn_YN_Setting_Status_SearchOn")]
	public void EachToggleSwitchesToItsOtherState(string on, string off)
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_Setting");

		// Each case names the button clicked first and the one that replaces it; Search starts
		// with its Off button showing.
		Click(LEFT + on);

		Assert.False(Find(LEFT + on).gameObject.activeSelf);
		Assert.True(Find(LEFT + off).gameObject.activeSelf);
	}

	[Fact]
	public void TogglesKeepTheirValuesForTheUserAndTheDevice()
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_Setting");

		Click(LEFT + "Obj_Setting_BGM/Btn_YN_Setting_Status_BgmOn");
		// Turning BGM off needs the popup's OK. After it, both the user's bgm flag and the playing
		// music are off.
		Click(OK);
		Click(LEFT + "Obj_Setting_Search/Btn_YN_Setting_Status_SearchOff");

		Assert.False(LobbyResult.user.bgm);
		Assert.False(SoundManager.Instance.IsPlaying_BGM());
		// The Search button writes 1 to the device's SearchOption pref.
		Assert.Equal(1, PlayerPrefs.GetInt("SearchOption"));
	}

	[Fact]
	public void LanguageChangeIsKeptAndReturnsToTheTitle()
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_Setting");
		Click(LANGUAGE + "Btn_YN_Language");

		Click(LANGUAGE + "Obj_YN_Detail_Language/Btn_Language_English");
		// Choosing English asks first, and OK applies it.
		Click(OK);

		Assert.Equal("English", Text(LANGUAGE + "Btn_YN_Language/Label_Language"));
		Assert.Equal("The language has been changed.", PopupText());
		// A second OK on the notice returns to Title, whose text is already English; the choice is
		// saved as the Language pref.
		Click(OK);

		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		Assert.Equal("Please choose a server.", GameObject.Find("Title").transform.Find("Progress").GetComponent<UILabel>().text);
		Assert.Equal((int)SupportLanguage.English, PlayerPrefs.GetInt("Language"));
	}

	[Fact]
	public void VoiceChangeIsKeptAndReturnsToTheTitle()
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_Setting");
		Click(RIGHT + "Obj_Setting_Voice/Btn_YN_Voice");

		Click(RIGHT + "Obj_Setting_Voice/Obj_YN_Detail_Voice/Btn_Voice_Japanese");
		// Japanese voice takes two OKs; Title then loads with the voice language set.
		Click(OK);
		Click(OK);

		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		Assert.Equal(SupportLanguage.Japanese, LocalizationDB.voiceLanguage);
	}

	[Theory]
	[InlineData("Korean", false, SupportLanguage.Korean)]
	public void EachLanguageButtonAsksForItsLanguage(string button, bool asks, SupportLanguage language)
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_Setting");
		Click(LANGUAGE + "Btn_YN_Language");

		// Only the Korean case is listed. Korean is the current language, so the button refuses
		// with the same-language message.
		Click(LANGUAGE + "Obj_YN_Detail_Language/Btn_Language_" + button);

		Assert.Equal(asks ? "정말로 언어 설정을 변경할까요?" : "같은 언어로 변경할 수 없습니다.", Text("PopUpControl/Panel_PopUp/Label_PopUp_Content"));
		if (asks)
		{
			Click(OK);
			Assert.Equal(language, LocalizationDB.language);
		}
	}

	[Fact]
	public void DetailOpensFromItsButtonAndClosesFromItsBackCollider()
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_Setting");
		const string DEVICE = RIGHT + "Obj_Setting_Device/";

		Click(DEVICE + "Btn_YN_Device");
		Assert.True(Find(DEVICE + "Obj_YN_Detail_Device").gameObject.activeSelf);
		// The device detail opens with the Google social toggle on.
		Assert.True(Find(DEVICE + "Obj_YN_Detail_Device/social/Toggle_Setting_Social_Google").GetComponent<UIToggle>().value);

		Click(DEVICE + "Obj_YN_Detail_Device/Btn_BackCollider");
		Assert.False(Find(DEVICE + "Obj_YN_Detail_Device").gameObject.activeSelf);
		// Closing through the back collider leaves the back key set to CLOSE.
		Assert.Equal(BackKeyStatus.CLOSE, GlobalData.BackKeyStatusInScence);
	}

	[Fact]
	public void CreditsListTheClearedTasksAndCloseFromTheirButton()
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_Setting");
		Click("Panel_Setting_Main/Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_GameInfo/Btn_YN_GameInfo");

		Click("Panel_Setting_Main/Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_GameInfo/Obj_YN_Detail_GameInfo/Btn_Detail_Credits");

		Assert.True(Lobby_Setting_Info_Credits.Instance.gameObject.activeSelf);
		// Once credits open, LobbyResult holds the cleared task ids 1 and 2.
		Assert.Equal(new[] { 1, 2 }, LobbyResult.clearedTasksForCredit);

		Click("Panel_Setting_Info_Credits/Btn_Setting_Info_Credits_Close");
		EngineLoop.RunSeconds(1f);
		Assert.False(Lobby_Setting_Info_Credits.Instance.gameObject.activeSelf);
		// Closing credits returns to the settings main panel.
		Assert.True(Lobby_Setting_Main.Instance.gameObject.activeSelf);
	}

	/// <summary>
	/// The reset button shows only in a debug build, so the test taps it through the settings' handler.
	/// </summary>
	[Fact]
	public void DataResetForgetsTheUserAndReturnsToTheTitle()
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_Setting");
		// A saved user number is planted, so its clearing can be seen.
		PlayerPrefs.SetString("EncryptedUserNum", "1001");

		// The UserInfo button's object is passed to the handler as the clicked sender.
		// RunUntilIdle lets the confirm popup come up before OK.
		Lobby_Setting_Main.Instance.OnClickSettingMain(Find("Panel_Setting_Main/Obj_Setting_Main_Options_Bottom/Btn_Setting_UserInfo").gameObject);
		EngineLoop.RunUntilIdle();
		Click(OK);

		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		// After the reset Title loads, and the saved user number reads as empty.
		Assert.Equal(string.Empty, PlayerPrefs.GetString("EncryptedUserNum"));
	}
}
