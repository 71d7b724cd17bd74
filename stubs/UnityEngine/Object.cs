// Stand-in for Unity's Object, Component, Behaviour, MonoBehaviour, GameObject and HideInInspector; not Unity itself, only the members the scripts and the host call.
using System;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objName;

		public string name {
			get { return objName; }
			set { objName = value; }
		}

		// clones the whole tree of a GameObject into the current scene (Engine.Clone)
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Clone((GameObject)original, position, rotation);
		}

		// a destroyed object (its scene was unloaded) compares equal to null, yet stays a live C# object
		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.destroyed;
			bool bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		internal void Check() {
			if (destroyed) throw new InvalidOperationException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
		}
	}

	public class Component : Object {
		internal GameObject go;

		public Transform transform {
			get { Check(); return go.transform; }
		}

		public GameObject gameObject {
			get { Check(); return go; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() {
			Check();
			return go.GetComponent<T>();
		}

		public T[] GetComponents<T>() {
			Check();
			return go.GetComponents<T>();
		}

		public Component GetComponent(string type) {
			Check();
			return go.GetComponent(type);
		}

		// what Instantiate copies into the fresh instance of an engine component
		internal virtual void CopyTo(Component c) {
		}
	}

	public class Behaviour : Component {
	}

	// Awake, Start, Update, LateUpdate and OnGUI are found by name (Engine)
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool template;
		Transform tr;

		public GameObject(string name) : this(name, false) {
		}

		internal GameObject(string name, bool template) {
			this.name = name;
			this.template = template;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			if (!template) Engine.objects.Add(this);
		}

		public Transform transform {
			get { Check(); return tr; }
		}

		public bool activeInHierarchy {
			get {
				for (Transform t = tr; (object)t != null; t = t.par) if (!t.go.selfActive) return false;
				return true;
			}
		}

		public void SetActive(bool value) {
			Check();
			if (selfActive == value) return;
			selfActive = value;
			if (value) Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component {
			Check();
			return (T)Engine.Add(this, typeof(T));
		}

		public T GetComponent<T>() {
			Check();
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public T[] GetComponents<T>() {
			Check();
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		// matches the component's type name or one of its base types' names
		public Component GetComponent(string type) {
			Check();
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return c;
			return null;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}
}
