using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Addresses of the chosen game server. The server list (Resources/ServerList) gives a base URL and
/// a CDN URL per ServerType; the player's --server URL replaces the base URL of whichever is chosen,
/// and a relative CDN URL follows it.
/// </summary>
public static partial class ApiConstants
{
	public static ServerType serverType;
	public static string url;
	public static string url_CDN;

	public static void SetServer(ServerType type)
	{
		var list = JsonConvert.DeserializeObject<List<ServerInfo>>(Resources.Load<TextAsset>("ServerList").text);
		var info = list.Find(x => x.type == type);
		serverType = type;
		// The player's --server, when given, points the chosen server at that address.
		url = EngineLoop.ServerUrl ?? info.url;
		url_CDN = new Uri(new Uri(url), info.cdn).ToString();
		ArchLogger.Log($"[ApiConstants] {type} {url} cdn {url_CDN}");
	}

	public static string Url(string path)
	{
		return url.TrimEnd('/') + path;
	}

	public class ServerInfo
	{
		[JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public ServerType type;
		public string url;
		public string cdn;
	}
}
