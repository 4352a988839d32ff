using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// Requests made before and around the lobby: maintenance state and the asset bundle list.
/// </summary>
public static partial class InitApi
{
	public static HttpRequest ServerCheckTime()
	{
		return ApiRequestHandler.Get<ServerCheckTimeResult>("/serverCheckTime");
	}

	public static HttpRequest AssetBundles()
	{
		return ApiRequestHandler.Get<AssetBundlesResult>("/assetBundles");
	}

	/// <summary>
	/// Reply of "/serverCheck".
	/// </summary>
	public class ServerCheckResult
	{
		public bool serverCheck;
	}

	public class ServerCheckTimeResult
	{
		public bool serverCheck;
		public bool beforeServerCheck;
		public DateTime startDtm;
		public DateTime endDtm;

		/// <summary>
		/// The maintenance window, e.g. "03/02 04:00 ~ 03/02 06:00".
		/// </summary>
		public string GetTimeMsg()
		{
			return string.Format("{0:MM/dd HH:mm} ~ {1:MM/dd HH:mm}", startDtm, endDtm);
		}
	}

	public class AssetBundlesResult
	{
		public List<AssetBundle> assetBundles;
	}
}
