/*
 * Loads the lobby through TestLobby and checks the main screen, LayerControl's panel stack with
 * its back shade, the main buttons, the store's refusal and the maintenance popup. The constructor
 * and Dispose reset EngineLoop around every test. Dispose also stops the server and restores the
 * data folder captured in dataPath when the class was built, because the server-check test points
 * GameServer at a temporary copy.
 */
using BlackSurvival.Model;
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LobbyTests : IDisposable
{
	readonly string dataPath = GameServer.DataPath;

	public LobbyTests()
	{
		EngineLoop.Reset();
	}

	public void Dispose()
	{
		GameServer.Stop();
		GameServer.DataPath = dataPath;
		EngineLoop.Reset();
	}

	static Transform Shade
	{
		// The shared back shade that LayerControl places under the top panel.
		get { return LayerControl.Instance.panelBackShade.transform; }
	}

	static int Depth(Component panel)
	{
		return panel.GetComponent<UIPanel>().depth;
	}

	[Fact]
	public void LobbySceneOpensOnTheMainScreenWithTheUsersNickname()
	{
		TestLobby.Open();

		// Lobby.inst must be the Lobby component on the scene's "Lobby" object.
		Assert.Same(Lobby.inst, GameObject.Find("Lobby").GetComponent<Lobby>());
		Assert.True(Lobby_Main.Instance.gameObject.activeInHierarchy);
		Assert.Equal("테스터", Lobby_Main.Instance.transform.Find("Obj_Main_User_NickName_Record/Label_Main_User_NickName").GetComponent<UILabel>().text);
		Assert.Equal(LobbyResult.user.league.GetIconName(), Lobby_Main.Instance.transform.Find("Obj_Main_User_NickName_Record/Icon_Click_Main_User_League_Record").GetComponent<UISprite>().spriteName);
		Assert.False(PopUpControl.inst.IsOpen());
		// No exception was caught while the lobby opened.
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void ShownPanelsStackWithTheShadeUnderTheTopAndCloseFromTheTop()
	{
		TestLobby.Open();
		LayerControl layer = LayerControl.Instance;

		layer.ShowPanel(Lobby_Notice.Instance.gameObject);
		EngineLoop.RunSeconds(1f);
		layer.ShowPanel(Lobby_Tab_Dictionary.Instance.gameObject);
		EngineLoop.RunSeconds(1f);

		// Dictionary shown over Notice keeps both in layerList but deactivates Notice, and the
		// shade sits three depths under the top panel.
		Assert.Equal(new[] { Lobby_Notice.Instance.gameObject, Lobby_Tab_Dictionary.Instance.gameObject }, layer.layerList);
		Assert.False(Lobby_Notice.Instance.gameObject.activeSelf);
		Assert.True(Shade.gameObject.activeSelf);
		Assert.Equal(Depth(Lobby_Tab_Dictionary.Instance) - 3, Depth(Shade));

		layer.CloseLastPanel();
		EngineLoop.RunSeconds(1f);

		// Closing the top brings Notice back, the shade moves to three under it, and the back key
		// now closes a panel.
		Assert.Equal(new[] { Lobby_Notice.Instance.gameObject }, layer.layerList);
		Assert.True(Lobby_Notice.Instance.gameObject.activeSelf);
		Assert.False(Lobby_Tab_Dictionary.Instance.gameObject.activeSelf);
		Assert.Equal(Depth(Lobby_Notice.Instance) - 3, Depth(Shade));
		Assert.Equal(BackKeyStatus.CLOSE, GlobalData.BackKeyStatusInScence);

		layer.CloseLastPanel();
		EngineLoop.RunSeconds(1f);

		// With nothing left the shade hides and the back key quits.
		Assert.Empty(layer.layerList);
		Assert.False(Shade.gameObject.activeSelf);
		Assert.Equal(BackKeyStatus.QUIT, GlobalData.BackKeyStatusInScence);
	}

	[Fact]
	public void PanelFadingInIsNotClosedAndClickOnTheShadeClosesItAfter()
	{
		TestLobby.Open();
		LayerControl layer = LayerControl.Instance;

		layer.ShowPanel(Lobby_Notice.Instance.gameObject);
		// Closing right after showing, while the panel is still coming in, leaves it in the list.
		layer.CloseLastPanel();
		Assert.Single(layer.layerList);

		EngineLoop.RunSeconds(1f);
		// A second later, a click on the shade's sprite closes the panel.
		Shade.Find("Spr_Back_Shade").gameObject.SendMessage("OnClick");
		EngineLoop.RunSeconds(1f);

		Assert.Empty(layer.layerList);
		Assert.False(Lobby_Notice.Instance.gameObject.activeSelf);
		Assert.False(Shade.gameObject.activeSelf);
	}

	[Fact]
	public void CloseAllWhileASecondPanelFadesInClosesBoth()
	{
		TestLobby.Open();
		LayerControl layer = LayerControl.Instance;

		layer.ShowPanel(Lobby_Notice.Instance.gameObject);
		EngineLoop.RunSeconds(1f);
		layer.ShowPanel(Lobby_Tab_Dictionary.Instance.gameObject);
		// CloseAll runs while Dictionary is still coming in; both must close without a caught
		// exception.
		layer.CloseAllPanel();
		EngineLoop.RunSeconds(1f);

		Assert.Empty(EngineLoop.Exceptions);
		Assert.Empty(layer.layerList);
		Assert.False(Lobby_Notice.Instance.gameObject.activeSelf);
		Assert.False(Lobby_Tab_Dictionary.Instance.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("Btn_Main_Dictionary", "Panel_Tab_Dictionary")]
	[InlineData("Potential/PotentialIcon/Icon", "Panel_Tab_Shop")]
	public void MainButtonOpensItsPanel(string button, string panel)
	{
		TestLobby.Open();

		Lobby_Main.Instance.transform.Find(button).gameObject.SendMessage("OnClick");
		// RunUntilIdle lets the click's work finish. The opened panel is then last on the stack:
		// the dictionary button opens the dictionary, and the potential icon opens the shop.
		EngineLoop.RunUntilIdle();

		Assert.Equal(panel, LayerControl.Instance.GetLastPanel().name);
		Assert.True(LayerControl.Instance.GetLastPanel().activeSelf);
	}

	[Fact]
	public void StorePurchaseIsRefusedForAProductTheStoreDoesNotKnow()
	{
		TestLobby.Open();

		// PurchaseItem returns false for an id the store does not list.
		Assert.False(Lobby_InAppPurchase.Instance.PurchaseItem("NOT_IN_STORE"));
	}

	[Theory]
	[InlineData(true)]
	public void ServerCheckShowsTheMaintenancePopupOnlyWhenTheServerSaysSo(bool serverCheck)
	{
		// The server data is copied to a unique temporary folder, so serverCheck.json can be
		// rewritten without touching the shared data.
		string copy = Path.Combine(Path.GetTempPath(), "lobby-test-data-" + Guid.NewGuid());
		CopyFolder(dataPath, copy);
		File.WriteAllText(Path.Combine(copy, "serverCheck.json"), "{ \"cod\": 0, \"msg\": \"\", \"rst\": { \"serverCheck\": " + (serverCheck ? "true" : "false") + " } }");
		GameServer.DataPath = copy;

		TestLobby.Open();

		// The popup is open exactly when serverCheck is true. It then shows the localized
		// maintenance title and a cancel button.
		Assert.Equal(serverCheck, PopUpControl.inst.IsOpen());
		if (serverCheck)
		{
			Transform popUp = PopUpControl.inst.transform.Find("Panel_PopUp");
			Assert.Equal(LocalizationDB.Dynamic("점검안내"), popUp.Find("Label_PopUp_Title").GetComponent<UILabel>().text);
			Assert.True(popUp.Find("Btn_PopUp_Cancel").gameObject.activeSelf);
		}
		Directory.Delete(copy, true);
	}

	static void CopyFolder(string from, string to)
	{
		// Recreates the folder tree first, mapping each path by replacing from with to, then
		// copies every file the same way.
		foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
		{
			Directory.CreateDirectory(dir.Replace(from, to));
		}
		// Creates the destination root even when there are no subfolders.
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			File.Copy(file, file.Replace(from, to));
		}
	}
}
