using UnityEngine;

/// <summary>
/// The panel WebResourceUpdater opens while it downloads web images: a progress slider and, when a
/// download failed, a message.
/// </summary>
public partial class LobbyWebResource : Lobby_Panel<LobbyWebResource>
{
	public UISlider slider;
	public UILabel message;

	public void SetSlider(float value)
	{
		slider.value = value;
	}

	public void ShowDownloadFail()
	{
		message.text = LocalizationDB.Dynamic("이미지를 받지 못했습니다. 잠시 후 다시 시도해주세요.");
	}
}
