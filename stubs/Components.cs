// Stand-in for Unity 4's built-in components and assets (GUIText, GUITexture, TextMesh, Renderer,
// Material, Texture, AudioSource, Camera, Animation, Animator, NavMeshAgent, ParticleEmitter,
// Collider, Physics): plain data with the little behaviour the scripts rely on. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, LinuxPlayer }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class AnimationClip : Object
	{
		public float length;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Material() { }
		public Material(Material source)
		{
			color = source.color; mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale;
		}
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public Material material = new Material();
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Vector2 pixelOffset;
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying;
		/// <summary>Every clip this source played, for the host and the tests.</summary>
		public List<AudioClip> played = new List<AudioClip>();

		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false once a clip that
		/// does not loop ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; Record(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { Record(oneShot); }
		void Record(AudioClip c)
		{
			if (c == null) return;
			played.Add(c);
			Engine.SoundsPlayed.Add(c.name);
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
		public float fieldOfView = 60;
		public float[] layerCullDistances = new float[32];

		/// <summary>The first live camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (var go in Engine.SceneObjects)
					if (go.tag == "MainCamera" && go.camera) return go.camera;
				return null;
			}
		}
	}

	public class AnimationState
	{
		public string name;
		public float time, length, speed = 1;
	}

	public class Animation : Behaviour
	{
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		/// <summary>Setting the clip adds it to the states.</summary>
		public AnimationClip clip
		{
			// The getter always gives null, unlike Unity, which returns the default clip.
			get { return null; }
			set { states[value.name] = new AnimationState { name = value.name, length = value.length }; if (playing == null) playing = value.name; }
		}
		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		/// <summary>
		/// Nothing advances or ends a state here, so this stays true once a known clip is playing;
		/// in Unity it turns false when a clip that does not loop finishes.
		/// </summary>
		public bool isPlaying { get { return playing != null && states.ContainsKey(playing); } }
		public bool Play() { return playing != null && Play(playing); }
		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation)) return false;
			playing = animation;
			return true;
		}
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool moving;

		public bool SetDestination(Vector3 target) { destination = target; moving = true; return true; }

		/// <summary>Moves straight toward the destination at its speed, turned (yaw only) to face where it walks.</summary>
		internal override void Tick()
		{
			if (!moving || !enabled) return;
			Vector3 towards = destination - transform.position;
			float step = speed * Engine.Step;
			if (towards.x != 0 || towards.z != 0)
			{
				Vector3 facing = transform.eulerAngles;
				// The agent faces its new heading at once, unlike Unity's, which turns at its
				// angularSpeed.
				facing.y = (float)(Math.Atan2(towards.x, towards.z) * 180 / Math.PI);
				transform.eulerAngles = facing;
			}
			transform.position = towards.magnitude <= step ? destination : transform.position + towards.normalized * step;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Min { get { return transform.position; } }
		internal virtual Vector3 Max { get { return transform.position; } }
	}

	/// <summary>A world-aligned box around the object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// Rotation and scale are ignored, unlike Unity's BoxCollider, which follows the
		/// transform's rotation and lossy scale.
		/// </summary>
		internal override Vector3 Min { get { return transform.position + center - size * 0.5f; } }
		internal override Vector3 Max { get { return transform.position + center + size * 0.5f; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders
		{
			get { return Engine.SceneObjects.SelectMany(go => go.Live.OfType<Collider>()).Where(c => c.enabled).ToList(); }
		}

		internal static bool Contains(Collider c, Vector3 p)
		{
			Vector3 min = c.Min, max = c.Max;
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		/// <summary>The nearest enabled collider the ray meets within distance, skipping any that holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (var c in Colliders)
			{
				if (Contains(c, origin)) continue;
				float t;
				if (Entry(c.Min, c.Max, origin, d, out t) && t <= distance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Entry(Vector3 min, Vector3 max, Vector3 o, Vector3 d, out float entry)
		{
			float near = 0, far = float.MaxValue;
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z }, org = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
			entry = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-8f)
				{
					if (org[i] < lo[i] || org[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - org[i]) / dir[i], t2 = (hi[i] - org[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			entry = near;
			return true;
		}
	}
}
