// Stand-in for the Unity engine: state-only rendering, animation, sound and UI, PlayerPrefs, logging, the web request and Android.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class Sprite : Object { }

	public class ParticleSystem : Component
	{
		public bool loop = true;
		public float duration = 5, startLifetime = 5;
	}

	// Its clip's events, each a time and a method name, are sent to its GameObject as that time passes while it is enabled.
	public class Animator : Behaviour
	{
		public (float time, string method)[] events = { };
		float clock;

		internal void Advance(float dt)
		{
			if (!enabled) return;
			float before = clock;
			clock += dt;
			foreach (var e in events)
				if (before + 1e-4f < e.time && clock + 1e-4f >= e.time) gameObject.SendMessage(e.method);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Plays nothing: each play is written to standard output.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		float end;
		public bool isPlaying => Time.time < end;

		public void Play()
		{
			end = loop ? float.MaxValue : Time.time + clip.length;
			Write(clip);
		}
		public void Stop() => end = 0;
		public void PlayOneShot(AudioClip clip) => Write(clip);
		void Write(AudioClip c) => Console.WriteLine("Audio: " + name + " plays " + c.name);
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	// A real HTTP GET, started when it is made, through HttpClient.DefaultProxy as set at that moment.
	public class WWW
	{
		readonly Task<string> request;
		public WWW(string url)
		{
			request = new HttpClient(new HttpClientHandler { Proxy = HttpClient.DefaultProxy }).GetStringAsync(url);
		}
		public bool isDone => request.IsCompleted;
		public string text => request.IsCompletedSuccessfully ? request.Result : "";
		public string error => request.IsFaulted ? request.Exception.InnerException.Message : null;
	}

	// Stands in for the Android activity and its ad service: a call is written and does nothing else.
	public class AndroidJavaObject : IDisposable
	{
		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
		public void Call(string methodName, params object[] args) => Console.WriteLine("Android: " + methodName);
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public float fillAmount = 1;
	}

	public class Button : Behaviour { }

	public class Text : Behaviour
	{
		public string text = "";
	}
}
