// Stand-in for Unity 4's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Objects live in the engine stand-in's world (Engine.cs), which sends their messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] private string m_name = "";

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o is null && destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>Copies a GameObject's hierarchy (or a component's object) into the live scene.</summary>
		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }

		/// <summary>Removes the object at the end of the frame, as Unity does.</summary>
		public static void Destroy(Object obj) { if (obj) Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!(go is null)) go.transform.root.gameObject.persistent = true;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool assetRoot, persistent;
		[NonSerialized] internal readonly int id;
		[NonSerialized] private bool m_active = true;
		[NonSerialized] private Transform m_transform;

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			id = Engine.NextId();
			m_transform = new Transform();
			m_transform.go = this;
			components.Add(m_transform);
			Engine.objects.Add(this);
		}

		public string tag { get; set; }
		public Transform transform { get { return m_transform; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy { get { return m_active && (m_transform.parent is null || m_transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>In the loaded scene (not a prefab asset, not destroyed).</summary>
		internal bool IsLive { get { return !destroyed && !m_transform.root.gameObject.assetRoot; } }

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			List<GameObject> subtree = new List<GameObject>();
			Collect(subtree);
			List<bool> before = subtree.ConvertAll(g => g.activeInHierarchy);
			m_active = value;
			for (int i = 0; i < subtree.Count; i++)
			{
				if (before[i] != subtree[i].activeInHierarchy) Engine.ActiveChanged(subtree[i], !before[i]);
			}
		}

		internal void Collect(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in m_transform.children) child.gameObject.Collect(list);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				bool has = false;
				foreach (Component c in components) if (req.type.IsInstanceOfType(c)) has = true;
				if (!has) AddComponent(req.type);
			}
			Component comp = (Component)Activator.CreateInstance(type, true);
			Attach(comp);
			if (comp is MonoBehaviour mb && IsLive && activeInHierarchy && !Engine.building) Engine.Awake(mb);
			return comp;
		}

		internal void Attach(Component comp)
		{
			comp.go = this;
			components.Add(comp);
			Engine.Register(comp);
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
			{
				// A tag that is not defined gives null in this stub, unlike Unity, which throws.
				if (!go.destroyed && go.tag == tag && go.activeInHierarchy && go.IsLive) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Rigidbody rigidbody { get { return go.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public Camera camera { get { return go.GetComponent<Camera>(); } }
		public ConstantForce constantForce { get { return go.GetComponent<ConstantForce>(); } }

		public override string name { get { return go.name; } set { go.name = value; } }

		public bool CompareTag(string tag) { return go.tag == tag; }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				// Only turning a component off sends a message in this stub. Setting enabled back
				// to true sends no OnEnable, while Unity calls OnEnable on a behaviour of an
				// active object.
				if (!value && this is MonoBehaviour mb && mb.awoken && go.activeInHierarchy) Engine.Send(mb, "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		/// <summary>Runs the routine at once up to its first yield; it then resumes in the engine's loop.</summary>
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
	}

	public class Transform : Component
	{
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		[NonSerialized] private Transform m_parent;
		[NonSerialized] private Vector3 m_pos, m_euler, m_scale = Vector3.one;

		internal Transform() { }

		internal static Vector3 Normalize(Vector3 e)
		{
			return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
		}

		private static float Wrap(float a)
		{
			a %= 360f;
			if (a < 0f) a += 360f;
			return a >= 360f ? 0f : a;
		}

		public Vector3 localPosition { get { return m_pos; } set { m_pos = value; } }
		public Vector3 localEulerAngles { get { return m_euler; } set { m_euler = Normalize(value); } }
		public Vector3 localScale { get { return m_scale; } set { m_scale = value; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		internal Transform root { get { Transform t = this; while (!(t.m_parent is null)) t = t.m_parent; return t; } }

		internal Quat localRotation { get { return Quat.Euler(m_euler); } }
		internal Quat rotation { get { return m_parent is null ? localRotation : m_parent.rotation * localRotation; } }

		/// <summary>True when this transform and its parents are unrotated, so Euler angles need no conversion.</summary>
		private bool Unrotated { get { for (Transform t = this; !(t is null); t = t.m_parent) if (t.m_euler != Vector3.zero) return false; return true; } }

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = m_scale;
				for (Transform t = m_parent; !(t is null); t = t.m_parent) s = new Vector3(s.x * t.m_scale.x, s.y * t.m_scale.y, s.z * t.m_scale.z);
				return s;
			}
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = m_pos + localRotation.Rotate(new Vector3(p.x * m_scale.x, p.y * m_scale.y, p.z * m_scale.z));
			return m_parent is null ? local : m_parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = m_parent is null ? position : m_parent.InverseTransformPoint(position);
			p = localRotation.Inverse.Rotate(p - m_pos);
			return new Vector3(Div(p.x, m_scale.x), Div(p.y, m_scale.y), Div(p.z, m_scale.z));
		}

		private static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Vector3 position
		{
			get { return m_parent is null ? m_pos : m_parent.TransformPoint(m_pos); }
			set { m_pos = m_parent is null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return Unrotated ? m_euler : rotation.ToEuler(); }
			set { SetRotation(Quat.Euler(value), value); }
		}

		private void SetRotation(Quat world, Vector3 euler)
		{
			if (m_parent is null || m_parent.Unrotated) m_euler = Normalize(euler);
			else m_euler = (m_parent.rotation.Inverse * world).ToEuler();
		}

		public Vector3 up
		{
			get { return rotation.Rotate(Vector3.up); }
			set { Quat q = Quat.FromTo(Vector3.up, value); SetRotation(q, q.ToEuler()); }
		}

		/// <summary>Moves along the object's own rotated axes (Space.Self).</summary>
		public void Translate(Vector3 translation) { position = position + rotation.Rotate(translation); }

		/// <summary>Unity 4: setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if (ReferenceEquals(m_parent, value)) return;
				Vector3 worldPos = position, worldScale = lossyScale, worldEuler = eulerAngles;
				Quat worldRot = rotation;
				List<GameObject> subtree = new List<GameObject>();
				go.Collect(subtree);
				List<bool> before = subtree.ConvertAll(g => g.activeInHierarchy && g.IsLive);
				SetParent(value);
				position = worldPos;
				SetRotation(worldRot, worldEuler);
				Vector3 ps = m_parent is null ? Vector3.one : m_parent.lossyScale;
				m_scale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
				for (int i = 0; i < subtree.Count; i++)
				{
					bool now = subtree[i].activeInHierarchy && subtree[i].IsLive;
					if (before[i] != now) Engine.ActiveChanged(subtree[i], now);
				}
			}
		}

		/// <summary>Reparents keeping the local values (used when copying hierarchies).</summary>
		internal void SetParent(Transform p)
		{
			if (!(m_parent is null)) m_parent.children.Remove(this);
			m_parent = p;
			if (!(p is null)) p.children.Add(this);
		}
	}
}
