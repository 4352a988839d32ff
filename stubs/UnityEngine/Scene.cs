// Stands in for the Unity engine: UnityEngine.SceneManagement (a scene is a root object carrying the game class of its name).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
	public partial struct Scene
	{
		readonly string sceneName;

		internal Scene(string name) { sceneName = name; }

		public string name { get { return sceneName ?? ""; } }
		public bool isLoaded { get { return !string.IsNullOrEmpty(sceneName); } }
		public bool IsValid() { return isLoaded; }
		/// <summary>
		/// This is always -1 here. Unity gives the scene's index in the build settings.
		/// </summary>
		public int buildIndex { get { return -1; } }
		public string path { get { return name; } }
		public int rootCount { get { return EngineLoop.Roots.Count; } }
		public GameObject[] GetRootGameObjects() { return EngineLoop.Roots.ToArray(); }

		public static bool operator ==(Scene a, Scene b) { return a.name == b.name; }
		public static bool operator !=(Scene a, Scene b) { return a.name != b.name; }
		public override bool Equals(object other) { return other is Scene && (Scene)other == this; }
		public override int GetHashCode() { return name.GetHashCode(); }
	}

	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public static partial class SceneManager
	{
		internal static Scene activeScene = new Scene("");

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>
		/// This is fixed at 1 here. Unity counts the scenes currently loaded.
		/// </summary>
		public static int sceneCount { get { return 1; } }

		public static Scene GetActiveScene() { return activeScene; }

		/// <summary>At the end of this frame: destroys the roots not kept, then makes the scene's root object.</summary>
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

		/// <summary>
		/// The mode is ignored here, so Additive loads like Single.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { EngineLoop.RequestScene(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			pendingOps.Add(op);
			EngineLoop.RequestScene(sceneName);
			return op;
		}

		static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();

		internal static void RaiseLoaded()
		{
			AsyncOperation[] ops = pendingOps.ToArray();
			pendingOps.Clear();
			foreach (AsyncOperation op in ops) op.Complete();
			if (sceneLoaded != null) sceneLoaded(activeScene, LoadSceneMode.Single);
		}
	}
}
