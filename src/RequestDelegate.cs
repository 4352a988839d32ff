using System;
using System.Collections;
using Neptune.Http;
using UnityEngine;

/// <summary>
/// Runs a request and hands its result, or the error, to a callback. request starts it on this
/// object, which outlives scene loads; requestCoroutine gives the coroutine to a caller's own.
/// </summary>
public class RequestDelegate : SingletonMonoBehaviour<RequestDelegate>
{
	public static void request<T>(HttpRequest req, Action<RequestDelegateError, T> callback) where T : class
	{
		Instance.StartCoroutine(requestCoroutine<T>(req, callback));
	}

	/// <summary>
	/// For a request built by an *Api method: the result is of the type that method names.
	/// </summary>
	public static void request(HttpRequest req, Action<RequestDelegateError, dynamic> callback)
	{
		Instance.StartCoroutine(Run(req, () => {
			string error;
			object result = ApiRequestHandler.Process(req, out error);
			callback(error != null ? new RequestDelegateError(error) : null, result);
		}));
	}

	public static IEnumerator requestCoroutine<T>(HttpRequest req, Action<RequestDelegateError, T> callback) where T : class
	{
		return Run(req, () => {
			string error;
			var result = (T)ApiRequestHandler.Process(req, typeof(T), out error);
			callback(error != null ? new RequestDelegateError(error) : null, result);
		});
	}

	static IEnumerator Run(HttpRequest req, Action answered)
	{
		using (req)
		{
			yield return req;
			answered();
		}
	}

	protected override void OnAwakeSingleton()
	{
		DontDestroyOnLoad(gameObject);
	}
}
