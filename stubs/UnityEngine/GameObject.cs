// Stand-in for UnityEngine.GameObject: hierarchy node holding components and the active flag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal List<GameObject> children = new List<GameObject>();
		internal GameObject parent;
		internal bool active = true;
		internal bool prefab;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool withTransform)
		{
			this.name = name;
			Host.all.Add(this);
			if (withTransform) { transform = new Transform(); Attach(transform); }
		}

		internal void Attach(Component c) { c.go = this; components.Add(c); }

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (parent is null || parent.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Host.Refresh(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			if (c is Transform t)
			{
				int i = components.IndexOf(transform);
				t.localPosition = transform.localPosition; t.localScale = transform.localScale; t.localEulerAngles = transform.localEulerAngles;
				c.go = this; components[i] = t; transform = t;
				return c;
			}
			Attach(c);
			if (c is UI.Graphic && GetComponent<RectTransform>() is null) AddComponent<RectTransform>();
			// While Host.Loading is set, the new component gets no Awake or OnEnable here and
			// waits for Host.LoadScene, whereas Unity calls Awake inside AddComponent when the
			// object is active.
			if (!Host.Loading) Host.Refresh(this);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components) if (c is T x) list.Add(x);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() { return (T)(object)FindInChildren(typeof(T)); }
		internal Component FindInChildren(Type type)
		{
			if (activeInHierarchy)
			{
				var c = GetComponent(type);
				if (!(c is null)) return c;
			}
			foreach (var ch in children)
			{
				var c = ch.FindInChildren(type);
				if (!(c is null)) return c;
			}
			return null;
		}
	}
}
