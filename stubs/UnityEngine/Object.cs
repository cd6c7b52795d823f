// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts and the host call. The life cycle
// itself is driven by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int sNextId;
		internal int id = ++sNextId;
		internal bool destroyed;
		string mName;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		/// <summary>Keeps the object's root through Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.FindAll(type)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }

		/// <summary>Returns an array of the asked type, so "as T[]" works as in the engine.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = Engine.FindAll(type);
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			return (Object[])array;
		}

		/// <summary>A copy of a GameObject with its children and components.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here: passing a Component throws
			// InvalidCastException, whereas Unity also copies components and returns the copy's
			// matching component.
			return Engine.Copy((GameObject)original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isPrefab;
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.Register(this);
		}
		public GameObject() : this("New Game Object") { }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) Engine.Deactivated(this);
			else if (!was && activeInHierarchy) Engine.Wake(this);
		}

		public bool CompareTag(string value) { return tag == value; }

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			if (activeInHierarchy) Engine.Wake(this);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T t) found.Add(t);
			return found.ToArray();
		}

		/// <summary>This object and its descendants, active ones only.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (!c.destroyed && c is T t) found.Add(t);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
		}

		/// <summary>Calls the named method, of any visibility, on every script of this object.</summary>
		public void SendMessage(string methodName) { Engine.Send(this, methodName, null); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value); }

		public static GameObject Find(string name)
		{
			// Matches the whole name only; a path such as "a/b" is not walked through the
			// hierarchy as Unity's GameObject.Find does.
			foreach (GameObject go in Engine.Live())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.Live())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (value == mEnabled) return;
				mEnabled = value;
				if (this is MonoBehaviour mb) Engine.EnabledChanged(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnabled;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(routine); }
		/// <summary>Starts the named coroutine method; only this form can be stopped by name.</summary>
		public Coroutine StartCoroutine(string methodName) { return Engine.StartCoroutine(this, (IEnumerator)Engine.Find(GetType(), methodName).Invoke(this, null), methodName); }
		public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, methodName); }
		public void Invoke(string methodName, float time) { Engine.Later(() => Engine.Call(this, methodName, null), time, this); }
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position, as the engine does.</summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				// Only the world position is kept: localRotation and localScale stay as they were,
				// so world rotation and scale follow the new parent, whereas Unity keeps all
				// three.
				Vector3 world = position;
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (mParent != null) mParent.children.Add(this);
				position = world;
			}
		}
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public int childCount { get { return children.Count; } }

		public Vector3 position
		{
			// World position here is the sum of the parent positions, with parent rotation and
			// scale not applied to localPosition, unlike Unity. For example, a parent at (1, 0, 0)
			// scaled by 2 with a child at local (1, 0, 0) gives (2, 0, 0) here and (3, 0, 0) in
			// Unity.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}
		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		internal Vector3 lossyScale
		{
			get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
		}

		/// <summary>A direct child by name.</summary>
		public Transform Find(string name)
		{
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}
	}
}
