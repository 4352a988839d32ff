using UnityEngine;

/// <summary>
/// Scene helpers.
/// </summary>
public static class GameUtil
{
	/// <summary>
	/// The T of the object at path under parent ("a/b"); an empty path binds parent itself.
	/// </summary>
	public static T Bind<T>(this Transform parent, string path)
	{
		Transform target = string.IsNullOrEmpty(path) ? parent : parent.Find(path);
		return target.GetComponent<T>();
	}
}
