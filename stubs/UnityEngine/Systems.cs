// Plain stand-in for Unity's services and built-in components: Time, PlayerPrefs, Resources, Application, Input,
// Screen, Debug, renderers and materials, colliders, audio (no sound), cameras, particles, screenshots (blank images), WWW (no network).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = levelLoadTime = 0f;
			frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f;
		}
	}

	/// <summary>
	/// Values live only in this process's memory and Save writes nothing, so every pref is gone on
	/// the next run, unlike Unity, which keeps prefs on disk between sessions.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}

	public static class Resources
	{
		static readonly string[] textExtensions = { ".xml", ".txt", ".json", ".bytes", ".csv" };
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (Host.Assets.TryGetValue(path, out asset)) return type.IsInstanceOfType(asset) ? asset : null;
			if (type.IsAssignableFrom(typeof(TextAsset)))
				foreach (string ext in textExtensions)
				{
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
					if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
				}
			// For any path with no asset, texture, audio and material requests still get a
			// placeholder: a 2×2 texture, a one-second mono clip at 44100 Hz, or a material with
			// no shader, each named after the last path segment. Unity instead returns null when
			// no asset exists at the path.
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
			if (type == typeof(AudioClip)) return AudioClip.Create(name, 44100, 1, 44100, false, false);
			if (type == typeof(Material)) return new Material((Shader)null) { name = name };
			return null;
		}
		public static void UnloadUnusedAssets() { }
		public static void UnloadAsset(Object asset) { }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }
	public static class iPhoneSettings
	{
		public static iPhoneNetworkReachability internetReachability { get { return (iPhoneNetworkReachability)(int)Host.Reachability; } }
	}
	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool runInBackground;
		/// <summary>
		/// The platform is always reported as Android and isEditor is always false, and
		/// persistentDataPath is the system temp folder; Unity reports the platform the player
		/// actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability { get { return Host.Reachability; } }
		public static string persistentDataPath { get { return Path.GetTempPath(); } }
		public static void LoadLevel(string name) { Host.RequestLevel(name); }
		public static void OpenURL(string url) { Host.OpenedURL = url; }
		public static void Quit() { Host.QuitRequested = true; }
		// no renderer: the screenshot is a blank image of the screen's size, written where Unity writes it on a device
		public static void CaptureScreenshot(string file)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, file), new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Menu, Home,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, Keypad1, Keypad2, Keypad3, Mouse0
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.downNow.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Host.upNow.Contains(key); }
		public static bool GetKey(KeyCode key) { return Host.held.Contains(key); }
		public static bool GetKeyDown(string key) { return GetKeyDown(Parse(key)); }
		public static bool GetKey(string key) { return GetKey(Parse(key)); }
		/// <summary>
		/// An unknown key name quietly becomes KeyCode.None here, so the query returns false, where
		/// Unity throws an ArgumentException for a key name it does not know.
		/// </summary>
		static KeyCode Parse(string key) { KeyCode k; return Enum.TryParse(key, true, out k) ? k : KeyCode.None; }
		/// <summary>
		/// Mouse and touch input never fire in this stub: buttons always read false, the pointer
		/// stays at zero and there are never any touches.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Debug
	{
		public static bool Verbose;
		public static void Log(object message) { Host.Log.Add("" + message); if (Verbose) Console.WriteLine(message); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Host.Errors.Add("" + message); Console.Error.WriteLine(message); }
		public static void LogException(Exception e) { LogError(e); }
	}

	public static class LayerMask
	{
		static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// A name that is not yet a layer is appended and gets the next free index, so the first
		/// unknown name gets 6. Unity instead returns -1 for a layer name that is not defined.
		/// </summary>
		public static int NameToLayer(string name)
		{
			int i = layers.IndexOf(name);
			if (i >= 0) return i;
			layers.Add(name);
			return layers.Count - 1;
		}
		public static string LayerToName(int layer) { return layer < layers.Count ? layers[layer] : ""; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Every name gives a new Shader here, while Unity's Shader.Find returns null when no
		/// shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width, height;
	}
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		// a blank (black, 8-bit RGB) PNG of the texture's size: nothing draws into the stand-in's textures
		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)width); BigEndian(header, 4, (uint)height);
			header[8] = 8; header[9] = 2;
			Chunk(png, "IHDR", header);
			MemoryStream pixels = new MemoryStream();
			using (System.IO.Compression.ZLibStream z = new System.IO.Compression.ZLibStream(pixels, System.IO.Compression.CompressionLevel.Optimal, true))
				z.Write(new byte[(width * 3 + 1) * height]);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void BigEndian(byte[] b, int at, uint v) { for (int i = 0; i < 4; i++) b[at + i] = (byte)(v >> (24 - 8 * i)); }
		static void Chunk(MemoryStream png, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length], n = new byte[4];
			System.Text.Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
			data.CopyTo(body, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte x in body) { crc ^= x; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			BigEndian(n, 0, (uint)data.Length); png.Write(n, 0, 4);
			png.Write(body, 0, body.Length);
			BigEndian(n, 0, ~crc); png.Write(n, 0, 4);
		}
		/// <summary>
		/// The data is never decoded and the size is not changed; this stub always reports success,
		/// whereas Unity returns false for data it cannot read as an image.
		/// </summary>
		public bool LoadImage(byte[] data) { return true; }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(content); } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; color = Color.white; }
		public Material(Material source) { shader = source.shader; properties = new Dictionary<string, object>(source.properties); name = source.name; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale = Vector2.one;
		public void SetColor(string property, Color value) { properties[property] = value; }
		public Color GetColor(string property) { object v; return properties.TryGetValue(property, out v) ? (Color)v : Color.white; }
		public void SetTexture(string property, Texture value) { properties[property + "#tex"] = value; }
		public Texture GetTexture(string property) { object v; return properties.TryGetValue(property + "#tex", out v) ? (Texture)v : null; }
		public void SetTextureOffset(string property, Vector2 offset) { properties[property + "#offset"] = offset; }
		public Vector2 GetTextureOffset(string property) { object v; return properties.TryGetValue(property + "#offset", out v) ? (Vector2)v : Vector2.zero; }
		public void SetFloat(string property, float value) { properties[property] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material materialValue;
		public Material sharedMaterial;
		public Material material
		{
			get { if (materialValue == null) materialValue = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null); return materialValue; }
			set { materialValue = value; sharedMaterial = value; }
		}
		/// <summary>
		/// Only one material is ever returned, the same one the material property gives, and a set
		/// keeps only the first element; Unity keeps one material per submesh.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
	}
	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}
	public class SphereCollider : Collider { public float radius = 0.5f; }
	public class MeshCollider : Collider { }

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public int samples { get; private set; }
		public int frequency { get; private set; }
		public int channels { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency };
		}
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return Create(name, lengthSamples, channels, frequency, false, stream);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute, playOnAwake;
		public float time;
		public bool isPlaying { get; private set; }
		bool paused;
		public void Play()
		{
			if (clip == null) return;
			if (!paused) time = 0f;
			paused = false;
			isPlaying = true;
		}
		/// <summary>
		/// The delay is ignored and playback starts at once, where Unity waits the given number of
		/// samples first.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void Pause() { if (isPlaying) { paused = true; isPlaying = false; } }
		public void Stop() { isPlaying = false; paused = false; time = 0f; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		internal override void OnEngineAwake() { if (playOnAwake && enabled) Play(); }
		internal void Tick(float dt)
		{
			if (!isPlaying || !enabled || clip == null) return;
			time += dt * pitch;
			if (time < clip.length) return;
			if (loop && clip.length > 0) time -= clip.length;
			else { isPlaying = false; time = 0f; }
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float orthographicSize = 1f, fieldOfView = 60f, depth, farClipPlane = 1000f;
		public float far { get { return farClipPlane; } set { farClipPlane = value; } }
		public bool orthographic;
		public int cullingMask = -1;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.SceneObjects())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera && go.camera.enabled) return go.camera;
				return null;
			}
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public bool enabled = true;
		public float minEmission, maxEmission;
		public void Emit() { }
		public void ClearParticles() { }
	}
	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Emit(int count) { }
	}

	public class WWW : IDisposable
	{
		public readonly string url;
		public WWW(string url) { this.url = url; }
		public bool isDone { get { return true; } }
		public string error { get { return "Could not resolve host (no network)"; } }
		public string text { get { return ""; } }
		public byte[] bytes { get { return new byte[0]; } }
		public Texture2D texture { get { return new Texture2D(2, 2); } }
		public void LoadImageIntoTexture(Texture2D tex) { }
		public void Dispose() { }
	}
}

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T)); }
	}
}
