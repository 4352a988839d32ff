using System.Collections;

/// <summary>
/// Downloads the web images of the user's goods (WebResourceDB marks them required) that are missing
/// or outdated. A failed download does not stop start-up; WebResourceUpdater retries next time.
/// </summary>
public class GameInitializeEntry_WebResource : GameInitializeEntryBase
{
	public GameInitializeEntry_WebResource()
	{
		this.title = "이미지를 받고 있습니다.";
	}

	public override void Start()
	{
		helper._Coroutine(UpdateWebResource());
	}

	IEnumerator UpdateWebResource()
	{
		yield return RequestDelegate.requestCoroutine<InvenApi.InvenResult>(InvenApi.Inven(), (err, res) =>
		{
			if (err != null)
			{
				progress.SetTitle(err.message);
				return;
			}
			Lobby_Product_Manager.inst.ReplaceInven(res.invenGoodsList);
			GameDB.webResource.UpdateWebResource(res.invenGoodsList, () => DelayCall(Done, Lobby_Panel<LobbyWebResource>.inst.IsOpened() ? 3f : 0f));
		});
	}
}
