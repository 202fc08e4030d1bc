// Stand-in for the Unity engine's cameras, particles, rendering, audio, animation, device info and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public float nearClipPlane = 0.3f, farClipPlane = 1000, fieldOfView = 60;
		public bool useOcclusionCulling = true;
		public float[] layerCullDistances = new float[32];
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float startSize, gravityModifier, startLifetime;
		/// <summary>
		/// Does nothing here; in Unity it stops emission, on child systems too when withChildren is
		/// true.
		/// </summary>
		public void Stop(bool withChildren) { }
	}

	public class Canvas : Behaviour { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
	}

	public class Material
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { return values.TryGetValue(name, out object v) ? (float)v : 0; }
		public void SetColor(string name, Color value) { values[name] = value; }
		public Color GetColor(string name) { return values.TryGetValue(name, out object v) ? (Color)v : new Color(1, 1, 1); }
		public void SetMatrix(string name, Matrix4x4 value) { values[name] = value; }
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Mesh
	{
		public int[] triangles = new int[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; time = 0; }

		internal void Advance()
		{
			if (!isPlaying) return;
			time += Time.deltaTime;
			if (time >= clip.length) Stop();
		}
	}

	public class Animation : Behaviour
	{
		string playing;
		/// <summary>
		/// Always returns true, and IsPlaying stays true for that name until another Play; Unity
		/// can return false and stops playing when the clip ends.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	/// <summary>
	/// Keeps its parameters (a trigger is a bool that turns true) and the last state played.
	/// </summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public string playing;
		/// <summary>
		/// Triggers stay set here, whereas Unity resets one once a transition uses it.
		/// </summary>
		public void SetTrigger(string name) { bools[name] = true; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
		public void Play(string stateName) { playing = stateName; }
	}

	/// <summary>
	/// This machine's values where .NET has them; plain defaults for the device-only ones.
	/// </summary>
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		}
		public static string deviceModel { get { return Environment.MachineName; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int maxTextureSize { get { return 4096; } }
		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsGyroscope { get { return false; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
		/// <summary>
		/// Comes from the memory the .NET GC sees, shifted down to megabytes, not from the device's
		/// RAM as in Unity.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>
	/// Posts the form's fields for real; done when the answer arrives.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task task;
		public string text, error;
		public bool isDone { get { return task.IsCompleted; } }

		public WWW(string url, WWWForm form) { task = Post(url, form); }

		async Task Post(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage answer = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await answer.Content.ReadAsStringAsync();
				if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
