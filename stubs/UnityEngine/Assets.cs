// Stands in for the Unity engine: assets (Resources, TextAsset, textures, materials, sprites, sounds) and scene components without drawing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>Loads from the Resources folder next to the game assembly; else a blank placeholder of the asked type.</summary>
	public static partial class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static void Reset() { loaded.Clear(); }

		public static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + "|" + path;
			Object o;
			if (loaded.TryGetValue(key, out o) && o) return o;
			// A path with no file gives a blank placeholder here (a new GameObject, a component on
			// one, or a default instance), not null as Unity does; only abstract types or types
			// without a parameterless constructor give null.
			o = LoadFile(path, systemTypeInstance) ?? Placeholder(path, systemTypeInstance);
			if (o != null) loaded[key] = o;
			return o;
		}

		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest r = new ResourceRequest();
			r.asset = Load(path, type);
			r.Complete();
			return r;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> list = new List<T>();
			string dir = Path.Combine(Folder, path);
			if (Directory.Exists(dir))
			{
				foreach (string f in Directory.GetFiles(dir))
				{
					T item = Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/'));
					if (item != null) list.Add(item);
				}
			}
			return list.ToArray();
		}

		/// <summary>Scene objects of the type, inactive ones too (active first); loaded assets are left out.</summary>
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> active = new List<T>(), inactive = new List<T>();
			foreach (GameObject go in EngineLoop.AllObjects())
			{
				if (go.destroyed || go.transform.root.gameObject.isAsset) continue;
				List<T> into = go.activeInHierarchy ? active : inactive;
				if (go is T) into.Add((T)(Object)go);
				foreach (Component c in go.components)
				{
					if (!c.destroyed && c is T) into.Add((T)(Object)c);
				}
			}
			active.AddRange(inactive);
			return active.ToArray();
		}

		/// <summary>
		/// Does nothing here; Unity frees the asset's memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.Complete();
			return op;
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Folder, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(full);
			foreach (string f in Directory.GetFiles(dir))
			{
				if (Path.GetFileNameWithoutExtension(f) == name || Path.GetFileName(f) == name) return f;
			}
			return null;
		}

		static Object LoadFile(string path, Type type)
		{
			string file = FindFile(path);
			if (file == null) return null;
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset t = new TextAsset(File.ReadAllBytes(file));
				t.name = Path.GetFileNameWithoutExtension(file);
				return t;
			}
			if (type.IsAssignableFrom(typeof(Texture2D)))
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(File.ReadAllBytes(file));
				tex.name = Path.GetFileNameWithoutExtension(file);
				return tex;
			}
			return null;
		}

		static Object Placeholder(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Object o;
			if (type == typeof(Object) || type == typeof(GameObject)) o = new GameObject(name, true);
			else if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.IsAbstract) return null;
				GameObject go = new GameObject(name, true);
				o = go.GetComponent(type);
			}
			else if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
			else o = (Object)Activator.CreateInstance(type);
			o.name = name;
			return o;
		}
	}

	public partial class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public partial class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset() : this(new byte[0]) { }

		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }

		internal TextAsset(byte[] data) { this.data = data; }

		public byte[] bytes { get { return data; } }

		public string text
		{
			get
			{
				int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, start, data.Length - start);
			}
		}

		public override string ToString() { return text; }
	}

	public partial class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7,
		DXT1 = 10,
		DXT5 = 12,
		RGBA4444 = 13,
		BGRA32 = 14,
		ETC_RGB4 = 34,
		ETC2_RGBA8 = 47,
		RGBA = 4
	}

	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public partial class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; }
	}

	/// <summary>A texture that knows its size (read from PNG/JPEG headers by LoadImage); no pixels are drawn.</summary>
	public partial class Texture2D : Texture
	{
		byte[] encoded = new byte[0];

		public Texture2D() : this(1, 1) { }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }

		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

		/// <summary>
		/// Each read gives a new blank 1x1 texture, for white and black alike, where Unity's is
		/// filled with that colour.
		/// </summary>
		public static Texture2D whiteTexture { get { return new Texture2D(1, 1); } }
		public static Texture2D blackTexture { get { return new Texture2D(1, 1); } }

		/// <summary>Takes PNG or JPEG data: the size comes from its header; false (2x2 left) when unreadable.</summary>
		public bool LoadImage(byte[] data) { return LoadImage(data, false); }

		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			int w, h;
			if (data == null || !ReadSize(data, out w, out h)) return false;
			// Only the bytes and the size are kept; unlike Unity, no pixels are decoded.
			encoded = data;
			width = w;
			height = h;
			return true;
		}

		/// <summary>
		/// Returns the bytes last given to LoadImage as they are (empty if none), where Unity
		/// encodes the pixels, so EncodeToJPG can return PNG data.
		/// </summary>
		public byte[] EncodeToPNG() { return encoded; }
		public byte[] EncodeToJPG() { return encoded; }

		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		public bool Resize(int w, int h) { width = w; height = h; return true; }

		/// <summary>
		/// No pixels are stored: GetPixel always gives white, SetPixel and SetPixels are dropped,
		/// and GetPixels gives default colours, where Unity reads and writes real pixels.
		/// </summary>
		public Color GetPixel(int x, int y) { return Color.white; }
		public void SetPixel(int x, int y, Color color) { }
		public void SetPixels(Color[] colors) { }
		public Color[] GetPixels() { return new Color[width * height]; }

		static bool ReadSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					byte marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}
	}

	public partial class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public partial class Shader : Object
	{
		/// <summary>
		/// Always gives a new shader with that name; Unity gives null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public partial class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// Copies only shader, color and mainTexture, not renderQueue or values set through
		/// SetColor, SetFloat or SetTexture, unlike Unity, which copies all properties.
		/// </summary>
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public int renderQueue { get; set; }

		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public void SetColor(string name, Color value) { properties[name] = value; }
		public Color GetColor(string name) { object v; return properties.TryGetValue(name, out v) ? (Color)v : Color.white; }
		public void SetFloat(string name, float value) { properties[name] = value; }
		public float GetFloat(string name) { object v; return properties.TryGetValue(name, out v) ? (float)v : 0f; }
		public void SetTexture(string name, Texture value) { properties[name] = value; }
		public Texture GetTexture(string name) { object v; return properties.TryGetValue(name, out v) ? (Texture)v : null; }
		public bool HasProperty(string name) { return properties.ContainsKey(name); }
	}

	public partial class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot };
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
	}

	public partial class Font : Object { }

	public partial class Mesh : Object { }

	public partial class AudioClip : Object
	{
		public float length { get; set; }
	}

	public partial class Camera : Behaviour
	{
		/// <summary>The first active camera (nothing is created).</summary>
		public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return FindObjectsOfType<Camera>(); } }

		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 1f;
		public float fieldOfView { get; set; } = 60f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public Color backgroundColor { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>
		/// These conversions return the point unchanged; Unity projects it through the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
		public Vector3 WorldToViewportPoint(Vector3 p) { return p; }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return p; }
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(p, Vector3.forward); }
	}

	public partial struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public partial class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
		/// <summary>
		/// Same value as material; Unity's material getter makes a per-renderer copy of the shared
		/// one.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get; set; } = new Material[0];
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public partial class MeshRenderer : Renderer { }

	public partial class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public partial class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public partial class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
	}

	public partial class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
	}

	public partial class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
	}

	public partial class Rigidbody2D : Component
	{
		public bool isKinematic { get; set; }
		public Vector2 velocity { get; set; }
	}

	/// <summary>Plays no animation: remembers the state and triggers asked for.</summary>
	public partial class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public float speed { get; set; } = 1f;
		public string currentState { get; private set; } = "";

		public void Play(string stateName) { currentState = stateName; }
		public void Play(string stateName, int layer) { currentState = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
		public void Rebind() { parameters.Clear(); }
	}

	public partial class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string animation) { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
		public bool IsPlaying(string name) { return isPlaying; }
	}

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		public float time { get; set; }
		public void Play() { isPlaying = clip != null; }
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = clip != null; }
	}

	public partial class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public partial class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
		public void Clear() { }
	}

	public partial struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		/// <summary>
		/// Only "UI" maps to layer 5; every other name gives 0, where Unity gives -1 for a name it
		/// does not define.
		/// </summary>
		public static int NameToLayer(string layerName) { return layerName == "UI" ? 5 : 0; }
		public static string LayerToName(int layer) { return layer == 5 ? "UI" : "Default"; }
		public static int GetMask(params string[] names) { int m = 0; foreach (string n in names) m |= 1 << NameToLayer(n); return m; }
	}

	public partial struct Keyframe
	{
		public float time;
		public float value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

	/// <summary>Evaluates piecewise linearly between its keys.</summary>
	[Serializable]
	public partial class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve() { keys = new Keyframe[0]; }

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

		public int length { get { return keys.Length; } }

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			// Linear here; Unity's curve eases at both ends.
			return Linear(timeStart, valueStart, timeEnd, valueEnd);
		}

		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					return b.time == a.time ? b.value : Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
				}
			}
			return keys[keys.Length - 1].value;
		}

		public int AddKey(float time, float value)
		{
			List<Keyframe> list = new List<Keyframe>(keys);
			list.Add(new Keyframe(time, value));
			list.Sort((x, y) => x.time.CompareTo(y.time));
			keys = list.ToArray();
			// A key at an existing time is added as a duplicate, and the index of the first key at
			// that time is returned; Unity adds nothing and returns -1.
			return list.FindIndex(k => k.time == time);
		}
	}

	public partial class Gradient
	{
		public Color Evaluate(float time) { return Color.white; }
	}
}
