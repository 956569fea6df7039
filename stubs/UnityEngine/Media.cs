// Stand-ins for UnityEngine's textures, sprites, audio, asset bundles and WWW (Unity cannot run here):
// nothing is drawn or heard; an AudioSource plays a clip on simulated time, WWW reads files or the
// stand-in server, and an asset bundle hands out blank assets named as asked.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { name = ""; }
		public bool LoadImage(byte[] data) { return data != null; }
	}

	public class Sprite : Object { }
	public class Mesh : Object { public Bounds bounds; }
	public class MeshFilter : Component { public Mesh sharedMesh = new Mesh(); }
	public class BoxCollider : Component { public Vector3 size; }

	public class AudioClip : Object
	{
		internal float lengthValue;
		public float length { get { return lengthValue; } }
		public static AudioClip Create(string name, float length) { return new AudioClip { name = name, lengthValue = length }; }

		/// <summary>A clip from WAV bytes (its length from the header), or a one-second clip for other data.</summary>
		internal static AudioClip FromBytes(string name, byte[] data)
		{
			var clip = new AudioClip { name = name, lengthValue = 1f };
			if (data != null && data.Length >= 44 && data[0] == 'R' && data[1] == 'I' && data[2] == 'F' && data[3] == 'F')
			{
				int channels = BitConverter.ToInt16(data, 22), rate = BitConverter.ToInt32(data, 24), bits = BitConverter.ToInt16(data, 34);
				int bytesPerSecond = Math.Max(1, rate * channels * bits / 8);
				clip.lengthValue = (data.Length - 44) / (float)bytesPerSecond;
			}
			return clip;
		}
	}

	/// <summary>Plays a clip on simulated time; each clip started is printed ("[audio] NAME") and kept in a log.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1f, pitch = 1f, spatialBlend;
		public float time;
		bool playing, paused;
		public static readonly System.Collections.Generic.List<string> played = new System.Collections.Generic.List<string>();

		public bool isPlaying { get { return playing && !paused; } }
		public void Play() { if (clip == null) return; time = 0; playing = true; paused = false; Played(clip); }
		public void Stop() { playing = paused = false; time = 0; }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) Played(c); }
		static void Played(AudioClip c) { played.Add(c.name); Debug.Log("[audio] " + c.name); }
		public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }

		internal void Advance(float dt)
		{
			if (!isPlaying) return;
			time += dt * pitch;
			if (time < clip.length) return;
			if (loop) time %= Math.Max(clip.length, 1e-3f);
			else { playing = false; time = 0; }
		}
	}

	public class AssetBundle : Object
	{
		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
		public Object LoadAsset(string name, Type type)
		{
			if (type == typeof(Sprite)) return new Sprite { name = name };
			return new Texture2D(2, 2) { name = name };
		}
	}

	/// <summary>Downloads a file:// path or an http:// URL of the stand-in server; the frame loop waits for it.</summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient();
		public readonly string url;
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }
		public float progress { get { return isDone ? 1f : 0f; } }

		public WWW(string url)
		{
			this.url = url;
			Engine.Track(Task.Run(async () =>
			{
				try
				{
					if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring("file://".Length));
					else
					{
						HttpResponseMessage r = await http.GetAsync(url).ConfigureAwait(false);
						if (r.IsSuccessStatusCode) bytes = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						else error = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				catch (Exception e) { error = e.Message; }
				isDone = true;
			}));
		}

		public AudioClip audioClip { get { return AudioClip.FromBytes(Path.GetFileNameWithoutExtension(url), bytes); } }
		public AssetBundle assetBundle { get { return bytes == null ? null : new AssetBundle { name = Path.GetFileNameWithoutExtension(url) }; } }
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		/// <summary>Lets go of the downloaded bytes.</summary>
		public void Dispose() { bytes = null; }
	}
}
