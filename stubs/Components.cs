// Stand-in for UnityEngine's built-in components and assets (the Unity engine is not available
// here): they keep the state the scripts set and read back; nothing is rendered, played,
// animated or simulated. Camera does the projection math the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class RenderTexture : Texture { }

	public class MovieTexture : Texture
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Font : Object { }

	public class Shader : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material() { }
		public Material(Material source) { if (source != null) { properties = new Dictionary<string, object>(source.properties); name = source.name; renderQueue = source.renderQueue; } }

		public Shader shader;
		public int renderQueue = 2000;

		public Color color { get { return Get("c_Color", Color.white); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return Get<Texture>("t_MainTex", null); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return Get("s_MainTex", new Vector2(1f, 1f)); } set { SetTextureScale("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return Get("o_MainTex", Vector2.zero); } set { SetTextureOffset("_MainTex", value); } }

		T Get<T>(string key, T fallback) { object v; return properties.TryGetValue(key, out v) ? (T)v : fallback; }

		public void SetColor(string name, Color value) { properties["c" + name] = value; }
		public void SetFloat(string name, float value) { properties["f" + name] = value; }
		public void SetVector(string name, Vector4 value) { properties["v" + name] = value; }
		public void SetTexture(string name, Texture value) { properties["t" + name] = value; }
		public void SetTextureOffset(string name, Vector2 value) { properties["o" + name] = value; }
		public void SetTextureScale(string name, Vector2 value) { properties["s" + name] = value; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
	}

	public class Renderer : Component
	{
		Material[] mats = new Material[] { new Material() };
		bool ownMaterial;

		public bool enabled = true;
		public bool castShadows = true;
		public bool receiveShadows = true;

		// As in the engine, reading .material gives this renderer its own copy of the shared one.
		public Material material
		{
			get
			{
				if (!ownMaterial && mats.Length > 0 && mats[0] != null) { mats = (Material[])mats.Clone(); mats[0] = new Material(mats[0]); ownMaterial = true; }
				return mats.Length > 0 ? mats[0] : null;
			}
			set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
		}

		public Material sharedMaterial
		{
			get { return mats.Length > 0 ? mats[0] : null; }
			set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; ownMaterial = false; }
		}

		/// <summary>
		/// Both properties hand out and replace the very array the renderer keeps, unlike Unity,
		/// where each getter returns a new array and reading materials also gives the renderer its
		/// own copy of every material.
		/// </summary>
		public Material[] materials { get { return mats; } set { mats = value ?? new Material[0]; } }
		public Material[] sharedMaterials { get { return mats; } set { mats = value ?? new Material[0]; } }

		/// <summary>
		/// Built from the transform's position and lossy scale here, unlike Unity, where a
		/// renderer's bounds is the world-space box around what it draws.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class MeshRenderer : Renderer { }

	public class ParticleSystemRenderer : Renderer
	{
		public Mesh mesh;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh, sharedMesh;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth;
		public bool orthographic;
		public TransparencySortMode transparencySortMode;
		public Color backgroundColor = Color.black;
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (!c.enabled) continue;
					// With no enabled camera tagged MainCamera this falls back to the first
					// enabled camera, unlike Unity, which then gives null.
					if (c.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		/// <summary>
		/// Always the main camera here, unlike Unity, where current is the camera now rendering and
		/// null outside rendering.
		/// </summary>
		public static Camera current { get { return main; } }

		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }
		public float aspect { get { return pixelWidth / pixelHeight; } }

		// Half extents of the view at a depth z in front of the camera.
		Vector2 HalfView(float z)
		{
			float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * aspect, h);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 half = HalfView(local.z);
			return new Vector3(half.x == 0f ? 0.5f : local.x / half.x * 0.5f + 0.5f, half.y == 0f ? 0.5f : local.y / half.y * 0.5f + 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector2 half = HalfView(v.z);
			Vector3 local = new Vector3((v.x - 0.5f) * 2f * half.x, (v.y - 0.5f) * 2f * half.y, v.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z)); }

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			Vector3 dir = orthographic ? transform.forward : (near - transform.position).normalized;
			return new Ray(near, dir);
		}
	}


	public class AudioClip : Object
	{
		public float length;
	}


	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, maxDistance = 500f, minDistance = 1f, time;
		public bool loop, mute, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		/// <summary>
		/// The delay is ignored and the source counts as playing at once, unlike Unity, which
		/// starts the clip after that many samples.
		/// </summary>
		public void Play(ulong delay) { isPlaying = true; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { isPlaying = false; time = 0f; }
		public void Pause() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string clipName) { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;
		public bool IsName(string name) { return stateName == name; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		public float speed = 1f;

		/// <summary>
		/// Built on string.GetHashCode, so ids differ from Unity's and can change from run to run,
		/// while Unity gives the same id for a name every time.
		/// </summary>
		public static int StringToHash(string name) { return name.GetHashCode(); }

		public void SetBool(int id, bool value) { parameters[id] = value; }
		public void SetFloat(int id, float value) { parameters[id] = value; }
		public void SetTrigger(string name) { parameters[StringToHash(name)] = true; }
		public void StopPlayback() { }
		/// <summary>
		/// An empty state, whose IsName is true only for a null name, unlike Unity, which reports
		/// the state the layer is in.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f, shadowStrength = 1f, range = 10f;
		public LightShadows shadows;
		public LightType type = LightType.Point;
	}



	public class Skybox : Behaviour
	{
		public Material material;
	}

	public class Terrain : Behaviour
	{
		public float detailObjectDistance = 80f;
		public static Terrain activeTerrain { get { return (Terrain)FindObjectOfType(typeof(Terrain)); } }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
	}



	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
		public TextAlignment alignment;
		public TextAnchor anchor;
		public float characterSize = 1f, lineSpacing = 1f;
		public int fontSize;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		/// <summary>
		/// The size is scaled but not rotated, unlike Unity, whose bounds encloses the box as the
		/// transform turns it.
		/// </summary>
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); } }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
	}

	// A collision as the engine hands it to OnCollisionEnter; the host or a test makes one for
	// the hit it has found, since no physics runs here.
	public class Collision
	{
		public Collider collider { get; set; }
		public ContactPoint[] contacts { get; set; }
		public Vector3 relativeVelocity { get; set; }
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.GetComponent<Rigidbody>(); } }
	}


	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public bool freezeRotation, isKinematic, useGravity = true;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;

	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.GetComponent<Rigidbody>(); } }
	}

	// No physics runs here: rays hit nothing; the host does the hit test and hands the touch on.
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { hit = new RaycastHit(); return false; }
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask) { return new RaycastHit[0]; }
	}

	public class Cloth : Component
	{
		public bool enabled = true;
		public Vector3 externalAcceleration, randomAcceleration;
		public virtual Vector3[] vertices { get { return new Vector3[0]; } }
	}

	public class InteractiveCloth : Cloth
	{
		public Mesh mesh;
		public override Vector3[] vertices { get { return mesh == null ? new Vector3[0] : mesh.vertices; } }
	}

	public struct Particle
	{
		public Vector3 position { get; set; }
		public Vector3 velocity { get; set; }
		public float energy { get; set; }
		public float size { get; set; }
		public Color color { get; set; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public float maxEnergy = 3f, minEnergy = 3f;
		public Particle[] particles = new Particle[0];
		public int particleCount { get { return particles.Length; } }
		public void ClearParticles() { particles = new Particle[0]; }
	}

	public class ParticleSystem : Component
	{
		public bool loop = true, enableEmission = true, playOnAwake = true;
		public float emissionRate = 10f, startSpeed = 5f, startSize = 1f, startLifetime = 5f, time;
		public Color startColor = Color.white;
		public bool isPlaying { get; private set; }
		public bool isPaused { get; private set; }
		public int particleCount { get; private set; }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { isPlaying = true; isPaused = false; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { isPlaying = false; isPaused = false; }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { if (isPlaying) { isPlaying = false; isPaused = true; } }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { particleCount = 0; }
		public void Emit(int count) { particleCount += count; }
		public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; isPlaying = false; isPaused = true; }
	}
}
