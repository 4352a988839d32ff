// Stands in for Neptune.Http's HttpRequestFactory: builds the requests the game sends.
using System.Collections.Generic;
using System.Net.Http;

namespace Neptune.Http
{
	public static class HttpRequestFactory
	{
		public static HttpRequest Get(string url, Dictionary<string, string> headers = null)
		{
			return new HttpRequest(HttpMethod.Get, url, null, headers);
		}

		/// <summary>
		/// body is sent as JSON.
		/// </summary>
		public static HttpRequest Post(string url, string body, Dictionary<string, string> headers = null)
		{
			return new HttpRequest(HttpMethod.Post, url, body ?? "", headers);
		}
	}
}
