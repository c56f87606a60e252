// Stand-in for Unity's engine: objects, components, transforms and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string _name;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject._name : _name; }
			set { if (this is Component c) c.gameObject._name = value; else _name = value; }
		}

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Copies the original's GameObject with its children and components as a new active root
		/// at that place, and returns the copy of the same kind as the original.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = source.Copy(null);
			// The copy is always active and keeps the original's name; Unity keeps an inactive
			// original's clone inactive and adds "(Clone)" to the name.
			copy.active = true;
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>())
				Engine.Call(b, "Awake");
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		public static void Destroy(Object o) { Engine.destroys.Add(o); }
		public static void DestroyObject(Object o) { Destroy(o); }
		/// <summary>
		/// Does nothing here; in Unity it keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			_name = name;
			Engine.objects.Add(this);
			Attach(new Transform());
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name)
		{
			// Only exact names match here; Unity's Find also accepts paths with "/".
			foreach (GameObject g in Engine.objects)
				if (g._name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>Host side: adds a component; a behaviour is woken at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (c is MonoBehaviour b) Engine.Call(b, "Awake");
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.behaviours.Add(b);
			if (c is Camera cam) Engine.cameras.Add(cam);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal List<T> GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T t) list.Add(t);
			foreach (Transform child in transform.children)
				list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return list;
		}

		/// <summary>
		/// Calls, on every behaviour of this active object, the first method of that name that
		/// takes nothing or one parameter the value fits; no receiver is no error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			// A message nobody receives is no error here; Unity's default SendMessage logs an
			// error when there is no receiver.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) Engine.Message(b, methodName, value);
		}

		public void BroadcastMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			SendMessage(methodName, value);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.BroadcastMessage(methodName, value);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(_name);
			copy.active = active;
			copy.components.Clear();
			foreach (Component c in components)
				copy.Attach(c.Clone());
			copy.transform.children.Clear();
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
		public void BroadcastMessage(string methodName, object value = null) { owner.BroadcastMessage(methodName, value); }

		/// <summary>A copy with the same field values, for Instantiate.</summary>
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here; in Unity, changing it calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Clone()
		{
			MonoBehaviour b = (MonoBehaviour)base.Clone();
			b.started = false;
			return b;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }

		public Transform FindChild(string name)
		{
			foreach (Transform t in children)
				if (t.gameObject._name == name && !t.destroyed) return t;
			return null;
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			return Vector3.Unscale(Quaternion.Inverse(localRotation) * (inParent - localPosition), localScale);
		}

		internal override Component Clone()
		{
			return new Transform { localPosition = localPosition, localRotation = localRotation, localScale = localScale };
		}
	}
}
