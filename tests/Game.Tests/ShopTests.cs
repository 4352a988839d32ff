/*
 * Drives the lobby shop through its UI. TestLobby.Open starts GameServer and walks from the title
 * to the lobby. Click sends OnClick to an object found by its path and runs the engine until idle,
 * and the asserts then read labels, active flags and LobbyResult.user. In-app products go to
 * InAppStore, and Dispose sets it back to answering unpaid before stopping the server and
 * resetting the engine.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using BlackSurvival.Model;
using UnityEngine;
using Xunit;
using static TestLobby;

/// <summary>
/// The shop as the main screen opens it, against the stand-in server and the store that answers
/// unpaid.
/// </summary>
public class ShopTests : IDisposable
{
	const string OK = "PopUpControl/Panel_PopUp/Btn_PopUp_OK";
	/// <summary>
	/// These paths are prefixes: a tab name or ProductId is added to name a slot, as in TABS +
	/// "SKIN".
	/// </summary>
	const string TABS = "Panel_Tab_Shop/Obj_Shop_Tabs/Btn_Shop_";
	const string ITEMS = "Panel_Tab_Shop/Obj_Shop_Items/Scroll_Shop_Booster/Content_Shop_Item_";
	const string CURRENCIES = "Panel_Tab_Shop/Obj_Shop_Currency/Scroll_Shop_Currency/Content_Shop_Item_";
	const string HOME = "Panel_Tab_Shop/Obj_Shop_Home/";

	public ShopTests()
	{
		EngineLoop.Reset();
	}

	public void Dispose()
	{
		GameServer.Stop();
		EngineLoop.Reset();
		InAppStore.SetAnswerPaidForTest(false);
	}

	static void OpenShop()
	{
		TestLobby.Open();
		Click("Panel_Main/Btn_Main_Shop");
	}

	static string PopupContent
	{
		get { return Text("PopUpControl/Panel_PopUp/Label_PopUp_Content"); }
	}

	static string PopupTitle
	{
		get { return Text("PopUpControl/Panel_PopUp/Label_PopUp_Title"); }
	}

	/// <summary>
	/// Types into the input of the popup and presses OK, so the nickname popup must already be
	/// open.
	/// </summary>
	static void Nickname(string nickName)
	{
		Find("PopUpControl/Panel_PopUp/Input_PopUp").GetComponent<UIInput>().value = nickName;
		Click(OK);
	}

	[Theory]
	[InlineData("SKIN", "Obj_Shop_Skin")]
	[InlineData("ITEM", "Obj_Shop_Items")]
	[InlineData("POTENTIAL", "Obj_Shop_Potential")]
	[InlineData("CURRENCY", "Obj_Shop_Currency")]
	[InlineData("HOME", "Obj_Shop_Home")]
	public void EachTabShowsOnlyItsPanelAndCloseLeavesTheShop(string tab, string panel)
	{
		OpenShop();
		// The home tests read HOME without a tab click, so Home is shown on opening. Moving to
		// SKIN first makes the HOME click an actual change of tab.
		if (tab == "HOME") Click(TABS + "SKIN");

		Click(TABS + tab);

		foreach (string other in new[] { "Obj_Shop_Home", "Obj_Shop_Skin", "Obj_Shop_Items", "Obj_Shop_Potential", "Obj_Shop_Currency" })
		{
			// Exactly one of the five panels may be active, the one that belongs to the clicked
			// tab.
			Assert.Equal(other == panel, Find("Panel_Tab_Shop/" + other).gameObject.activeSelf);
		}
		Assert.True(Find(TABS + tab).GetComponent<UIToggle>().value);

		Click("Panel_Tab_Shop/Btn_Shop_Close");
		Assert.False(Lobby_Tab_Shop.Instance.gameObject.activeSelf);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Theory]
	[InlineData("starterpackTitle/StarterPack/button", "스타터팩")]
	[InlineData("characterpackTitle/CharacterPack/button", "캐릭터팩")]
	public void HomePacksAreBoughtInTheStoreWhichAnswersUnpaid(string button, string title)
	{
		OpenShop();
		int gem = LobbyResult.user.gem;

		Click(HOME + button);
		Assert.Equal(title, PopupTitle);
		Click(OK);

		Assert.Equal("구매 실패", PopupContent);
		Assert.Equal(gem, LobbyResult.user.gem);
		// The product id is chosen from the button path, so each pack is checked as not bought.
		Assert.False(Lobby_Product_Manager.inst.IsPurchasedProduct(button.StartsWith("starter") ? ProductId.starterPack : ProductId.characterPack));
	}

	[Fact]
	public void HomeSaleCharacterLinkOpensThatCharactersStatus()
	{
		OpenShop();

		Click(HOME + "discountCharGrid/character0/button");

		// The character0 sale slot links to character class 4 in the server's data.
		Assert.Equal(4, LobbyResult.selectedChar.characterClass);
		Assert.True(Lobby_Tab_Character.Instance.gameObject.activeSelf);
		Assert.Equal(Lobby_Tab_Character.PanelCharacterTabType.STATUS, Lobby_Tab_Character.Instance.Tab_Char_Panel_Type);
	}

	[Fact]
	public void HomeSaleSkinLinkOpensThatSkinsCharacter()
	{
		OpenShop();

		Click(HOME + "discountSkinGrid/skin1/button");

		Assert.Equal(2, LobbyResult.selectedChar.characterClass);
		Assert.True(Lobby_Tab_Character.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void SkinToggleLeavesOnlyTheSkinsNotOwned()
	{
		OpenShop();
		Click(TABS + "SKIN");
		const string ROW = "Panel_Tab_Shop/Obj_Shop_Skin/Scroll_Shop_Skin/WrapContent/Row_0/";
		// Before the toggle, row 0 holds at least two skins. After it, Skin_0 holds the unowned
		// skin and Skin_1 is hidden.
		Assert.True(Find(ROW + "Skin_1").gameObject.activeSelf);

		Click("Panel_Tab_Shop/Obj_Shop_Skin/Label_Shop_NoneHave_Skin/Collider");

		Assert.Equal("정장", Text(ROW + "Skin_0/lbShopSkinName"));
		Assert.False(Find(ROW + "Skin_1").gameObject.activeSelf);
	}

	[Fact]
	public void SkinTapOpensItsCharactersSkins()
	{
		OpenShop();
		Click(TABS + "SKIN");

		Click("Panel_Tab_Shop/Obj_Shop_Skin/Scroll_Shop_Skin/WrapContent/Row_0/Skin_0");

		Assert.True(Lobby_Tab_Character_Skin.Instance.gameObject.activeInHierarchy);
	}

	[Fact]
	public void GoldBoosterIsPaidInGemsAndRefusedWhileUsesRemain()
	{
		OpenShop();
		Click(TABS + "ITEM");
		int gem = LobbyResult.user.gem;

		// The 10-use booster costs 30 gems: the user's gems drop by 30 and 10 uses remain.
		Click(ITEMS + ProductId.goldBooster10);
		Click(OK);

		Assert.Equal(gem - 30, LobbyResult.user.gem);
		Assert.Equal(10, LobbyResult.user.goldBoosterRemainCount);

		// This OK closes the result popup. A second booster is then refused while uses remain, and
		// the message has the count of 10 filled in.
		Click(OK);
		Click(ITEMS + ProductId.goldBooster100);
		Assert.Equal(LocalizationDB.StringFormat("특별수당횟수남음", 10), PopupContent);
	}

	[Fact]
	public void ReviveIsRefusedInAHerbivoreLeague()
	{
		OpenShop();
		Click(TABS + "ITEM");

		Click(ITEMS + ProductId.revive1000);

		Assert.Equal("구매 불가", PopupTitle);
	}

	[Fact]
	public void ExperienceBoosterIsRefusedInACarnivorousLeague()
	{
		OpenShop();
		Click(TABS + "ITEM");
		// The league is changed after the shop opens, and it is read when the product is clicked.
		LobbyResult.user.league = League.MASTER5;

		Click(ITEMS + ProductId.leagueBooster10);

		Assert.Equal("구매 불가", PopupTitle);
	}

	[Theory]
	[InlineData("", "불가능한 닉네임")]
	[InlineData("a", "글자수 미만")]
	[InlineData("테스터", "존재하는 닉네임")]
	[InlineData("Taken", "존재하는 닉네임")]
	public void NicknameChecksRefuseBadOrTakenNames(string nickName, string title)
	{
		OpenShop();
		Click(TABS + "ITEM");
		// Gems are set high so that price cannot be the reason for refusal. With 299 gems the
		// purchase fails for lack of gems, so the price is above 299.
		LobbyResult.user.gem = 1000;
		Click(ITEMS + ProductId.nickName);

		Nickname(nickName);

		Assert.Equal(title, PopupTitle);
	}

	[Fact]
	public void NicknameChangeAfterConfirmShowsOnTheMainScreen()
	{
		OpenShop();
		Click(TABS + "ITEM");
		LobbyResult.user.gem = 1000;
		Click(ITEMS + ProductId.nickName);
		Nickname("NewName");

		// A second OK confirms the change. Only after it do the user record and the main screen
		// label show the new name.
		Click(OK);

		Assert.Equal("NewName", LobbyResult.user.nickname);
		Assert.Equal("NewName", Text("Panel_Main/Obj_Main_User_NickName_Record/Label_Main_User_NickName"));
	}

	[Fact]
	public void NicknameNeedsItsGems()
	{
		OpenShop();
		Click(TABS + "ITEM");
		LobbyResult.user.gem = 299;
		Click(ITEMS + ProductId.nickName);

		Nickname("NewName");

		Assert.Equal("보석부족", PopupContent);
	}

	[Theory]
	[InlineData(ProductId.gold5600, 50, 5600)]
	public void EachGoldPackSlotBuysItsOwnPack(string productId, int gems, int gold)
	{
		OpenShop();
		Click(TABS + "CURRENCY");
		LobbyResult.user.gem = 1000;
		int before = LobbyResult.user.gold;

		Click(CURRENCIES + productId);
		// The price label shows the gem cost before confirming. Buying gold5600 takes the gems
		// from 1000 to 950 and adds 5600 gold.
		Assert.Equal(gems.ToString(), Text("PopUpControl/Panel_PopUp/Obj_PopUp_Price/Label_PopUp_Price"));
		Click(OK);

		Assert.Equal(1000 - gems, LobbyResult.user.gem);
		Assert.Equal(before + gold, LobbyResult.user.gold);
	}

	[Fact]
	public void GemPackGoesToTheStoreWhichAnswersUnpaid()
	{
		OpenShop();
		Click(TABS + "CURRENCY");
		int gem = LobbyResult.user.gem;

		Click(CURRENCIES + ProductId.gem250);
		Click(OK);

		Assert.Equal("구매 실패", PopupContent);
		Assert.Equal(gem, LobbyResult.user.gem);
	}

	[Fact]
	public void InAppProductPaidInTheStoreGoesToTheServerWithItsReceipt()
	{
		OpenShop();
		int gem = LobbyResult.user.gem;
		bool given = false;

		// Paid: a listener in the stand-in server's place takes the purchase.
		InAppStore.SetAnswerPaidForTest(true);
		// GameServer is stopped so the HttpListener can bind the same server address.
		GameServer.Stop();
		HttpListener server = new HttpListener();
		server.Prefixes.Add(EngineLoop.ServerUrl);
		server.Start();
		string request = null;
		// Serves exactly one request: it records the path and body, then replies with success.
		System.Threading.Tasks.Task.Run(() =>
		{
			HttpListenerContext context = server.GetContext();
			request = context.Request.Url.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
			byte[] answer = Encoding.UTF8.GetBytes("{\"cod\": 0, \"msg\": \"\", \"rst\": {\"purchaseResult\": {\"spa\": 0}}}");
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		});
		Lobby_Product_Manager.inst.PurchaseItem(GameDB.product.Find(ProductId.gem250), r => given = true);
		// Runs the purchase to completion before the listener is closed.
		EngineLoop.RunUntilIdle();
		server.Close();

		// The in-app id GMIP001 appears in the path, and the body carries the store's receipt for
		// it.
		Assert.Equal("/products/GMIP001/purchase {\"receipt\":\"receipt-GMIP001\"}", request);
		Assert.True(given);
		Assert.Equal(gem + 250, LobbyResult.user.gem);
	}

	[Fact]
	public void RefusedPurchaseShowsTheServersMessageAndKeepsTheCurrencies()
	{
		// Copies the server data so that one reply can be replaced without changing the shared
		// data. The finally block restores the path and deletes the copy even when an assert
		// fails.
		string serverData = GameServer.DataPath, data = Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N"));
		CopyDir(serverData, data);
		// A file named purchase.POST.json under the product's folder answers a POST to that path,
		// here with error code 9030.
		File.WriteAllText(Path.Combine(data, "products/GDGM004/purchase.POST.json"), "{\"cod\": 9030, \"msg\": \"보석이 부족합니다.\"}");
		GameServer.DataPath = data;
		try
		{
			OpenShop();
			Click(TABS + "CURRENCY");
			int gem = LobbyResult.user.gem, gold = LobbyResult.user.gold;

			Click(CURRENCIES + ProductId.gold154000);
			Click(OK);

			Assert.Equal("보석이 부족합니다.", PopupContent);
			Assert.Equal(gem, LobbyResult.user.gem);
			Assert.Equal(gold, LobbyResult.user.gold);
		}
		finally
		{
			GameServer.DataPath = serverData;
			Directory.Delete(data, true);
		}
	}

	[Fact]
	public void PotentialListPutsTheUsersSkillsUnlocked()
	{
		OpenShop();

		Click(TABS + "POTENTIAL");

		Transform table = Find("Panel_Tab_Shop/Obj_Shop_Potential/Scroll_Shop_Potential/Table");
		// With these user skills, the list shows two potentials unlocked and two locked.
		Assert.Equal(2, table.Find("Unlock/Grid").childCount);
		Assert.Equal(2, table.Find("Lock/Grid").childCount);
	}

	[Theory]
	[InlineData(ProductId.goldBooster24h, "Lobby_Shop_Item_GBGM001")]
	[InlineData(ProductId.nickName, "Lobby_Shop_Item_NCGM001")]
	[InlineData(ProductId.revive1000, "Common_Icon_ArsBe")]
	public void ItemPicturesFollowTheProduct(string productId, string sprite)
	{
		OpenShop();

		Click(TABS + "ITEM");

		// Each item slot shows its product's sprite, and revive uses a common icon instead of a
		// shop item picture.
		Assert.Equal(sprite, Find(ITEMS + productId + "/Spr_Shop_Item_Product").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void PromotionShowsTheSalePriceAndItsPeriodOnHome()
	{
		OpenShop();

		// The old price is struck through with [s] tags, and the sale price is 500 less 30%, which
		// is 350.
		Assert.Equal("[s]500[/s]", Text(HOME + "discountCharGrid/character0/lbPrice"));
		Assert.Equal("350", Text(HOME + "discountCharGrid/character0/lbSalePrice"));
		Assert.Equal("-30%", Text(HOME + "discountCharGrid/character0/saleTagLabel"));
		Assert.StartsWith("캐릭터 세일", Text(HOME + "discountCharTitle/Label_Shop_Title"));
		Assert.EndsWith("시간 남음", Text(HOME + "discountCharTitle/Label_Shop_Title"));
	}

	[Fact]
	public void NewProductOnSaleDropsItsNewBadge()
	{
		OpenShop();

		Assert.True(Find(HOME + "newGrid/skin0/newTag").gameObject.activeSelf);
		// character1 is on sale at 350 and its new tag is hidden, while skin0 keeps its tag.
		Assert.False(Find(HOME + "newGrid/character1/newTag").gameObject.activeSelf);
		Assert.Equal("350", Text(HOME + "newGrid/character1/lbSalePrice"));
	}
}
