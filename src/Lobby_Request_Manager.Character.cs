using System;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// Requests of the character screens and the speech screen.
/// </summary>
public partial class Lobby_Request_Manager
{
	/// <summary>
	/// Loads the user's characters, then opens the character list filtered by the mastery number
	/// (0 for all).
	/// </summary>
	public void GetSelectCharListAndShowPanel(int masteryNum)
	{
		LoadingOn();
		RequestDelegate.request<CharacterApi.CharactersResult>(CharacterApi.characters(), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				ArchLogger.Error("[Lobby_Request_Manager.GetSelectCharListAndShowPanel] {0}", err.message);
				return;
			}

			LobbyResult.charList = res.characters;
			LobbyResult.UpdateCharacterRecoveringTimes();
			LobbyResult.SetEnterCharacterByNumber(LobbyResult.user.activeCharacterNum);

			MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Lobby_Select_Character.Instance.gameObject);
			Lobby_Select_Character.Instance.SetListByMastery(masteryNum.GetSortingMastery());
		});
	}

	/// <summary>
	/// Loads the skins of the selected character, then opens its SKIN tab; a skin type other than
	/// 0 is previewed.
	/// </summary>
	public void GetSelectedCharSkinListAndShowPanel(int characterClass, int skinType)
	{
		Character character = LobbyResult.charList.Find(x => x.characterClass == characterClass);

		LoadingOn();
		RequestDelegate.request<CharacterApi.SkinsResult>(CharacterApi.skins(character.characterNum), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				ArchLogger.Error("[Lobby_Request_Manager.GetSelectedCharSkinListAndShowPanel] {0}", err.message);
				return;
			}

			LobbyResult.selectedCharSkinList = res.skins;

			MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Lobby_Tab_Character.Instance.gameObject);
			Lobby_Tab_Character.Instance.Tab_Char_Panel_Type = Lobby_Tab_Character.PanelCharacterTabType.SKIN;

			int skinIndex = res.skins.FindIndex(x => x.characterSkinType == skinType);
			if (skinType != 0 && skinIndex >= 0)
				Lobby_Tab_Character_Skin.Instance.ChangeSelcetedPrivewSkin(skinIndex);
		});
	}

	/// <summary>
	/// Makes the character the user's active (entered) one on the server.
	/// </summary>
	public void ChangeEnterChar(long characterNum, Action callback)
	{
		ModifyUser(model => model.activeCharacterNum = characterNum, () => LobbyResult.user.activeCharacterNum = characterNum, callback);
	}

	/// <summary>
	/// Equips the skin on its character, then makes that character the entered one.
	/// </summary>
	public void ChagneSkinType(long characterNum, int skinType, Action callback)
	{
		LoadingOn();
		RequestDelegate.request<CharacterApi.ActivateResult>(CharacterApi.activate(skinType), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				ArchLogger.Error("[Lobby_Request_Manager.ChagneSkinType] {0}", err.message);
				return;
			}

			LobbyResult.charList.Find(x => x.characterNum == characterNum).activeCharacterSkinType = skinType;
			ChangeEnterChar(characterNum, callback);
		});
	}

	public void SetSpeechWill(string lastword, Action callback)
	{
		ModifyUser(model => model.lastword = lastword, () => LobbyResult.user.lastword = lastword, callback);
	}

	public void SetSpeechBattle(string watchword, Action callback)
	{
		ModifyUser(model => model.watchword = watchword, () => LobbyResult.user.watchword = watchword, callback);
	}
}
