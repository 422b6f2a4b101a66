// Stand-in for the Unity 4 engine's built-in components and assets (UnityEngine: Camera, Renderer, Material,
// Texture, TextMesh, TextAsset, AudioSource, AudioClip, Animation, AnimationState, Gyroscope): a plain
// stand-in that draws and plays nothing, not the engine. Cameras are orthographic onto the screen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public void SetColor(string propertyName, Color value)
		{
			if (propertyName == "_Color") color = value;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}

	/// <summary>Looks along its forward axis; a screen of Screen.height pixels spans twice orthographicSize.</summary>
	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;
		public float orthographicSize = 5f;
		public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }

		float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + transform.right * ((p.x - Screen.width / 2f) / PixelsPerUnit)
				+ transform.up * ((p.y - Screen.height / 2f) / PixelsPerUnit) + transform.forward * p.z;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = transform.InverseTransformDirection(p - transform.position);
			return new Vector3(Screen.width / 2f + d.x * PixelsPerUnit, Screen.height / 2f + d.y * PixelsPerUnit, d.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), transform.forward); }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	/// <summary>Plays nothing: isPlaying holds while the clip would last, or until Stop when it loops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		float startTime = float.NaN;

		public void Play() { startTime = Time.time; }
		public void Stop() { startTime = float.NaN; }
		public bool isPlaying { get { return clip != null && Time.time - startTime < (loop ? float.MaxValue : clip.length); } }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		public bool enabled;
	}

	/// <summary>Keeps the clips' states; Play marks a state as playing.</summary>
	public class Animation : Behaviour
	{
		public List<string> clips = new List<string>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!clips.Contains(name)) return null;
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play() { return clips.Count > 0 && Play(clips[0]); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState other in states.Values) other.enabled = false;
			s.enabled = true;
			return true;
		}
		public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }
	}

	public class Gyroscope { }
}
