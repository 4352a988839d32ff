using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// One connection to the matching server: a JSON object a line each way. A reader thread collects what
/// arrives and the sockets take it on the main thread. Each command gets one answer marked "reply";
/// Receive waits for the answers still owed (a few seconds at most), so an answer is handled in the
/// frame after its command.
/// </summary>
public class MatchServerConnection
{
	private const int REPLY_TIMEOUT_MS = 5000;

	private readonly TcpClient tcp;
	private readonly StreamWriter writer;
	private readonly ConcurrentQueue<JObject> received = new ConcurrentQueue<JObject>();
	private readonly SemaphoreSlim arrived = new SemaphoreSlim(0);
	private int owedReplies;
	private volatile bool closed;

	/// <summary>
	/// Throws a SocketException when nothing listens there.
	/// </summary>
	public MatchServerConnection(string host, int port)
	{
		tcp = new TcpClient(host, port);
		NetworkStream stream = tcp.GetStream();
		writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
		StreamReader reader = new StreamReader(stream, Encoding.UTF8);
		Thread thread = new Thread(() => Read(reader)) { IsBackground = true };
		thread.Start();
	}

	public bool IsClosed
	{
		get { return closed; }
	}

	public void Send(string cmd, JObject args)
	{
		if (closed)
		{
			return;
		}

		args["cmd"] = cmd;
		owedReplies++;
		ArchLogger.Debug("[MatchServer] <- {0}", args.ToString(Formatting.None));
		writer.WriteLine(args.ToString(Formatting.None));
	}

	public List<JObject> Receive()
	{
		List<JObject> messages = new List<JObject>();
		DateTime limit = DateTime.UtcNow.AddMilliseconds(REPLY_TIMEOUT_MS);
		while (true)
		{
			JObject message;
			while (received.TryDequeue(out message))
			{
				messages.Add(message);
				if ((bool?)message["reply"] == true)
				{
					owedReplies--;
				}
			}

			TimeSpan left = limit - DateTime.UtcNow;
			if (owedReplies <= 0 || closed || left <= TimeSpan.Zero)
			{
				return messages;
			}
			arrived.Wait(left);
		}
	}

	public void Close()
	{
		closed = true;
		tcp.Close();
	}

	private void Read(StreamReader reader)
	{
		try
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				ArchLogger.Debug("[MatchServer] -> {0}", line);
				received.Enqueue(JObject.Parse(line));
				arrived.Release();
			}
		}
		catch (Exception e)
		{
			ArchLogger.Debug("[MatchServer] closed: {0}", e.Message);
		}
		closed = true;
		arrived.Release();
	}
}
