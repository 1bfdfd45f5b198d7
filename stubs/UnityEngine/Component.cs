// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (enabled flag, coroutines, lifecycle state).
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, onEnabled, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		internal virtual bool isOn { get { return true; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			// While Host.Loading is set, toggling enabled calls no OnEnable or OnDisable until
			// LoadScene, whereas Unity calls them at once on an active object.
			set { if (enabledFlag == value) return; enabledFlag = value; if (!Host.Loading && !(go is null)) Host.Refresh(go); }
		}
		internal override bool isOn { get { return enabledFlag; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine);
			Host.coroutines.Add(co);
			co.Advance();
			return co;
		}
		public void StopAllCoroutines() { foreach (var co in Host.coroutines) if (co.owner == this) co.done = true; }
		public static void print(object message) { Debug.Log(message); }
	}
}
