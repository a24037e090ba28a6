// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Not the engine rebuilt: the plainest objects the game scripts need.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextID;
		int m_InstanceID = ++s_NextID;
		string m_Name = string.Empty;
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, b))
				return true;
			bool a_null = ReferenceEquals(a, null) || a.m_Destroyed;
			bool b_null = ReferenceEquals(b, null) || b.m_Destroyed;
			if (a_null || b_null)
				return a_null && b_null;
			return false;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && m_Destroyed;
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		// A GameObject (or a component's GameObject) is cloned with its children and components;
		// references inside the hierarchy point to the clones. Other objects are copied field by field.
		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
				return (Object)Host.Clone(go)[go];
			if (original is Component c)
				return (Object)Host.Clone(c.gameObject)[c];
			Object copy = (Object)original.MemberwiseClone();
			copy.m_InstanceID = ++s_NextID;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Host.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.m_Keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var list = new List<T>();
			foreach (Component c in Host.s_Components)
				if (c is T t && !c.m_Destroyed && c.gameObject.m_Active)
					list.Add(t);
			return list.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_Keep;
		Transform m_Transform;

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Host.s_Objects.Add(this);
			Host.s_Components.Add(m_Transform);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		// Unity 3: each object has its own flag; a child of an inactive parent keeps its own.
		public bool active
		{
			get { return m_Active; }
			set
			{
				if (m_Active == value)
					return;
				m_Active = value;
				Host.Sync(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in m_Transform.m_Children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Host.s_Components.Add(c);
			Host.Sync(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in m_Components)
				if (c is T t)
					return t;
			return null;
		}

		// Depth first, this object first; only active objects, as in Unity 3.
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive) where T : Component
		{
			if (go.m_Active || includeInactive)
				foreach (Component c in go.m_Components)
					if (c is T t)
						list.Add(t);
			foreach (Transform child in go.m_Transform.m_Children)
				Collect(child.gameObject, list, includeInactive);
		}

		// Calls the named method (private too) on every script of the object that has it.
		public void SendMessage(string methodName, object value)
		{
			if (!m_Active)
				return;
			foreach (Component c in m_Components.ToArray())
			{
				if (!(c is MonoBehaviour))
					continue;
				var m = Host.FindMethod(c.GetType(), methodName, 1);
				if (m != null)
					Host.Invoke(m, c, value);
				else if ((m = Host.FindMethod(c.GetType(), methodName, 0)) != null)
					Host.Invoke(m, c);
			}
		}

		// First active live object with that name.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.s_Objects)
				if (!go.m_Destroyed && go.m_Active && go.name == name)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;
		internal bool m_Running; // OnEnable called and no OnDisable since
		internal bool m_Started;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return m_GameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return m_GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		// Fixes up what a field copy shares with the original (materials, clips).
		internal virtual void OnCloned()
		{
		}
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				Host.Sync(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// The first step runs at once, then one step a frame.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal WWW m_Wait;
		internal int m_Frame;

		internal Coroutine()
		{
		}

		// Runs until the next yield; false once the routine has ended.
		internal bool Step()
		{
			if (m_Wait != null)
			{
				if (!m_Wait.isDone)
					return true;
				m_Wait = null;
			}
			while (m_Stack.Count > 0)
			{
				IEnumerator top = m_Stack.Peek();
				if (!top.MoveNext())
				{
					m_Stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					m_Stack.Push(nested);
					continue;
				}
				m_Wait = top.Current as WWW;
				return true;
			}
			return false;
		}
	}

	public sealed class Transform : Component
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		// Keeps the local values: callers set them right after.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (m_Parent != null)
					m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null)
					value.m_Children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		internal Quaternion rotation
		{
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
		}

		// Local space of this transform to world space.
		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 s = localScale;
			Vector3 v = localPosition + localRotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
			return m_Parent == null ? v : m_Parent.TransformPoint(v);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if (m_Parent != null)
				p = m_Parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
			Vector3 s = localScale;
			return new Vector3(s.x != 0 ? v.x / s.x : 0, s.y != 0 ? v.y / s.y : 0, s.z != 0 ? v.z / s.z : 0);
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public int GetChildCount()
		{
			return m_Children.Count;
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		// A child by name, or a path of names ("a/b"); inactive children too.
		public Transform Find(string name)
		{
			Transform cur = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in cur.m_Children)
					if (child.name == part)
					{
						next = child;
						break;
					}
				if (next == null)
					return null;
				cur = next;
			}
			return cur;
		}
	}
}
