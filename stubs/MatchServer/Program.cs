// Stands in for the game's matching server: private rooms and match queues over TCP, one JSON object a line.
//
// Client -> server ("cmd"):
//   create {mode, observer, character}   makes a room; the creator is its owner (as observer when observer is true)
//   join   {roomKey, character}          enters a room that has not started
//   ai     {}                            the owner adds a bot (not in observer rooms, not when full)
//   ban    {nickname}                    the owner removes a member
//   start  {}                            the owner starts: everyone gets "ready"
//   leave  {}                            leaves the room
//   match  {mode, difficulty, character} queues; after FILL_SECONDS (or when ten wait) the queue is filled
//                                        with bots and everyone in it gets "matched"
//   exit   {}                            leaves the queue
// Server -> client ("event"): created, joined, join, left, banned, ai, ban, ready, queued, matched, exited,
// bye, error. Each command gets exactly one answer marked "reply": true; the others are pushed.
// A room or queue holds at most ten. Nothing is kept on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// All room and queue state lives in static collections guarded by the one sync lock, which each
/// connection's reader thread takes for every line it reads and the 100 ms fillTimer takes to run
/// FillQueues. A Client's queue key is its mode and difficulty joined by a colon, and when its
/// stream ends or fails, Serve takes it out of its room and the queue. Owner is the observer's
/// client when there is an observer, else the first member with a client; once Owner is null, Leave
/// drops the room from rooms, as start does. Bots are copies of a character with userNum set to
/// minus their number and the nickname "AI n".
/// </summary>
public static class MatchServer
{
	const int MAX_USER = 10;

	class Client
	{
		public TcpClient tcp;
		public StreamWriter writer;
		public Room room;
		public string queue;
		public DateTime queuedAt;
		public JsonObject character;
	}

	class Member
	{
		public Client client;
		public JsonObject character;
	}

	class Room
	{
		public string key;
		public List<Member> members = new List<Member>();
		public Member observer;
		public bool started;
		public int bots;

		public Client Owner
		{
			get
			{
				if (observer != null) return observer.client;
				Member first = members.Find(x => x.client != null);
				return first != null ? first.client : null;
			}
		}
	}

	static readonly object sync = new object();
	static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
	static readonly List<Client> queued = new List<Client>();
	static readonly Random random = new Random();
	static TcpListener listener;
	static Timer fillTimer;
	static double fillSeconds = 5;

