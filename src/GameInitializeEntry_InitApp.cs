using System.Collections;
using BlackSurvival.Model;

/// <summary>
/// Asks the server for the asset bundle list and marks it through ArchAssetBundleInitializer. On
/// its error the message is shown and the entry is not done, so start-up goes no further.
/// </summary>
public class GameInitializeEntry_InitApp : GameInitializeEntryBase
{
	public GameInitializeEntry_InitApp()
	{
		this.title = "리소스 정보를 확인하고 있습니다.";
	}

	public override void Start()
	{
		helper._Coroutine(RequestAssetBundles());
	}

	IEnumerator RequestAssetBundles()
	{
		yield return RequestDelegate.requestCoroutine<InitApi.AssetBundlesResult>(InitApi.AssetBundles(), (err, res) =>
		{
			if (err != null)
			{
				progress.SetTitle(err.message);
				return;
			}
			bool failed = false;
			ArchAssetBundleInitializer.SetAssetBundleInfo(res != null ? res.assetBundles : null,
				msg => ArchLogger.Debug("[GameInitializeEntry_InitApp] " + msg),
				msg =>
				{
					failed = true;
					progress.SetTitle(msg);
				});
			if (!failed)
			{
				AssetBundles.Instance.assetBundles = res.assetBundles;
				Done();
			}
		});
	}
}
