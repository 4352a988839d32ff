/*
 * Drives the lobby collection screen and the web image downloader against the local game server.
 * Each test builds the screen or calls GameDB.webResource, pumps EngineLoop until pending work
 * settles, then checks UI objects found by path or the stored version list. The constructor and
 * Dispose reset shared global state: EngineLoop, GameDB, LobbyResult.user, GameServer.DataPath and
 * the local version store. So each test starts with a SILVER user and no stored image versions,
 * and the data path is put back afterwards. StartServer has to run before anything that talks to
 * the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BlackSurvival.Model;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;
using static TestLobby;

public class CollectionTests : IDisposable
{
	/// <summary>
	/// Captured at construction so Dispose can restore the data path after a test points the server
	/// at a temporary folder.
	/// </summary>
	readonly string serverData = GameServer.DataPath;
	readonly int port;

	public CollectionTests()
	{
		EngineLoop.Reset();
		GameDB.Load();
		// StartServer uses this one port for both the client URL and the server.
		port = CdnPort();
		// SILVER is a league where rank-point boosters are listed, as the league theory shows, and
		// the inventory test expects one.
		LobbyResult.user = new User { league = League.SILVER };
		// Removing the stored record and clearing the loaded list makes every image count as never
		// downloaded, so versions saved by one test cannot hide a download in the next.
		WebResourceUpdater.LocalVersion.RemoveLocalVersion();
		WebResourceUpdater.LocalVersion.LoadLocalVersionInfo().Clear();
	}

	public void Dispose()
	{
		GameServer.Stop();
		GameServer.DataPath = serverData;
		LobbyResult.user = null;
		EngineLoop.Reset();
	}

	void StartServer()
	{
		// The URL is set before the server starts so the very first request already goes to this
		// port.
		ApiConstants.url = $"http://127.0.0.1:{port}/";
		GameServer.Start(port);
	}

	static CollectionContainerView OpenCollection(CollectionCategory category)
	{
		CollectionContainerView container = LobbyCollectionScreens.Create(new GameObject("Lobby").transform);
		container.Open((int)category);
		// Lets the open finish its server round trip and layout before the caller inspects the
		// screen.
		EngineLoop.RunUntilIdle();
		return container;
	}

	static List<CollectionInvenItem> Items(CollectionContainerView container)
	{
		// Grid children in display order, one CollectionInvenItem each; the inventory test
		// compares this order.
		Transform grid = container.transform.Find("Inven/ItemList/Inventory/Grid");
		return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<CollectionInvenItem>()).ToList();
	}

	[Fact]
	public void EachTabShowsItsViewAlone()
	{
		StartServer();
		// Starting on Story means the first tab clicked, Inven, really switches views.
		CollectionContainerView container = OpenCollection(CollectionCategory.Story);

		foreach (CollectionCategory shown in new[] { CollectionCategory.Inven, CollectionCategory.Housing, CollectionCategory.Story })
		{
			// Tab objects are named by the lower-cased category, so Inven gives "Tab/inven".
			Click(container, "Tab/" + shown.ToString().ToLower());

			// Every view is checked each round: only the one whose category matches is both active
			// and enabled.
			foreach (LobbyCollectionView view in container.view)
			{
				Assert.Equal(view.category == shown, view.gameObject.activeSelf);
				Assert.Equal(view.category == shown, view.IsEnabled());
			}
		}
	}

	[Fact]
	public void TheInventoryListsTheServersGoodsWithAmountsAndTheFirstSelected()
	{
		StartServer();
		CollectionContainerView container = OpenCollection(CollectionCategory.Inven);

		List<CollectionInvenItem> items = Items(container);
		// Gold is a currency and the rank-point duration booster has expired: neither is listed.
		Assert.Equal(new[] { "FURNITURE_101 x1", "BACKGROUND_5 x1", "BOOSTER_GOLD x3", "BOOSTER_RANKPOINT x2", "BOOSTER_DURATION_GOLD", "TICKET_CHARACTER_EXP_25 x5" },
			items.Select(x => $"{x.InvenGoods.goodsType}_{x.InvenGoods.subType}" + (x.InvenGoods.goodsType == GoodsType.BOOSTER_DURATION ? "" : " " + Text(x, "ExpiredLabel"))));
		// The duration booster, fifth in the list, has no amount label, so the expected list omits
		// it; its label instead shows the days and hours left.
		Assert.Matches(@"^\d+일 \d+시간 남음$", Text(items[4], "ExpiredLabel"));
		// Only the first item starts selected, and the description shows its amount.
		Assert.Equal(new[] { true, false, false, false, false, false }, items.Select(x => x.transform.Find("Selected").gameObject.activeSelf));
		Assert.Equal("x1", Text(container.view[0], "ItemDesc/amount"));

		items[4].gameObject.SendMessage("OnClick");

		// Selecting the duration booster moves the highlight and switches the description line
		// from an amount to the localized expiry label with its end time.
		Assert.Equal(LocalizationDB.Dynamic("만료일") + ": 2030-06-15 09:30", Text(container.view[0], "ItemDesc/amount"));
		Assert.False(items[0].transform.Find("Selected").gameObject.activeSelf);
		Assert.True(items[4].transform.Find("Selected").gameObject.activeSelf);
	}

	[Theory]
	[InlineData(League.SILVER, true)]
	[InlineData(League.MASTER5, false)]
	public void RankPointBoostersAreListedInHerbivoreLeaguesOnly(League league, bool listed)
	{
		StartServer();
		// Changed before the screen opens, so the list it builds sees this league.
		LobbyResult.user.league = league;
		CollectionContainerView container = OpenCollection(CollectionCategory.Inven);

		Assert.Equal(listed, Items(container).Exists(x => x.InvenGoods.subType == "RANKPOINT"));
	}

	[Fact]
	public void AStoryTitleOpensItsTextAndTheBackKeyReturnsToTheList()
	{
		// No server is started, because story titles and text come from LocalizationDB; view[2] is
		// the story view reached through the tab.
		CollectionContainerView container = OpenCollection(CollectionCategory.Housing);
		container.transform.Find("Tab/story").gameObject.SendMessage("OnClick");
		Transform story = container.view[2].transform;
		Transform buttons = story.Find("ListView/scrollView/List");
		// One button per entry of the background scenario list, labelled in the same order.
		Assert.Equal(LocalizationDB.GetScenerioSelect("background"), Enumerable.Range(0, buttons.childCount).Select(i => Text(buttons.GetChild(i), "Label")));

		buttons.GetChild(0).gameObject.SendMessage("OnClick");

		Transform page = story.Find("Detail/Background_ScrollView/WrapContent");
		List<string> lines = LocalizationDB.GetBackGroundStoryText(0);
		// An empty line is skipped but keeps its number.
		Assert.Equal(Enumerable.Range(0, lines.Count).Where(i => lines[i] != "").Select(i => i + " " + lines[i]),
			Enumerable.Range(0, page.childCount).Select(i => page.GetChild(i).name + " " + page.GetChild(i).GetComponent<UILabel>().text));
		// While open, the detail page replaces the title list.
		Assert.True(story.Find("Detail").gameObject.activeSelf);
		Assert.False(story.Find("ListView").gameObject.activeSelf);

		EngineLoop.PressKey(KeyCode.Escape);
		// A single Step after the key press is enough for the back key to close the detail.
		EngineLoop.Step();

		Assert.False(story.Find("Detail").gameObject.activeSelf);
		Assert.True(story.Find("ListView").gameObject.activeSelf);
	}

	/// <summary>
	/// One furniture and one background item, both with web images; both download tests request
	/// these two.
	/// </summary>
	static List<InvenGoods> WebGoods()
	{
		return new List<InvenGoods>
		{
			new InvenGoods { goodsType = GoodsType.FURNITURE, subType = "101", amount = 1 },
			new InvenGoods { goodsType = GoodsType.BACKGROUND, subType = "5", amount = 1 },
		};
	}

	[Fact]
	public void ThePanelShowsTheProgressOfTheDownloadsAndClosesWhenAllAreIn()
	{
		StartServer();
		bool done = false;
		// Completion is reported only through the callback, so the loop below waits on this flag.
		GameDB.webResource.UpdateWebResource(WebGoods(), () => done = true);

		List<float> progress = new List<float>();
		// At most 3000 frames, each followed by a short sleep to give the download time. A value
		// is recorded only while the panel is open and only when it differs from the last one, so
		// progress holds each distinct value in order.
		for (int frame = 0; frame < 3000 && !done; frame++)
		{
			EngineLoop.Step();
			Thread.Sleep(1);
			LobbyWebResource panel = Lobby_Panel<LobbyWebResource>.inst;
			if (panel.IsOpened() && (progress.Count == 0 || progress[progress.Count - 1] != panel.slider.value))
			{
				progress.Add(panel.slider.value);
			}
		}

		Assert.True(done);
		// The slider counts the files done before the one under way; the last value is set as it closes.
		// Frames and downloads run apart, so a step between two frames may go unseen.
		Assert.Equal(0f, progress[0]);
		// Values come in thirds, so the two goods make three files; comparing with the sorted list
		// proves the slider never moves back.
		Assert.All(progress, v => Assert.Contains(v, new[] { 0f, 1f / 3 }));
		Assert.Equal(progress.OrderBy(v => v), progress);
		// The final 2/3 counts the two files finished before the last one, and the furniture's
		// shadow image is among the files written.
		Assert.Equal(2f / 3, Lobby_Panel<LobbyWebResource>.inst.slider.value);
		Assert.False(Lobby_Panel<LobbyWebResource>.inst.IsOpened());
		Assert.True(File.Exists($"{WebResourceDB.WEB_RESOURCE_PATH}/sofa_01_shadow.png"));
	}

	[Theory]
	[InlineData(GoodsType.BACKGROUND, true, 0, true)]
	[InlineData(GoodsType.BACKGROUND, false, 2, true)]
	[InlineData(GoodsType.BACKGROUND, true, 1, true)]
	[InlineData(GoodsType.BACKGROUND, true, 2, false)]
	[InlineData(GoodsType.BOOSTER, false, 0, false)]
	public void AnImageIsNeededWhenItsFileIsMissingOrItsStoredVersionIsOlder(GoodsType goodsType, bool file, int storedVersion, bool needed)
	{
		// BACKGROUND_5 is at version 2 in the table.
		WebResource background = GameDB.webResource.FindByResourceImg("BACKGROUND_5", "background_5");
		// Against table version 2: a present file with nothing stored is needed; a missing file is
		// needed even at stored 2; stored 1 is older, so needed; a file plus stored 2 is current;
		// the BOOSTER case is not needed.
		if (file)
		{
			Directory.CreateDirectory(WebResourceDB.WEB_RESOURCE_PATH);
			// A one-byte file is enough to count as present, as the current-version case shows.
			File.WriteAllBytes($"{WebResourceDB.WEB_RESOURCE_PATH}/background_5.png", new byte[1]);
		}
		if (storedVersion > 0)
		{
			// Stores the version as if this image had been downloaded at storedVersion.
			WebResourceUpdater.LocalVersion.UpdateVersion(new WebResource { resourceKey = background.resourceKey, img = background.img, version = storedVersion });
		}

		// Only furniture and backgrounds have web images.
		Assert.Equal(needed, GameDB.webResource.IsUpdateRequire(new List<InvenGoods> { new InvenGoods { goodsType = goodsType, subType = "5", amount = 1 } }));
	}

	[Fact]
	public void TheVersionListIsSavedAfterEachFileSoAFailureKeepsTheFinishedOnes()
	{
		// A fresh temporary data folder holding only sofa_01 and background_5, both copies of the
		// server's _.png; sofa_01_shadow is absent, so its download fails.
		string data = Path.Combine(Path.GetTempPath(), "collection-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(data, "cdn/WebResource"));
		foreach (string img in new[] { "sofa_01", "background_5" })
		{
			File.Copy(Path.Combine(serverData, "cdn/WebResource/_.png"), Path.Combine(data, $"cdn/WebResource/{img}.png"));
		}
		GameServer.DataPath = data;
		StartServer();

		// No callback is passed; RunUntilIdle runs the downloads until nothing is pending.
		GameDB.webResource.UpdateWebResource(WebGoods());
		EngineLoop.RunUntilIdle();
		// Removed before asserting, since the results are read from PlayerPrefs and the local
		// image folder.
		Directory.Delete(data, true);

		// The versions saved after each finished file survive the failure: sofa_01 at 1 and
		// background_5 at 2. The shadow image is missing and the panel stays open.
		List<WebResource> saved = JsonConvert.DeserializeObject<List<WebResource>>(PlayerPrefs.GetString("/MetaData/WebResource/localVersion"));
		Assert.Equal(new[] { "sofa_01 1", "background_5 2" }, saved.Select(x => x.img + " " + x.version));
		Assert.False(File.Exists($"{WebResourceDB.WEB_RESOURCE_PATH}/sofa_01_shadow.png"));
		Assert.True(Lobby_Panel<LobbyWebResource>.inst.IsOpened());
	}
}
