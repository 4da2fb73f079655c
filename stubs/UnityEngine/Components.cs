// Stand-in for the Unity engine: the built-in components and assets that the scripts use.
// Nothing is drawn or played: each keeps the state that the scripts set and read, and the host
// prints what the screen would show (Engine.Render).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Art is a blank placeholder: a texture is only its name.</summary>
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		public GUISkin(string name) { this.name = name; }
	}

	public class Material : Object
	{
		internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(string name) { this.name = name; }

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Light : Behaviour
	{
		public Color color;
		public float intensity = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission;
		public float minEnergy, maxEnergy;
	}

	/// <summary>A sound starts when its object wakes and plays for its clip's length (or on and on when it loops).</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool loop;
		public float length = 1;
		bool playing;
		float startTime;

		public bool isPlaying { get { return playing && (loop || Time.time - startTime < length); } }

		public void Play()
		{
			playing = true;
			startTime = Time.time;
		}

		public void Stop() { playing = false; }
	}

	/// <summary>An orthographic camera looking straight down: screen right is +x, screen up is +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 10;

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		/// <summary>Pixels from the bottom left, and depth below the camera in z.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / halfWidth * Screen.width / 2 + Screen.width / 2,
				(p.z - c.z) / orthographicSize * Screen.height / 2 + Screen.height / 2, c.y - p.y);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (s.x - Screen.width / 2) / (Screen.width / 2) * halfWidth, c.y - s.z,
				c.z + (s.y - Screen.height / 2) / (Screen.height / 2) * orthographicSize);
		}
	}

	/// <summary>Each physics step drag takes drag x frame time of its velocity, then it moves its object by its velocity; a force changes the velocity by force x frame time (every body has mass 1).</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;

		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		/// <summary>Bodies do not spin here, so every point moves with the body.</summary>
		public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity; }
	}

	/// <summary>A circle of this radius on the ground plane (x, z).</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
		internal HashSet<Collider> ignored = new HashSet<Collider>();
	}

	/// <summary>What a collision message tells of the other object.</summary>
	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}
}
