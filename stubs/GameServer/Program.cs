// Stands in for the game server: answers each route from a file under data/, keeping no state.
//
// Route rule: a request METHOD /a/b/c is answered by data/a/b/c.METHOD.json, else data/a/b/c.json.
// A folder or file named "_" matches any one path segment (user numbers, character numbers, ...);
// an exact name is tried before "_". A last segment with an extension (/cdn/WebResource/x.png) is
// answered by the file of that name, else by "_" with that extension. The query string is ignored.
// Anything else gets 404. To add a route, drop its file at the mirrored path.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

public static class GameServer
{
	static HttpListener listener;

	public static string DataPath = Path.Combine(AppContext.BaseDirectory, "data");

	public static int Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		Start(port);
		Console.WriteLine($"game server on http://127.0.0.1:{port}/ (Ctrl+C stops)");
		var stop = new ManualResetEvent(false);
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
		stop.WaitOne();
		Stop();
		return 0;
	}

	public static void Start(int port)
	{
		listener = new HttpListener();
		listener.Prefixes.Add($"http://127.0.0.1:{port}/");
		listener.Start();
		var l = listener;
		Task.Run(() => Serve(l));
	}

	public static void Stop()
	{
		listener?.Close();
		listener = null;
	}

	static void Serve(HttpListener l)
	{
		while (l.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = l.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			Task.Run(() => Answer(context));
		}
	}

	static void Answer(HttpListenerContext context)
	{
		var request = context.Request;
		var response = context.Response;
		string file = Resolve(request.HttpMethod, request.Url.AbsolutePath);
		byte[] body;
		if (file == null)
		{
			response.StatusCode = 404;
			body = System.Text.Encoding.UTF8.GetBytes("{\"msg\":\"not found: " + request.Url.AbsolutePath + "\"}");
			response.ContentType = "application/json";
		}
		else
		{
			body = File.ReadAllBytes(file);
			response.ContentType = file.EndsWith(".png") ? "image/png" : "application/json";
		}
		Console.Error.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery} -> {response.StatusCode}");
		try
		{
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
			response.Close();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The file answering METHOD path by the rule above, or null.
	/// </summary>
	public static string Resolve(string method, string path)
	{
		string[] segments = Uri.UnescapeDataString(path).Split('/', StringSplitOptions.RemoveEmptyEntries);
		if (segments.Length == 0)
		{
			return null;
		}
		return Resolve(DataPath, segments, 0, method.ToUpperInvariant());
	}

	static string Resolve(string dir, string[] segments, int index, string method)
	{
		string segment = segments[index];
		if (segment == ".." || segment == ".")
		{
			return null;
		}
		if (index == segments.Length - 1)
		{
			string ext = Path.GetExtension(segment);
			string[] names = ext.Length > 0
				? new[] { segment, "_" + ext }
				: new[] { segment + "." + method + ".json", segment + ".json", "_." + method + ".json", "_.json" };
			foreach (string name in names)
			{
				string file = Path.Combine(dir, name);
				if (File.Exists(file))
				{
					return file;
				}
			}
			return null;
		}
		foreach (string name in new[] { segment, "_" })
		{
			string sub = Path.Combine(dir, name);
			if (Directory.Exists(sub))
			{
				string file = Resolve(sub, segments, index + 1, method);
				if (file != null)
				{
					return file;
				}
			}
		}
		return null;
	}
}
