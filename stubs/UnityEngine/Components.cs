// Stand-in for Unity 4's built-in components and assets the scripts use: colliders (trigger boxes),
// Rigidbody and ConstantForce (a constant force speeds up its body; no gravity, no collisions),
// Camera (orthographic), AudioSource (play state only), Renderer (visibility events) and blank
// placeholder art and sound.
namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] private bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public class BoxCollider : Collider
	{
		[SerializeField] private Vector3 m_Size = Vector3.one;

		public Vector3 size { get { return m_Size; } set { m_Size = value; } }
	}

	public class Rigidbody : Component
	{
		[SerializeField] private bool m_UseGravity = true, m_IsKinematic;
		[System.NonSerialized] internal Vector3 velocity;

		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public void Sleep() { velocity = Vector3.zero; }
	}

	public class ConstantForce : Behaviour
	{
		[SerializeField] private Vector3 m_Force;

		public Vector3 force { get { return m_Force; } set { m_Force = value; } }

		/// <summary>The force (unit mass) speeds up the object's Rigidbody unless it is kinematic; Sleep stops it.</summary>
		internal void Push(float dt)
		{
			Rigidbody body = go.GetComponent<Rigidbody>();
			if (body is null || body.isKinematic) return;
			body.velocity = body.velocity + m_Force * dt;
			transform.position = transform.position + body.velocity * dt;
		}
	}

	/// <summary>Where Unity had a renderer: the engine sends OnBecameVisible / OnBecameInvisible.</summary>
	public class Renderer : Component
	{
		[System.NonSerialized] internal bool visible;
	}

	/// <summary>An orthographic camera; Camera.main is the one tagged MainCamera.</summary>
	public class Camera : Behaviour
	{
		[SerializeField] private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
		[SerializeField] private float m_OrthographicSize = 1f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go is null ? null : go.GetComponent<Camera>();
			}
		}

		public Rect rect { get { return m_Rect; } set { m_Rect = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }

		private float Aspect { get { return Screen.width * m_Rect.width / (Screen.height * m_Rect.height); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float vx = (position.x - c.x) / (m_OrthographicSize * Aspect), vy = (position.y - c.y) / m_OrthographicSize;
			return new Vector3(
				(m_Rect.x + (vx + 1f) / 2f * m_Rect.width) * Screen.width,
				(m_Rect.y + (vy + 1f) / 2f * m_Rect.height) * Screen.height,
				position.z - c.z);
		}

		internal bool Sees(Vector3 position)
		{
			Vector3 c = transform.position;
			return System.Math.Abs(position.x - c.x) <= m_OrthographicSize * Aspect && System.Math.Abs(position.y - c.y) <= m_OrthographicSize;
		}
	}

	/// <summary>Keeps play state: playing until Stop, or until the clip's length has passed when not looping.</summary>
	public class AudioSource : Behaviour
	{
		[SerializeField] private AudioClip m_Clip;
		[SerializeField] private float m_Volume = 1f;
		[SerializeField] private bool m_Loop, m_Mute;
		[System.NonSerialized] private bool playing;
		[System.NonSerialized] private float startTime;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = value; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public bool mute { get { return m_Mute; } set { m_Mute = value; } }

		public bool isPlaying
		{
			get { return playing && !(m_Clip is null) && (m_Loop || Engine.realtime < startTime + m_Clip.length); }
		}

		public void Play()
		{
			playing = true;
			startTime = Engine.realtime;
		}

		public void Stop() { playing = false; }
	}

	/// <summary>A blank placeholder clip: a name and a length.</summary>
	public sealed class AudioClip : Object
	{
		private readonly float m_length;

		public AudioClip(string name, float length) { this.name = name; m_length = length; }

		public float length { get { return m_length; } }
	}

	public class Texture : Object { }

	/// <summary>A blank placeholder texture.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}
}
