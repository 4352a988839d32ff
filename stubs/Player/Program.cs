// Stands in for the Unity player: loads scene Title and runs frames on commands from stdin.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Usage: Player [--server URL]. Commands, one a line: dump, click PATH, input PATH TEXT, key NAME,
/// wait SECONDS, quit. After each command frames run until no HTTP request is pending and one more
/// simulated second has passed. PATH is the names from a root object down, joined by '/'.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--server" && i + 1 < args.Length) EngineLoop.ServerUrl = args[++i];
		}
		Assembly.Load("Game");
		EngineLoop.LoadScene("Title");
		EngineLoop.RunUntilIdle();
		string line;
		while (!EngineLoop.QuitRequested && (line = Console.In.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			if (line == "quit") break;
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("command failed: " + line + ": " + e.Message);
			}
			Console.Out.Flush();
		}
		Console.Out.Flush();
		return 0;
	}

	static void Run(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string cmd = parts[0];
		string arg = parts.Length > 1 ? parts[1] : "";
		switch (cmd)
		{
			case "dump":
				Dump();
				return;
			case "click":
				GameObject target = Resolve(arg);
				if (target != null) target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				break;
			case "input":
				GameObject field = Resolve(arg);
				if (field != null) Input(field, parts.Length > 2 ? parts[2] : "");
				break;
			case "key":
				EngineLoop.PressKey(UnityEngine.Input.KeyByName(arg));
				break;
			case "wait":
				EngineLoop.RunSeconds(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
				break;
			default:
				Console.Error.WriteLine("unknown command: " + cmd);
				return;
		}
		EngineLoop.RunUntilIdle();
	}

	/// <summary>The active object at PATH (nothing is created); null with a message when none.</summary>
	static GameObject Resolve(string path)
	{
		string[] names = path.Trim('/').Split('/');
		GameObject found = null;
		foreach (GameObject root in EngineLoop.Roots)
		{
			if (root.name == names[0] && root.activeInHierarchy) { found = root; break; }
		}
		for (int i = 1; i < names.Length && found != null; i++)
		{
			GameObject next = null;
			foreach (Transform child in found.transform)
			{
				if (child.name == names[i] && child.gameObject.activeInHierarchy) { next = child.gameObject; break; }
			}
			found = next;
		}
		if (found == null) Console.Error.WriteLine("no active object at " + path);
		return found;
	}

	/// <summary>Sets the string `value` of the first component having one, then calls its Submit if any.</summary>
	static void Input(GameObject go, string text)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			Type t = c.GetType();
			PropertyInfo p = t.GetProperty("value", BindingFlags.Instance | BindingFlags.Public);
			FieldInfo f = t.GetField("value", BindingFlags.Instance | BindingFlags.Public);
			if (p != null && p.CanWrite && p.PropertyType == typeof(string)) p.SetValue(c, text);
			else if (f != null && f.FieldType == typeof(string)) f.SetValue(c, text);
			else continue;
			MethodInfo submit = t.GetMethod("Submit", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (submit != null) submit.Invoke(c, null);
			else
			{
				submit = t.GetMethod("Submit", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(string) }, null);
				if (submit != null) submit.Invoke(c, new object[] { text });
			}
			return;
		}
		Console.Error.WriteLine("no input field at " + go.name);
	}

	static void Dump()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in EngineLoop.Roots) Dump(root, 0, sb);
		Console.Out.Write(sb.ToString());
	}

	static void Dump(GameObject go, int depth, StringBuilder sb)
	{
		if (!go.activeInHierarchy) return;
		sb.Append(' ', depth * 2).Append(go.name);
		foreach (Component c in go.GetComponents<Component>())
		{
			MethodInfo m = c.GetType().GetMethod("ToString", Type.EmptyTypes);
			if (m != null && m.DeclaringType != typeof(UnityEngine.Object)) sb.Append(" [").Append(c.ToString()).Append(']');
		}
		sb.Append('\n');
		foreach (Transform child in go.transform) Dump(child.gameObject, depth + 1, sb);
	}
}