	public static int Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 7710;
		double fill = args.Length > 1 ? double.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture) : 5;
		Start(port, fill);
		Console.WriteLine($"match server on 127.0.0.1:{port}, queues filled after {fill} s (Ctrl+C stops)");
		var stop = new ManualResetEvent(false);
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
		stop.WaitOne();
		Stop();
		return 0;
	}

	public static void Start(int port, double fill)
	{
		fillSeconds = fill;
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		var l = listener;
		Task.Run(() => Accept(l));
		fillTimer = new Timer(_ => FillQueues(), null, 100, 100);
	}

	public static void Stop()
	{
		fillTimer?.Dispose();
		listener?.Stop();
		listener = null;
		lock (sync)
		{
			rooms.Clear();
			queued.Clear();
		}
	}

	static void Accept(TcpListener l)
	{
		while (true)
		{
			TcpClient tcp;
			try
			{
				tcp = l.AcceptTcpClient();
			}
			catch (Exception)
			{
				return;
			}
			Task.Run(() => Serve(tcp));
		}
	}

	static void Serve(TcpClient tcp)
	{
		var client = new Client { tcp = tcp };
		var stream = tcp.GetStream();
		client.writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
		var reader = new StreamReader(stream, Encoding.UTF8);
		try
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				JsonObject msg = JsonNode.Parse(line).AsObject();
				Console.Error.WriteLine("<- " + line);
				lock (sync)
				{
					Handle(client, msg);
				}
			}
		}
		catch (Exception e)
		{
			Console.Error.WriteLine("connection closed: " + e.Message);
		}
		lock (sync)
		{
			Leave(client);
			queued.Remove(client);
		}
		tcp.Close();
	}

	static void Handle(Client client, JsonObject msg)
	{
		string cmd = (string)msg["cmd"];
		Room room = client.room;
		switch (cmd)
		{
			case "create":
				{
					Leave(client);
					room = new Room { key = NewKey() };
					var me = new Member { client = client, character = msg["character"].AsObject() };
					if ((bool?)msg["observer"] == true)
						room.observer = me;
					else
						room.members.Add(me);
					rooms[room.key] = room;
					client.room = room;
					Reply(client, RoomEvent("created", room));
				}
				break;
			case "join":
				{
					rooms.TryGetValue((string)msg["roomKey"] ?? string.Empty, out room);
					if (room == null || room.started)
					{
						Reply(client, Error("방을 찾을 수 없습니다."));
						break;
					}
					if (room.members.Count >= MAX_USER)
					{
						Reply(client, Error("방이 가득 찼습니다."));
						break;
					}
					Leave(client);
					var me = new Member { client = client, character = msg["character"].AsObject() };
					Broadcast(room, new JsonObject { ["event"] = "join", ["character"] = me.character.DeepClone() }, null);
					room.members.Add(me);
					client.room = room;
					Reply(client, RoomEvent("joined", room));
				}
				break;
			case "ai":
				{
					bool ok = room != null && !room.started && room.observer == null && room.members.Count < MAX_USER && room.Owner == client;
					if (ok)
					{
						var bot = new Member { character = Bot(room.members[0].character, ++room.bots) };
						room.members.Add(bot);
						Broadcast(room, new JsonObject { ["event"] = "join", ["character"] = bot.character.DeepClone() }, null);
					}
					Reply(client, new JsonObject { ["event"] = "ai", ["success"] = ok });
				}
				break;
			case "ban":
				{
					Member target = room == null || room.started || room.Owner != client ? null
						: room.members.Find(x => x.client != client && (string)x.character["userNickname"] == (string)msg["nickname"]);
					if (target != null)
					{
						room.members.Remove(target);
						if (target.client != null)
						{
							target.client.room = null;
							Send(target.client, new JsonObject { ["event"] = "banned" });
						}
						Broadcast(room, new JsonObject { ["event"] = "left", ["character"] = target.character.DeepClone() }, null);
					}
					Reply(client, new JsonObject { ["event"] = "ban", ["success"] = target != null });
				}
				break;
			case "start":
				{
					if (room == null || room.started || room.Owner != client)
					{
						Reply(client, new JsonObject { ["event"] = "ready", ["wasStarted"] = false });
						break;
					}
					room.started = true;
					rooms.Remove(room.key);
					Broadcast(room, new JsonObject { ["event"] = "ready", ["wasStarted"] = true }, client);
					Reply(client, new JsonObject { ["event"] = "ready", ["wasStarted"] = true });
				}
				break;
			case "leave":
				Leave(client);
				Reply(client, new JsonObject { ["event"] = "bye" });
				break;
			case "match":
				queued.Remove(client);
				client.character = msg["character"].AsObject();
				client.queue = (string)msg["mode"] + ":" + (int?)msg["difficulty"];
				client.queuedAt = DateTime.UtcNow;
				queued.Add(client);
				Reply(client, new JsonObject { ["event"] = "queued" });
				break;
			case "exit":
				queued.Remove(client);
				Reply(client, new JsonObject { ["event"] = "exited" });
				break;
			default:
				Reply(client, Error("unknown command: " + cmd));
				break;
		}
	}

	/// <summary>
	/// A queue whose first user waited fillSeconds, or that holds ten, becomes one match: bots fill it to ten.
	/// </summary>
	static void FillQueues()
	{
		lock (sync)
		{
			while (queued.Count > 0)
			{
				Client first = queued[0];
				List<Client> same = queued.FindAll(x => x.queue == first.queue);
				if (same.Count < MAX_USER && (DateTime.UtcNow - first.queuedAt).TotalSeconds < fillSeconds)
				{
					return;
				}
				if (same.Count > MAX_USER) same.RemoveRange(MAX_USER, same.Count - MAX_USER);
				var characters = new JsonArray();
				foreach (Client c in same)
				{
					characters.Add(c.character.DeepClone());
					queued.Remove(c);
				}
				for (int i = 1; characters.Count < MAX_USER; i++)
				{
					characters.Add(Bot(first.character, i));
				}
				foreach (Client c in same)
				{
					Send(c, new JsonObject { ["event"] = "matched", ["characters"] = characters.DeepClone() });
				}
			}
		}
	}

	static void Leave(Client client)
	{
		Room room = client.room;
		if (room == null) return;
		client.room = null;
		Member me = room.members.Find(x => x.client == client);
		if (me != null)
		{
			room.members.Remove(me);
			Broadcast(room, new JsonObject { ["event"] = "left", ["character"] = me.character.DeepClone() }, null);
		}
		if (room.observer != null && room.observer.client == client) room.observer.client = null;
		if (room.Owner == null) rooms.Remove(room.key);
	}

	static JsonObject Bot(JsonObject like, int n)
	{
		JsonObject bot = like.DeepClone().AsObject();
		bot["userNum"] = -n;
		bot["userNickname"] = "AI " + n;
		return bot;
	}

	static JsonObject RoomEvent(string name, Room room)
	{
		var characters = new JsonArray();
		foreach (Member m in room.members) characters.Add(m.character.DeepClone());
		return new JsonObject
		{
			["event"] = name,
			["roomKey"] = room.key,
			["characters"] = characters,
			["observerNickName"] = room.observer != null ? (string)room.observer.character["userNickname"] : null,
			["observerUserNum"] = room.observer != null ? (long?)room.observer.character["userNum"] ?? 0 : 0,
		};
	}

	static JsonObject Error(string message)
	{
		return new JsonObject { ["event"] = "error", ["msg"] = message };
	}

	static string NewKey()
	{
		string key;
		do
		{
			key = random.Next(100000, 1000000).ToString();
		}
		while (rooms.ContainsKey(key));
		return key;
	}

	static void Broadcast(Room room, JsonObject msg, Client except)
	{
		foreach (Member m in room.members)
		{
			if (m.client != null && m.client != except) Send(m.client, msg);
		}
		if (room.observer != null && room.observer.client != null && room.observer.client != except) Send(room.observer.client, msg);
	}

	static void Reply(Client client, JsonObject msg)
	{
		msg["reply"] = true;
		Send(client, msg);
	}

	static void Send(Client client, JsonObject msg)
	{
		string line = msg.ToJsonString();
		Console.Error.WriteLine("-> " + line);
		try
		{
			client.writer.WriteLine(line);
		}
		catch (Exception)
		{
		}
	}
}
