using System;

public partial class Lobby_Request_Manager
{
	/// <summary>
	/// Reloads the user's characters into LobbyResult.charList, then runs the callback if any.
	/// </summary>
	public void UpdateCharacters(Action callback = null)
	{
		LoadingOn();
		RequestDelegate.request<CharacterApi.CharactersResult>(CharacterApi.characters(), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				ArchLogger.Error(err.message);
				return;
			}

			LobbyResult.charList = res.characters;
			LobbyResult.UpdateCharacterRecoveringTimes();
			if (callback != null)
			{
				callback();
			}
		});
	}
}
