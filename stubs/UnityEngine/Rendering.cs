// Stand-in for the engine's cameras, renderers, materials, textures, sprites, text meshes, particles, animation and audio (UnityEngine).
// Nothing is drawn or played: these keep their state; the camera maps between world and screen for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine.Host;

namespace UnityEngine
{

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>
		/// With no object tagged MainCamera this falls back to the enabled camera of lowest depth,
		/// where Unity returns null.
		/// </summary>
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : allCameras.FirstOrDefault(); } }
		public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).OrderBy(c => c.depth).ToArray(); } }
		public float aspect { get { return pixelWidth / (float)pixelHeight; } }
		/// <summary>
		/// Pixel size is the whole Screen here, ignoring rect, while Unity scales it by the
		/// camera's viewport rect.
		/// </summary>
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		float HalfHeightAt(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = transform.InverseTransformDirection(p - transform.position);
			float h = HalfHeightAt(v.z);
			if (h == 0) h = 1e-5f;
			return new Vector3((v.x / (h * aspect) + 1f) * 0.5f * pixelWidth, (v.y / h + 1f) * 0.5f * pixelHeight, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeightAt(p.z);
			Vector3 v = new Vector3((p.x / pixelWidth * 2f - 1f) * h * aspect, (p.y / pixelHeight * 2f - 1f) * h, p.z);
			return transform.position + transform.TransformDirection(v);
		}
		public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z); }
		public Ray ScreenPointToRay(Vector3 p)
		{
			if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)) - transform.forward * nearClipPlane, transform.forward);
			Vector3 tmpFar = ScreenToWorldPoint(new Vector3(p.x, p.y, 1f));
			return new Ray(transform.position, tmpFar - transform.position);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material() };
		public int sortingOrder;
		public Material sharedMaterial { get { return sharedMaterials.FirstOrDefault(); } set { sharedMaterials = new[] { value }; } }
		public Material material
		{
			// Hands back the shared material itself, so a change reaches every renderer that
			// shares it; Unity instead makes a per-renderer copy on first access.
			get { if (sharedMaterials.Length == 0) sharedMaterials = new[] { new Material() }; return sharedMaterials[0]; }
			set { sharedMaterial = value; }
		}
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
		/// <summary>
		/// Visible here means enabled and active in the hierarchy, with no camera check, unlike
		/// Unity, where it means some camera renders it.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		/// <summary>
		/// A box at the object's position sized by its lossy scale, ignoring mesh, sprite and
		/// rotation, unlike Unity's world bounds of the drawn geometry.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}
	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetVertexCount(int n) { Array.Resize(ref positions, n); }
		public void SetPosition(int i, Vector3 p) { positions[i] = p; }
	}
	public class TrailRenderer : Renderer { public float time = 5f; public float startWidth = 1f; }

	/// <summary>
	/// Any name gives a new shader here, unlike Unity, which returns null for a shader it can't
	/// find.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Material() { }
		public Material(Material m) { shader = m.shader; foreach (var p in m.properties) properties[p.Key] = p.Value; }
		public Material(Shader s) { shader = s; }
		T Get<T>(string n, T d) { object v; return properties.TryGetValue(n, out v) ? (T)v : d; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public Color GetColor(string n) { return Get(n, Color.white); }
		public void SetColor(string n, Color c) { properties[n] = c; }
		public float GetFloat(string n) { return Get(n, 0f); }
		public void SetFloat(string n, float f) { properties[n] = f; }
		public Texture GetTexture(string n) { return Get<Texture>(n, null); }
		public void SetTexture(string n, Texture t) { properties[n] = t; }
		public Vector2 GetTextureOffset(string n) { return Get(n + "_ST_offset", Vector2.zero); }
		public void SetTextureOffset(string n, Vector2 v) { properties[n + "_ST_offset"] = v; }
		public Vector2 GetTextureScale(string n) { return Get(n + "_ST_scale", Vector2.one); }
		public void SetTextureScale(string n, Vector2 v) { properties[n + "_ST_scale"] = v; }
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public TextureWrapMode wrapMode;
	}

	// Pixels are kept and saved as real PNG files (8-bit RGBA).
	public class Texture2D : Texture
	{
		Color32[] pixels;
		public TextureFormat format;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.format = format;
			Reinitialize(width, height);
		}
		void Reinitialize(int w, int h) { base.width = w; base.height = h; pixels = new Color32[w * h]; }
		public override int width { get { return base.width; } set { } }
		public override int height { get { return base.height; } set { } }
		/// <summary>
		/// Out-of-range coordinates always clamp here, whatever wrapMode says; Unity repeats them
		/// when wrapMode is Repeat.
		/// </summary>
		public Color GetPixel(int x, int y) { x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1); return pixels[y * width + x]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public bool Resize(int w, int h) { Reinitialize(w, h); return true; }
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream tmpRaw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				tmpRaw.WriteByte(0);
				for (int x = 0; x < width; x++) { Color32 c = pixels[y * width + x]; tmpRaw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4); }
			}
			MemoryStream tmpOut = new MemoryStream();
			tmpOut.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] tmpHeader = new byte[13];
			BigEndian(tmpHeader, 0, width); BigEndian(tmpHeader, 4, height);
			tmpHeader[8] = 8; tmpHeader[9] = 6;
			Chunk(tmpOut, "IHDR", tmpHeader);
			MemoryStream tmpZipped = new MemoryStream();
			using (ZLibStream z = new ZLibStream(tmpZipped, CompressionLevel.Fastest, true)) tmpRaw.WriteTo(z);
			Chunk(tmpOut, "IDAT", tmpZipped.ToArray());
			Chunk(tmpOut, "IEND", new byte[0]);
			return tmpOut.ToArray();
		}

		// Reads 8-bit RGB or RGBA PNG data (any row filter); other data leaves a blank 8x8 texture, as the engine does with what it can't read.
		public bool LoadImage(byte[] data)
		{
			try
			{
				// Only PNG is decoded here, so JPEG data, which Unity's LoadImage reads, lands in
				// the catch and leaves the blank 8x8 texture.
				int w = ReadBigEndian(data, 16), h = ReadBigEndian(data, 20), tmpColorType = data[25];
				if (data[24] != 8 || (tmpColorType != 2 && tmpColorType != 6)) throw new InvalidDataException();
				MemoryStream tmpIdat = new MemoryStream();
				for (int p = 8; p < data.Length;)
				{
					int n = ReadBigEndian(data, p);
					string tmpType = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
					if (tmpType == "IDAT") tmpIdat.Write(data, p + 8, n);
					p += 12 + n;
				}
				tmpIdat.Position = 0;
				MemoryStream tmpRaw = new MemoryStream();
				using (ZLibStream z = new ZLibStream(tmpIdat, CompressionMode.Decompress)) z.CopyTo(tmpRaw);
				byte[] raw = tmpRaw.ToArray();
				int bpp = tmpColorType == 6 ? 4 : 3, stride = w * bpp;
				byte[] prev = new byte[stride], cur = new byte[stride];
				Reinitialize(w, h);
				for (int y = 0; y < h; y++)
				{
					int tmpFilter = raw[y * (stride + 1)];
					Array.Copy(raw, y * (stride + 1) + 1, cur, 0, stride);
					for (int i = 0; i < stride; i++)
					{
						int a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
						int pr = tmpFilter == 1 ? a : tmpFilter == 2 ? b : tmpFilter == 3 ? (a + b) / 2 : tmpFilter == 4 ? Paeth(a, b, c) : 0;
						cur[i] = (byte)(cur[i] + pr);
					}
					for (int x = 0; x < w; x++) pixels[(h - 1 - y) * w + x] = new Color32(cur[x * bpp], cur[x * bpp + 1], cur[x * bpp + 2], bpp == 4 ? cur[x * bpp + 3] : (byte)255);
					byte[] t = prev; prev = cur; cur = t;
				}
				return true;
			}
			catch (Exception)
			{
				Reinitialize(8, 8);
				return false;
			}
		}
		static int Paeth(int a, int b, int c) { int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c); return pa <= pb && pa <= pc ? a : pb <= pc ? b : c; }
		static void BigEndian(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
		static int ReadBigEndian(byte[] b, int o) { return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3]; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] tmpLength = new byte[4];
			BigEndian(tmpLength, 0, data.Length);
			s.Write(tmpLength, 0, 4);
			byte[] tmpBody = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(tmpBody, 0, tmpBody.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte x in tmpBody)
			{
				crc ^= x;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(tmpLength, 0, (int)~crc);
			s.Write(tmpLength, 0, 4);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;
		public float pixelsPerUnit = 100f;
		/// <summary>
		/// Centred on the origin whatever the pivot, while Unity offsets a sprite's bounds by its
		/// pivot.
		/// </summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture == null ? "" : texture.name };
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public class Font : Object { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Font font;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.gray;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			Rect r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return r.Contains(screenPosition);
		}
	}
	public class GUIText : Behaviour { public string text = ""; public Color color = Color.white; }

	public class ParticleSystem : Component
	{
		bool playing;
		public bool loop = true, playOnAwake = true;
		public float duration = 5f, startSpeed, startSize = 1f, startLifetime = 5f, emissionRate = 10f;
		public bool enableEmission = true;
		public int particleCount { get; private set; }
		public bool isPlaying { get { return playing; } }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { playing = true; foreach (ParticleSystem p in Children(withChildren)) p.playing = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { playing = false; foreach (ParticleSystem p in Children(withChildren)) p.playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { particleCount = 0; }
		/// <summary>
		/// withChildren is ignored and only this system is cleared, unlike Unity, which also clears
		/// child systems when it is true.
		/// </summary>
		public void Clear(bool withChildren) { particleCount = 0; }
		/// <summary>
		/// Particles never expire here, so particleCount only grows until Clear; in Unity they die
		/// after their lifetime.
		/// </summary>
		public void Emit(int count) { particleCount += count; }
		IEnumerable<ParticleSystem> Children(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>() : new ParticleSystem[0]; }
	}
	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public int particleCount { get; private set; }
		public void Emit() { particleCount++; }
		public void Emit(int count) { particleCount += count; }
		public void ClearParticles() { particleCount = 0; }
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
	}
	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f, time, weight;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip == null ? 0f : clip.length; } }
		public float normalizedTime { get { return length == 0 ? 0 : time / length; } set { time = value * length; } }
	}

	// Legacy animation: keeps which clip plays and advances its time; a clip that doesn't loop stops at its end.
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		public AnimationClip[] clips = new AnimationClip[0];
		AnimationState State(string n)
		{
			AnimationState s = states.Find(x => x.name == n);
			if (s == null)
			{
				AnimationClip c = clips.FirstOrDefault(x => x != null && x.name == n) ?? (clip != null && clip.name == n ? clip : null);
				if (c == null) return null;
				s = new AnimationState { name = n, clip = c, wrapMode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode };
				states.Add(s);
			}
			return s;
		}
		public AnimationState this[string n] { get { return State(n); } }
		public bool isPlaying { get { Advance(); return states.Any(s => s.enabled); } }
		public bool IsPlaying(string n) { Advance(); AnimationState s = states.Find(x => x.name == n); return s != null && s.enabled; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string n) { return Play(n, PlayMode.StopSameLayer); }
		public bool Play(string n, PlayMode mode)
		{
			AnimationState s = State(n);
			if (s == null) return false;
			foreach (AnimationState o in states) o.enabled = false;
			s.enabled = true; s.time = 0; started = Time.time;
			return true;
		}
		/// <summary>
		/// No blending here: a cross-fade switches to the clip at once, as Play does, where Unity
		/// fades weights over time.
		/// </summary>
		public void CrossFade(string n) { Play(n); }
		public void CrossFade(string n, float fade) { Play(n); }
		public void Stop() { foreach (AnimationState s in states) s.enabled = false; }
		public void Stop(string n) { AnimationState s = states.Find(x => x.name == n); if (s != null) s.enabled = false; }
		float started;
		void Advance()
		{
			foreach (AnimationState s in states.Where(x => x.enabled))
			{
				s.time = (Time.time - started) * s.speed;
				if (s.time >= s.length && s.wrapMode != WrapMode.Loop && s.wrapMode != WrapMode.PingPong && s.wrapMode != WrapMode.ClampForever) s.enabled = false;
			}
		}
		public IEnumerator GetEnumerator() { foreach (AnimationClip c in clips) State(c.name); return states.GetEnumerator(); }
	}

	public class RuntimeAnimatorController : Object { }
	// Keeps the parameters it is given and the state it was told to play.
	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		int state;
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		public static int StringToHash(string n) { unchecked { int h = 17; foreach (char c in n) h = h * 31 + c; return h; } }
		public void SetBool(string n, bool v) { parameters[StringToHash(n)] = v; }
		public void SetBool(int id, bool v) { parameters[id] = v; }
		public void SetInteger(string n, int v) { parameters[StringToHash(n)] = v; }
		public void SetInteger(int id, int v) { parameters[id] = v; }
		public void SetFloat(string n, float v) { parameters[StringToHash(n)] = v; }
		public void SetFloat(int id, float v) { parameters[id] = v; }
		public float GetFloat(string n) { object v; return parameters.TryGetValue(StringToHash(n), out v) ? (float)v : 0f; }
		public void Play(string n) { state = StringToHash(n); }
		public void Play(string n, int layer) { Play(n); }
		public void Play(int hash) { state = hash; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public class AudioClip : Object { public float length = 1f; public int samples, frequency = 44100, channels = 1; }
	public static class AudioListener { public static float volume = 1f; public static bool pause; }
	public class AudioSource : Behaviour
	{
		float playStarted = -1f;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, minDistance = 1f, maxDistance = 500f;
		public bool loop, mute, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get { return playStarted >= 0 && clip != null && (loop || Time.time - playStarted < clip.length); } }
		public void Play() { playStarted = Time.time; }
		/// <summary>
		/// The delay is ignored and the clip starts now; Unity waits that many samples first.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void Stop() { playStarted = -1f; }
		/// <summary>
		/// Pause forgets the position as Stop does, unlike Unity, which keeps it for a later
		/// resume.
		/// </summary>
		public void Pause() { playStarted = -1f; }
		/// <summary>
		/// Both PlayOneShot overloads do nothing here, while Unity plays the clip once alongside
		/// the source's own clip.
		/// </summary>
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float v) { }
	}
}
