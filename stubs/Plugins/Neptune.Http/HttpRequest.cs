// Stands in for Neptune.Http's HttpRequest: a real HTTP request (System.Net.Http) run as a coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Neptune.Http
{
	/// <summary>
	/// Sent on the first MoveNext; MoveNext returns true until the answer is in. A transport failure
	/// or a status other than 2xx leaves Exception set; ResponseText holds the body either way.
	/// </summary>
	public class HttpRequest : IEnumerator, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		readonly HttpMethod method;
		readonly string body;
		readonly Dictionary<string, string> headers;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		Task task;

		public string Url { get; private set; }
		public string ResponseText { get; private set; }
		public byte[] ResponseBytes { get; private set; }
		public Exception Exception { get; private set; }

		public HttpRequest(HttpMethod method, string url, string body, Dictionary<string, string> headers)
		{
			this.method = method;
			this.Url = url;
			this.body = body;
			this.headers = headers;
		}

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			if (task == null)
			{
				// A request never ends in the frame it was sent. The player runs frames until no
				// request is under way: one counts until its task has ended.
				Interlocked.Increment(ref UnityEngine.EngineLoop.PendingRequests);
				task = Send();
				task.ContinueWith(t =>
				{
					Interlocked.Increment(ref UnityEngine.EngineLoop.EndedRequests);
					Interlocked.Decrement(ref UnityEngine.EngineLoop.PendingRequests);
				}, TaskContinuationOptions.ExecuteSynchronously);
				return true;
			}
			return !task.IsCompleted;
		}

		public void Reset()
		{
		}

		async Task Send()
		{
			try
			{
				using (var message = new HttpRequestMessage(method, Url))
				{
					if (body != null)
					{
						message.Content = new StringContent(body, Encoding.UTF8, "application/json");
					}
					if (headers != null)
					{
						foreach (var header in headers)
						{
							message.Headers.TryAddWithoutValidation(header.Key, header.Value);
						}
					}
					using (var response = await client.SendAsync(message, cancel.Token).ConfigureAwait(false))
					{
						ResponseBytes = await response.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
						ResponseText = Encoding.UTF8.GetString(ResponseBytes);
						if (!response.IsSuccessStatusCode)
						{
							Exception = new HttpRequestException($"{Url}: {(int)response.StatusCode} {response.ReasonPhrase}", null, response.StatusCode);
						}
					}
				}
			}
			catch (Exception e)
			{
				Exception = e;
			}
		}

		public void Dispose()
		{
			if (task != null && !task.IsCompleted)
			{
				cancel.Cancel();
			}
		}
	}
}
