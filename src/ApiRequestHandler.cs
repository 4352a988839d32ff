using System;
using System.Runtime.CompilerServices;
using BlackSurvival.Model;
using Neptune.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Builds the *Api classes' requests and reads a finished request's reply: the ApiResultContainer's
/// payload when the server answered code 0, else null, with the server's code kept in
/// LobbyResult.resultCode.
/// </summary>
public static class ApiRequestHandler
{
	public const int SUCCESS = 0;

	/// <summary>
	/// The result type each request was built for, read when a caller names none.
	/// </summary>
	static readonly ConditionalWeakTable<HttpRequest, Type> resultTypes = new ConditionalWeakTable<HttpRequest, Type>();

	public static HttpRequest Get<T>(string path)
	{
		return Typed<T>(HttpRequestFactory.Get(ApiConstants.Url(path), null));
	}

	public static HttpRequest Post<T>(string path, object body = null)
	{
		return Typed<T>(HttpRequestFactory.Post(ApiConstants.Url(path), JsonConvert.SerializeObject(body ?? new object())));
	}

	static HttpRequest Typed<T>(HttpRequest req)
	{
		resultTypes.AddOrUpdate(req, typeof(T));
		return req;
	}

	public static T Process<T>(HttpRequest req) where T : class
	{
		string error;
		return (T)Process(req, typeof(T), out error);
	}

	/// <summary>
	/// For a request built by Get or Post: the result is of the type named there.
	/// </summary>
	public static object Process(HttpRequest req, out string error)
	{
		Type type;
		if (!resultTypes.TryGetValue(req, out type))
		{
			throw new ArgumentException($"[ApiRequestHandler] no result type for {req.Url}");
		}
		return Process(req, type, out error);
	}

	public static object Process(HttpRequest req, Type type, out string error)
	{
		error = null;
		if (req.Exception != null)
		{
			// An error status still carries the server's message body when it has one.
			error = ReadMessage(req.ResponseText) ?? req.Exception.Message;
			ArchLogger.Error($"[ApiRequestHandler] {req.Url} {error}");
			return null;
		}

		ApiResultContainer<JToken> container;
		object results;
		try
		{
			container = JsonConvert.DeserializeObject<ApiResultContainer<JToken>>(req.ResponseText);
			if (container == null)
			{
				throw new JsonSerializationException("empty reply");
			}
			results = container.code == SUCCESS ? container.results?.ToObject(type) : null;
		}
		catch (JsonException e)
		{
			error = e.Message;
			ArchLogger.Error($"[ApiRequestHandler] {req.Url} bad reply: {error}");
			return null;
		}

		LobbyResult.resultCode = container.code;
		if (container.code != SUCCESS)
		{
			error = container.msg ?? container.code.ToString();
			ArchLogger.Error($"[ApiRequestHandler] {req.Url} code {container.code} {container.msg}");
		}
		return results;
	}

	static string ReadMessage(string text)
	{
		try
		{
			return string.IsNullOrEmpty(text) ? null : JsonConvert.DeserializeObject<ExceptionResult>(text)?.msg;
		}
		catch (JsonException)
		{
			return null;
		}
	}
}
