using System.IO;
using UnityEngine;

/// <summary>
/// Files the game writes and reads on the device.
/// </summary>
public static class ArchFileHandler
{
	public static string GetWritablePath()
	{
		return Application.persistentDataPath;
	}

	/// <summary>
	/// The file's bytes, or null when it is missing.
	/// </summary>
	public static byte[] ReadFileBytes(string path)
	{
		return File.Exists(path) ? File.ReadAllBytes(path) : null;
	}
}
