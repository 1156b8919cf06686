// Stand-in for Unity's assets and scene components (sprites, audio, animators, cameras, renderers,
// colliders) and Resources.Load: blank placeholders that keep the state the scripts set on them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; } = 1;
		public int height { get; set; } = 1;
	}
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture { }
	public class Sprite : Object
	{
		public Texture2D texture { get; set; } = new Texture2D();
		public Rect rect { get { return new Rect(0, 0, texture.width, texture.height); } }
		public Bounds bounds { get { return new Bounds(Vector3.zero, Vector3.one); } }
		public Vector2 pivot { get; set; }
		/// <summary>
		/// The rect argument is dropped: rect always covers the whole texture and bounds are always
		/// a unit box, unlike Unity.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, pivot = pivot }; }
	}
	public class Shader : Object
	{
		/// <summary>
		/// Every name gives a new shader, unlike Unity, which returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { color = source.color; shader = source.shader; }
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		/// <summary>
		/// The property name is ignored: any SetColor call sets color, SetFloat stores nothing and
		/// GetFloat always gives 0, unlike Unity.
		/// </summary>
		public void SetColor(string n, Color c) { color = c; }
		public void SetFloat(string n, float v) { }
		public void SetFloat(int id, float v) { }
		public float GetFloat(string n) { return 0f; }
	}
	public class Font : Object { }
	public class AudioClip : Object { public float length { get; set; } = 1f; }
	public class TextAsset : Object
	{
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
		public string text { get; set; } = "";
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}
	public class RuntimeAnimatorController : Object { }
	public class AnimationClip : Object { public float length { get; set; } = 1f; }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get; set; } = new Material[0];
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public bool isVisible { get { return enabled; } }
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public Vector2 size { get; set; } = Vector2.one;
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 p) { }
		public Color startColor { get; set; }
	}
	public class TrailRenderer : Renderer { public void Clear() { } }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { Stop(); }
		public void Clear() { }
		public void Pause() { isPlaying = false; }
		/// <summary>
		/// Each read returns a fresh struct, so settings made through it are not kept, unlike
		/// Unity, where the module writes to the system.
		/// </summary>
		public MainModule main { get { return new MainModule(); } }
		public struct MainModule { public float duration { get; set; } public bool loop { get; set; } public MinMaxGradient startColor { get; set; } public MinMaxCurve startLifetime { get; set; } public float simulationSpeed { get; set; } }
		public struct EmissionModule { public bool enabled { get; set; } public MinMaxCurve rateOverTime { get; set; } }
		public struct MinMaxGradient { public MinMaxGradient(Color c) { color = c; } public Color color { get; set; } public static implicit operator MinMaxGradient(Color c) { return new MinMaxGradient(c); } }
		public struct MinMaxCurve { public MinMaxCurve(float v) { constant = v; } public float constant { get; set; } public static implicit operator MinMaxCurve(float v) { return new MinMaxCurve(v); } }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public void SetBool(string n, bool v) { parameters[n] = v; }
		static readonly Dictionary<int, string> hashedNames = new Dictionary<int, string>();
		/// <summary>
		/// The id is string.GetHashCode, which .NET may vary between runs, unlike Unity's stable
		/// hash; SetBool and GetBool by id only work for names passed through here first.
		/// </summary>
		public static int StringToHash(string n) { int id = n.GetHashCode(); hashedNames[id] = n; return id; }
		public void SetBool(int id, bool v) { SetBool(hashedNames[id], v); }
		public bool GetBool(int id) { return GetBool(hashedNames[id]); }
		public bool GetBool(string n) { return parameters.TryGetValue(n, out object v) && (bool)v; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) { return parameters.TryGetValue(n, out object v) ? (float)v : 0f; }
		public void SetInteger(string n, int v) { parameters[n] = v; }
		/// <summary>
		/// Play calls and Update do nothing, so the animator never changes state.
		/// </summary>
		public void Play(string state) { }
		public void Play(string state, int layer) { }
		public void Play(string state, int layer, float normalizedTime) { }
		public void Update(float dt) { }
	}
	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public float normalizedTime { get { return 1f; } }
		public float length { get { return 0f; } }
	}
	public class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string n) { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
		public void Stop(string n) { isPlaying = false; }
		public bool IsPlaying(string n) { return isPlaying; }
		public void Rewind() { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }
		public float time { get; set; }
		/// <summary>
		/// isPlaying stays true until Stop or Pause, unlike Unity, where it goes false when the
		/// clip ends; PlayOneShot leaves it unchanged.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Play(ulong delay) { isPlaying = true; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = true; }
	}
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		static Camera mainCamera;
		/// <summary>
		/// The first Camera found is used, unlike Unity, which picks the camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return mainCamera != null ? mainCamera : (mainCamera = FindObjectOfType<Camera>()); } }
		public float orthographicSize { get; set; } = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public float depth { get; set; }
		/// <summary>
		/// Every conversion here returns the point unchanged.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Vector3 WorldToViewportPoint(Vector3 p) { return p; }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return p; }
		public Vector3 ScreenToViewportPoint(Vector3 p) { return p; }
	}
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public float scaleFactor { get; set; } = 1f;
		public static void ForceUpdateCanvases() { }
	}
	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}
	public class CanvasRenderer : Component
	{
		float alpha = 1f;
		public void SetColor(Color c) { }
	}

	public class Collider : Component { public bool enabled { get; set; } = true; public bool isTrigger { get; set; } }
	public class BoxCollider : Collider { public Vector3 size { get; set; } public Vector3 center { get; set; } }
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
	}
	public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; }
	public class CircleCollider2D : Collider2D { public float radius { get; set; } = 0.5f; }
	public class PolygonCollider2D : Collider2D { }
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public bool isKinematic { get; set; }
	}
	public class Rigidbody : Component { public Vector3 velocity { get; set; } public bool isKinematic { get; set; } }

	public static class Resources
	{
		/// <summary>Art is not shipped: a blank placeholder of the asked type.</summary>
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static Object Load(string path, Type type)
		{
			// A missing path never gives null here, unlike Unity's Resources.Load, which returns
			// null for it.
			Object o = type == typeof(GameObject) ? new GameObject(path) : (Object)Activator.CreateInstance(type);
			if (o is GameObject go)
			{
				go.placeholder = true;
				go.asset = true;
				if (prefabChildren.TryGetValue(path, out string[] children)) foreach (string child in children) go.transform.Find(child);
				Unlist(go.transform);
			}
			o.name = path;
			return o;
		}
		/// <summary>Children some prefabs hold from the start (rows the scripts go through in a loop), by prefab path.</summary>
		public static readonly Dictionary<string, string[]> prefabChildren = new Dictionary<string, string[]>();
		static void Unlist(Transform t) { GameObject.all.Remove(t.gameObject); foreach (Transform c in t.children) Unlist(c); }
		/// <summary>A folder of art (a sprite sheet, one sprite a level or car): placeholders the code can index.</summary>
		public const int placeholdersInFolder = 64;
		public static T[] LoadAll<T>(string path) where T : Object
		{
			// The folder always yields 64 placeholders, named path/0 to path/63, whatever is asked
			// for.
			T[] all = new T[placeholdersInFolder];
			for (int i = 0; i < all.Length; i++) all[i] = (T)Load(path + "/" + i, typeof(T));
			return all;
		}
	}
}
