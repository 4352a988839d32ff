/*
 * Drives the character list and detail screens through the lobby, with the server answering from
 * this test's own data. The constructor copies the server's data folder into a temp folder for
 * this test and points GameServer at it. It then overwrites routes with fixtures: characters,
 * skins, products, purchase, recover and enhance answers, and the inventory. Next it opens the
 * lobby, seeds LobbyResult with a copy of the served characters, enters class 2, and opens the
 * list with no weapon filter. Tests click objects and run the engine until idle; tests needing
 * other answers rewrite a route before the click that requests it. Dispose undoes the path and
 * deletes the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BlackSurvival.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The later character list and detail, opened as their opener does: the menu opens the list
/// (ContainerView.Open), a card's tap opens the detail. The lobby opens through the start-up; the
/// stand-in server answers from a copy of its files with the tests' own on top.
/// </summary>
public class CharacterDetailTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own folder and Dispose can
	/// delete it whole.
	/// </summary>
	readonly string data = Path.Combine(Path.GetTempPath(), "detail-tests-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Captured before the constructor repoints GameServer. The fourth fixture character is read
	/// from here, the untouched original, and Dispose restores this path.
	/// </summary>
	readonly string serverData = GameServer.DataPath;
	/// <summary>
	/// The fixture list behind characters.json. Tests that need one class changed write a Select
	/// over it that swaps only that class.
	/// </summary>
	readonly List<Character> serverCharacters;
	CharacterContainerView list;

	public CharacterDetailTests()
	{
		EngineLoop.Reset();
		// The copy supplies every route not written below; each Write that follows overwrites the
		// copied file at the same path.
		TestLobby.CopyDir(serverData, data);
		GameServer.DataPath = data;

		// Class 1 is free at three stars, class 2 is bought at one star with 100 exp, and class 3
		// is bought at two stars and dead for 600 seconds. The fourth entry is the server's own,
		// kept as served; the tests address it as class 4, the one not held.
		serverCharacters = new List<Character>
		{
			Char(1, CharacterGrade.THREE_STAR, CharacterPurchaseType.FREE),
			Char(2, CharacterGrade.ONE_STAR, CharacterPurchaseType.PURCHASED, exp: 100),
			Char(3, CharacterGrade.TWO_STAR, CharacterPurchaseType.PURCHASED, deadSeconds: 600),
			JObject.Parse(File.ReadAllText(Path.Combine(serverData, "characters.json")))["rst"]["characters"][3].ToObject<Character>(),
		};
		// Each Write wraps its object as rst in the cod/msg envelope, so these files answer like a
		// successful server reply.
		Write("characters.json", new { characters = serverCharacters });
		Write("characters/_/skins.json", new { skins = new CharacterSkin[0] });
		// Class 1 owns 1001 but not 1002, which the skin-purchase theory buys; class 2 owns both,
		// so 2002 previews as owned.
		Write("characters/1/skins.json", new { skins = new[] { Skin(1, 1001, true), Skin(1, 1002, false) } });
		Write("characters/2/skins.json", new { skins = new[] { Skin(2, 2001, true), Skin(2, 2002, true) } });
		// Only CHGM004 is promoted: a price of 500 at 10% off, in a window from a day before to a
		// day after now, so it is live whenever the test runs. The price theory expects 500 struck
		// and 450 shown.
		Write("products.json", new { products = new[] { Promoted("CHGM004", 500, 10) } });
		// The gold purchase answers with 30000 spent and class 4 as a bought one-star. The gold
		// test checks that 30000 is the popup price and 50000 − 30000 = 20,000 is the gold left.
		Write("products/CHGD004/purchase.POST.json", new { purchaseResult = new Purchase { spentAmount = 30000, character = Char(4, CharacterGrade.ONE_STAR, CharacterPurchaseType.PURCHASED) } });
		// The answer for the class 1 skin purchase hands back skin 1002 as owned.
		Write("products/SKGM1002/purchase.POST.json", new { purchaseResult = new Purchase { characterSkins = new List<CharacterSkin> { Skin(1, 1002, true) } } });
		Write("characters/_/recover.POST.json", new { character = Char(3, CharacterGrade.TWO_STAR, CharacterPurchaseType.PURCHASED) });
		// Every enhance answers with class 2 at two stars, which the promotion test counts as two
		// lit stars.
		Write("characters/_/enhance.POST.json", new { character = Char(2, CharacterGrade.TWO_STAR, CharacterPurchaseType.PURCHASED) });
		Write("skins/_/activate.POST.json", new { });
		// Three CHARACTER_EXP_25 tickets; the promotion icon and its popup are both expected to
		// read a count of 3.
		Write("inven.json", new { invenGoodsList = new[] { new InvenGoods { goodsType = GoodsType.TICKET, subType = "CHARACTER_EXP_25", amount = 3 } } });
		// The lobby opens only after every fixture is on disk, so its start-up requests read them.
		TestLobby.Open();

		// The lobby's state for these tests: the characters as served, class 2 entered.
		SetUser(League.SILVER, 0);
		// The JSON round trip gives LobbyResult its own objects. The skin theory can then change
		// charList[0] without touching serverCharacters.
		LobbyResult.charList = JsonConvert.DeserializeObject<List<Character>>(JsonConvert.SerializeObject(serverCharacters));
		// charList[1] is class 2, matching activeCharacterNum 2 in SetUser.
		LobbyResult.SetEnterCharacterFromServer(LobbyResult.charList[1]);

		list = LobbyCharacterScreens.Create(Lobby.inst.transform);
		// The main menu opens before the list, as the list is reached from the menu.
		Lobby_Panel<Lobby_MainMenu>.inst.open();
		// WeaponType.NONE as the filter shows all four cards; the list's requests finish during
		// RunUntilIdle.
		list.Open((int)WeaponType.NONE);
		EngineLoop.RunUntilIdle();
		Assert.Empty(EngineLoop.Exceptions);
	}

	public void Dispose()
	{
		// The server stops before its data path is restored and the folder it reads from is
		// deleted.
		GameServer.Stop();
		GameServer.DataPath = serverData;
		Directory.Delete(data, true);
		EngineLoop.Reset();
	}

	/// <summary>
	/// characterNum equals the class, so number and class can be used interchangeably here. The
	/// active skin is the class's first skin, e.g. class 2 gets 2001. Any positive deadSeconds
	/// marks the character DEAD.
	/// </summary>
	static Character Char(int characterClass, CharacterGrade grade, CharacterPurchaseType type, double deadSeconds = 0, int exp = 0)
	{
		return new Character
		{
			characterNum = characterClass, characterClass = characterClass, characterGrade = grade, characterPurchaseType = type,
			characterStatus = deadSeconds > 0 ? CharacterStatus.DEAD : CharacterStatus.NORMAL,
			activeCharacterSkinType = characterClass * 1000 + 1, enhanceExp = exp, toNormalRemainSeconds = deadSeconds,
		};
	}

	static CharacterSkin Skin(int characterClass, int skinType, bool owned)
	{
		return new CharacterSkin { characterNum = characterClass, characterClass = characterClass, characterSkinType = skinType, owned = owned };
	}

	static Product Promoted(string productId, float price, int percent)
	{
		return new Product
		{
			productId = productId, productType = ProductType.CHARACTER, purchaseMethod = PurchaseMethod.GEM, originalPrice = price,
			promotion = new Promotion { productId = productId, discountPercent = percent, startDtm = DateTime.Now.AddDays(-1), endDtm = DateTime.Now.AddDays(1) },
		};
	}

	/// <summary>
	/// The route is a path relative to the data copy, e.g. "products/CHGD004/purchase.POST.json".
	/// Parent folders are created first so nested routes can be written.
	/// </summary>
	void Write(string route, object rst)
	{
		string path = Path.Combine(data, route);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, JsonConvert.SerializeObject(new { cod = 0, msg = "", rst }));
	}

	/// <summary>
	/// Writes the users answer and sets LobbyResult from the same object, so the lobby's state and
	/// the server's reply agree. The user has 50000 gold and class 2 active; reviveSeconds sets the
	/// revive timer.
	/// </summary>
	void SetUser(League league, double reviveSeconds)
	{
		User user = new User { userNum = 1001, gold = 50000, league = league, activeCharacterNum = 2, maxAdViewCount = 5, adViewCount = 1, reviveTimerRemainSeconds = reviveSeconds };
		Write("users/_.POST.json", new { user });
		LobbyResult.SetUser(user);
	}

	static void Click(GameObject go)
	{
		// SendMessage calls OnClick on the object's components. Running until idle lets any
		// requests and callbacks that follow finish before the assert, which fails the test on any
		// exception the loop caught.
		go.SendMessage("OnClick");
		EngineLoop.RunUntilIdle();
		Assert.Empty(EngineLoop.Exceptions);
	}

	static Transform Detail
	{
		get { return Lobby_Panel<LobbyCharacterDetail>.inst.transform; }
	}

	static string Text(string path)
	{
		return Detail.Find(path).GetComponent<UILabel>().text;
	}

	List<Lobby250Item> ShownCards()
	{
		// activeInHierarchy leaves out cards hidden by a weapon tab or by a hidden parent.
		return list.GetComponentsInChildren<Lobby250Item>().Where(x => x.gameObject.activeInHierarchy).ToList();
	}

	void OpenDetail(int characterClass)
	{
		// A card's ButtonProperty.optionNumber holds its character class; First throws if that
		// class's card isn't shown.
		Click(ShownCards().First(x => x.GetComponent<ButtonProperty>().optionNumber == characterClass).gameObject);
	}

	static void ClickPopUpOk()
	{
		Click(PopUpControl.inst.transform.Find("Panel_PopUp/Btn_PopUp_OK").gameObject);
	}

	[Fact]
	public void WeaponTabFiltersTheListAndACardOpensItsDetail()
	{
		Click(list.transform.Find("Tab/BLUNT").gameObject);
		// The BLUNT tab leaves classes 2 and 4; they are sorted so the card order doesn't affect
		// the check.
		Assert.Equal(new[] { 2, 4 }, ShownCards().Select(x => x.GetComponent<ButtonProperty>().optionNumber).OrderBy(x => x));

		OpenDetail(4);

		Assert.True(Lobby_Panel<LobbyCharacterDetail>.inst.IsOpened());
		// The list hides while the detail is open.
		Assert.False(list.gameObject.activeSelf);
		Assert.Equal(GameDB.character.Find(4).Name, Text("Stat/Name/Label"));
	}

	[Fact]
	public void ArrowsStepThroughTheDetailsListAndBackPageReturnsToTheList()
	{
		OpenDetail(2);
		Assert.True(Detail.Find("Buttons/ArrowLeft").gameObject.activeSelf);

		Click(Detail.Find("Buttons/ArrowLeft").gameObject);
		// From class 2 the first left step reaches 3, the start of the order. The second click
		// leaves the detail on 3, where the left arrow is hidden.
		Click(Detail.Find("Buttons/ArrowLeft").gameObject);

		// Sorted: 3 (two stars), 2, then 1 (free) and 4 (not held, last).
		Assert.Equal(GameDB.character.Find(3).Name, Text("Stat/Name/Label"));
		Assert.False(Detail.Find("Buttons/ArrowLeft").gameObject.activeSelf);

		Click(Detail.Find("Buttons/BackPage").gameObject);
		Assert.False(Lobby_Panel<LobbyCharacterDetail>.inst.IsOpened());
		Assert.True(list.gameObject.activeSelf);
		// Back from the detail, the list still shows all four cards.
		Assert.Equal(4, ShownCards().Count);
	}

	[Fact]
	public void DiaryAndAbilityOpenTheirPagesOfTheBigPopup()
	{
		OpenDetail(1);
		Transform popup = Lobby_Panel<BigPopupControl>.inst.transform;
		// Before any tap, the big popup and both tooltips are hidden.
		Assert.False(popup.gameObject.activeSelf || Lobby_Panel<LobbyCharacterDetail>.inst.skinTooltip.gameObject.activeSelf || Lobby_Panel<LobbyCharacterDetail>.inst.skillTooltip.gameObject.activeSelf);

		Click(Detail.Find("Buttons/Diary").gameObject);
		Assert.True(popup.Find("StoryView").gameObject.activeSelf);
		Assert.Equal(GameDB.character.Find(1).Profile, popup.Find("StoryView/Story").GetComponent<UILabel>().text);

		Click(Detail.Find("Buttons/Ability").gameObject);
		Assert.False(popup.Find("StoryView").gameObject.activeSelf);
		// Class 1 holds three stars, so its stats are read from the grade 3 ability data.
		Assert.Equal(GameDB.character.Find(1).GetSelectLevelAbilityData(3).offence.ToString(), popup.Find("CharacterStatView/Offence").GetComponent<UILabel>().text);

		Click(popup.Find("Close").gameObject);
		Assert.False(popup.gameObject.activeSelf);
	}

	[Fact]
	public void SkillTooltipShowsTheSkillAndATapClosesIt()
	{
		OpenDetail(1);
		CharacterDetailSkillTooltip tooltip = Lobby_Panel<LobbyCharacterDetail>.inst.skillTooltip;

		Click(Detail.Find("Buttons/SkillFirst").gameObject);
		Assert.Equal(GameDB.character.FindSkillData(1)[0].GetName(), tooltip.theme.text);

		// A press of the primary mouse button anywhere closes the skill tooltip.
		EngineLoop.PressKey(KeyCode.Mouse0);
		EngineLoop.RunUntilIdle();
		Assert.False(tooltip.gameObject.activeSelf);
	}

	[Fact]
	public void EntryMakesTheCharacterTheEnteredOne()
	{
		OpenDetail(1);

		Click(Detail.Find("Buttons/Entry").gameObject);

		Assert.Equal(1, LobbyResult.enterChar.characterClass);
		Assert.Equal(1, LobbyResult.user.activeCharacterNum);
		// The success popup and the entered label are checked through LocalizationDB, not as raw
		// strings.
		Assert.Equal(LocalizationDB.Dynamic("스킨 변경 및 출전 캐릭 변경 성공"), PopUpControl.inst.transform.Find("Panel_PopUp/Label_PopUp_Content").GetComponent<UILabel>().text);
		Assert.Equal(LocalizationDB.Dynamic("출전중"), Text("Buttons/Entry/Label"));
	}

	[Fact]
	public void GoldPurchaseOwnsAndEntersTheCharacter()
	{
		OpenDetail(4);
		Assert.True(Detail.Find("Buttons/purchaseContainer").gameObject.activeSelf);
		Assert.Equal(LocalizationDB.Dynamic("출전불가"), Text("Buttons/Entry/Label"));
		// For a character not held, Entry does nothing: class 2 stays entered.
		Click(Detail.Find("Buttons/Entry").gameObject);
		Assert.Equal(2, LobbyResult.enterChar.characterClass);

		Click(Detail.Find("Buttons/purchaseContainer/PurchaseGold").gameObject);
		Assert.Equal("30000", PopUpControl.inst.transform.Find("Panel_PopUp/Obj_PopUp_Price/Label_PopUp_Price").GetComponent<UILabel>().text);
		ClickPopUpOk();

		Assert.Equal(4, LobbyResult.enterChar.characterClass);
		Assert.Contains(LobbyResult.charList, x => x.characterClass == 4);
		Assert.False(Detail.Find("Buttons/purchaseContainer").gameObject.activeSelf);
		Transform stars = Detail.Find("Buttons/classContainer/StarContainer");
		// One lit star, as the purchase answer makes class 4 a one-star.
		Assert.Equal(1, Enumerable.Range(0, stars.childCount).Count(i => stars.GetChild(i).gameObject.activeSelf));
		Assert.Equal(LocalizationDB.Dynamic("출전중"), Text("Buttons/Entry/Label"));
		Transform main = Lobby_Main.Instance.transform;
		Assert.Equal(GameDB.character.Find(4).Name, main.Find("Obj_Main_Enter_Character/Label_Main_Enter_Character_Name").GetComponent<UILabel>().text);
		// The main screen refreshes from the purchase: 50000 − 30000 shows as 20,000 with a group
		// separator.
		Assert.Equal("20,000", main.Find("Obj_Main_Currency/Label_Main_Currency_Gold").GetComponent<UILabel>().text);
	}

	[Fact]
	public void RevivePaysGoldAndEntersTheRevivedCharacter()
	{
		// MASTER5 with no revive timer is the case where reviving costs gold.
		SetUser(League.MASTER5, 0);
		OpenDetail(3);
		Assert.Equal("1000", Text("Buttons/Entry/RevivalContainer/LabelPrice"));

		// class 3 is served alive before the revive, so anything the detail requests afterwards
		// reports it NORMAL.
		Write("characters.json", new { characters = serverCharacters.Select(x => x.characterClass == 3 ? Char(3, CharacterGrade.TWO_STAR, CharacterPurchaseType.PURCHASED) : x) });
		Click(Detail.Find("Buttons/Entry").gameObject);
		ClickPopUpOk();

		Assert.Equal(3, LobbyResult.enterChar.characterClass);
		Assert.Equal(CharacterStatus.NORMAL, Lobby_Panel<LobbyCharacterDetail>.inst.GetEnterCharacterStatus(3));
		Assert.False(Detail.Find("DeadFlag").gameObject.activeSelf);
	}

	[Fact]
	public void PromotionWithAFullGaugeRaisesTheGrade()
	{
		OpenDetail(2);

		Click(Detail.Find("Buttons/classContainer/Promotion").gameObject);

		Assert.True(Lobby_Panel<LobbyPromotionAni>.inst.IsOpened());
		// The promotion animation shows the grade after the enhance answer, 2.
		Assert.Equal("2", Lobby_Panel<LobbyPromotionAni>.inst.transform.Find("After").GetComponent<UILabel>().text);
		Transform stars = Detail.Find("Buttons/classContainer/StarContainer");
		Assert.Equal(2, Enumerable.Range(0, stars.childCount).Count(i => stars.GetChild(i).gameObject.activeSelf));
	}

	[Fact]
	public void GradeAndGaugeFollowTheDetailsOwnAnswer()
	{
		// The detail's own characters request sees class 2 at two stars while LobbyResult still
		// holds one star; stars and gauge icon must follow the answer.
		Write("characters.json", new { characters = serverCharacters.Select(x => x.characterClass == 2 ? Char(2, CharacterGrade.TWO_STAR, CharacterPurchaseType.PURCHASED) : x) });
		OpenDetail(2);

		Transform stars = Detail.Find("Buttons/classContainer/StarContainer");
		Assert.Equal(2, Enumerable.Range(0, stars.childCount).Count(i => stars.GetChild(i).gameObject.activeSelf));
		Assert.True(Detail.Find("Buttons/classContainer/Promotion/Icon").gameObject.activeSelf);
	}

	[Fact]
	public void PromotionBelowAFullGaugeOpensTheInjectionPopupWithTheTicketsHeld()
	{
		OpenDetail(1);
		// Class 1 has 0 exp; its promotion icon shows the three tickets held.
		Assert.Equal(LocalizationDB.StringFormat("{0}개", 3), Text("Buttons/classContainer/Promotion/Icon/Count"));

		Click(Detail.Find("Buttons/classContainer/Promotion").gameObject);

		Assert.True(Lobby_Panel<LobbyPromotionPopup>.inst.IsOpened());
		Assert.Equal(LocalizationDB.StringFormat("{0}개", 3), Lobby_Panel<LobbyPromotionPopup>.inst.transform.Find("Count").GetComponent<UILabel>().text);
		// Opening the injection popup leaves the detail's ticket count unchanged.
		Assert.Equal(LocalizationDB.StringFormat("{0}개", 3), Text("Buttons/classContainer/Promotion/Icon/Count"));
	}

	[Fact]
	public void AnOwnedSkinIsPreviewedAndOffersASkinChange()
	{
		OpenDetail(2);

		Click(Detail.Find("Skin/ListScroll/WrapContent").GetComponentsInChildren<Lobby250Item>().First(x => x.GetComponent<ButtonProperty>().optionNumber == 2002).gameObject);

		// The preview texture is named after the skin type, so 2002 means the tapped skin is
		// shown.
		Assert.Equal("2002", Detail.Find("Skin/SkinRenderer").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal(LocalizationDB.Dynamic("스킨 변경"), Text("Buttons/Entry/Label"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ASkinNotOwnedIsBoughtThroughThePurchaseView(bool characterHeld)
	{
		if (!characterHeld)
		{
			// With class 1 marked not held in both LobbyResult and the served list, the theory
			// checks the skin purchase path is the same either way.
			LobbyResult.charList[0].characterPurchaseType = CharacterPurchaseType.NONE;
			Write("characters.json", new { characters = LobbyResult.charList });
		}
		OpenDetail(1);

		Click(Detail.Find("Skin/ListScroll/WrapContent").GetComponentsInChildren<Lobby250Item>().First(x => x.GetComponent<ButtonProperty>().optionNumber == 1002).gameObject);
		Transform purchase = Lobby_Panel<BigPopupControl>.inst.transform.Find("PurchaseView");
		Assert.True(purchase.gameObject.activeInHierarchy);
		Assert.Equal("400", purchase.Find("Price").GetComponent<UILabel>().text);

		Click(purchase.Find("Buy").gameObject);

		// A purchase closes the big popup and reports success in the small one.
		Assert.False(Lobby_Panel<BigPopupControl>.inst.IsOpened());
		Assert.Equal(LocalizationDB.Dynamic("상품 구매 성공"), PopUpControl.inst.transform.Find("Panel_PopUp/Label_PopUp_Content").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ACharacterTheOwnedListLacksButTheDetailLendsIsEntered()
	{
		// Class 4 is served as a TRIAL character, so the detail offers entry for a character the
		// owned list doesn't hold.
		Write("characters.json", new { characters = serverCharacters.Select(x => x.characterClass == 4 ? Char(4, CharacterGrade.ONE_STAR, CharacterPurchaseType.TRIAL) : x) });
		OpenDetail(4);
		Assert.Equal(LocalizationDB.Dynamic("출전하기"), Text("Buttons/Entry/Label"));

		Click(Detail.Find("Buttons/Entry").gameObject);

		Assert.Equal(4, LobbyResult.enterChar.characterClass);
	}

	[Fact]
	public void AFailedCharacterListLeavesNoLoadingUp()
	{
		// Without characters.json the characters request fails; the loading panel must still be
		// hidden afterwards.
		File.Delete(Path.Combine(data, "characters.json"));

		OpenDetail(1);

		Assert.False(Lobby_Request_Manager.Instance.transform.Find("Panel_Loading").gameObject.activeSelf);
	}

	[Fact]
	public void StatBarsShowTheGradesStatsAgainstTheirCaps()
	{
		OpenDetail(1);

		CharacterStat stat = GameDB.character.Find(1).GetSelectLevelAbilityData(3);
		// Offence and defence bars are scaled against 70, health and stamina against 270; e.g.
		// offence 35 fills 0.5. Values are compared to 4 decimal places.
		Assert.Equal(stat.offence / 70f, Detail.Find("Stat/StatList/Offence/MinAbilitySlider").GetComponent<UISlider>().value, 4);
		Assert.Equal(stat.MaxDefence / 70f, Detail.Find("Stat/StatList/Defence/MaxAbilitySlider").GetComponent<UISlider>().value, 4);
		Assert.Equal(stat.health / 270f, Detail.Find("Stat/StatList/Health/MinAbilitySlider").GetComponent<UISlider>().value, 4);
		Assert.Equal(stat.stamina / 270f, Detail.Find("Stat/StatList/Stamina/MinAbilitySlider").GetComponent<UISlider>().value, 4);
	}

	// Rules

	[Theory]
	[InlineData(CharacterPurchaseType.PURCHASED, 300, CharacterStatus.DEAD)]
	[InlineData(CharacterPurchaseType.PURCHASED, 0, CharacterStatus.NORMAL)]
	[InlineData(CharacterPurchaseType.LIMITED, 300, CharacterStatus.NORMAL)]
	public void RecoveryTimeDecidesTheStatusExceptForLimitedCharacters(CharacterPurchaseType type, double seconds, CharacterStatus status)
	{
		Write("characters.json", new { characters = serverCharacters.Select(x => x.characterClass == 4 ? Char(4, CharacterGrade.ONE_STAR, type, seconds) : x) });
		OpenDetail(1);

		// A LIMITED character stays NORMAL even with 300 seconds left; a bought one is DEAD only
		// while time remains.
		Assert.Equal(status, Lobby_Panel<LobbyCharacterDetail>.inst.GetEnterCharacterStatus(4));
		// Class 9 is in no list, so its status is NONE.
		Assert.Equal(CharacterStatus.NONE, Lobby_Panel<LobbyCharacterDetail>.inst.GetEnterCharacterStatus(9));
	}

	[Fact]
	public void WhenTheCountdownEndsTheCharacterIsNoLongerShownDead()
	{
		Write("characters.json", new { characters = serverCharacters.Select(x => x.characterClass == 3 ? Char(3, CharacterGrade.TWO_STAR, CharacterPurchaseType.PURCHASED, 4.2) : x) });
		OpenDetail(3);
		Assert.True(Detail.Find("DeadFlag").gameObject.activeSelf);
		Assert.True(Detail.Find("Skin/SkinRenderer").GetComponent<UITexture>().IsGrayScale());

		// The mark counts the game's time; the status, the clock's.
		System.Threading.Thread.Sleep(4300);
		EngineLoop.RunSeconds(5f);
		EngineLoop.RunUntilIdle();

		Assert.Equal(CharacterStatus.NORMAL, Lobby_Panel<LobbyCharacterDetail>.inst.GetEnterCharacterStatus(3));
		Assert.False(Detail.Find("DeadFlag").gameObject.activeSelf);
		Assert.False(Detail.Find("Skin/SkinRenderer").GetComponent<UITexture>().IsGrayScale());
	}

	[Theory]
	[InlineData(League.SILVER, 0, "무료")]
	[InlineData(League.MASTER5, 3600, "무료")]
	public void ReviveIsFreeInHerbivoreLeaguesOrWithTheAssistantElseGold(League league, double reviveSeconds, string price)
	{
		SetUser(league, reviveSeconds);
		OpenDetail(3);

		// The free price is compared as a localized word; other prices are compared as raw digits.
		Assert.Equal(price == "무료" ? LocalizationDB.Dynamic(price) : price, Text("Buttons/Entry/RevivalContainer/LabelPrice"));
	}

	[Theory]
	[InlineData(1, "출전하기")]
	public void EntryButtonTellsWhetherTheCharacterIsEntered(int characterClass, string label)
	{
		OpenDetail(characterClass);

		Assert.Equal(LocalizationDB.Dynamic(label), Text("Buttons/Entry/Label"));
	}

	[Theory]
	[InlineData(true, "[s]500[/s] 450")]
	[InlineData(false, "500")]
	public void APromotionOfTheGemProductStrikesThePriceAndTagsTheCard(bool promoted, string gemPrice)
	{
		// products.json is rewritten and the list reopened, so the list requests the products
		// again before the card and detail are checked.
		Write("products.json", new { products = promoted ? new[] { Promoted("CHGM004", 500, 10) } : new Product[0] });
		list.Open((int)WeaponType.NONE);
		EngineLoop.RunUntilIdle();

		Lobby250Item card = ShownCards().First(x => x.GetComponent<ButtonProperty>().optionNumber == 4);
		// The card's tag shows only while the gem product has a live promotion.
		Assert.Equal(promoted, card.transform.Find("Tag").gameObject.activeSelf);
		OpenDetail(4);
		Assert.Equal(gemPrice, Text("Buttons/purchaseContainer/PurchaseDiamond/Label"));
	}
}
