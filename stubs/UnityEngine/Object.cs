// Stand-in for UnityEngine.Object: names, null-equality of destroyed objects, Instantiate (deep copy) and deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		static bool IsNull(Object o) { return o is null || o.destroyed; }

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject src = original is GameObject g ? g : ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			if (!Host.Loading) Host.Refresh(copy);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, false);
			go.tag = src.tag;
			go.active = src.active;
			map[src] = go;
			foreach (var c in src.components)
			{
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(nc);
				if (nc is Transform t) go.transform = t;
				map[c] = nc;
			}
			if (parent != null) { go.parent = parent; parent.children.Add(go); }
			foreach (var ch in src.children) CloneTree(ch, go, map);
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
			// Copies every instance field declared below MonoBehaviour, private and non-serialized
			// ones included, whereas Unity's Instantiate copies only serialized fields, so such
			// fields carry over here but not there.
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v is null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (v is Array a)
			{
				var na = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in list) nl.Add(CopyValue(e, map));
				return nl;
			}
			if (v is Events.UnityEventBase ev) return ev.CloneRemapped(map);
			if (v.GetType().IsSerializable && !(v is Delegate))
			{
				var nv = RuntimeHelpers.GetUninitializedObject(v.GetType());
				CopyFields(v, nv, map);
				return nv;
			}
			return v;
		}

		internal static Delegate Remap(Delegate d, Dictionary<Object, Object> map)
		{
			if (d.Target is Object o && map.TryGetValue(o, out var n))
				return Delegate.CreateDelegate(d.GetType(), n, d.Method);
			return d;
		}

		public static void Destroy(Object obj) { Host.QueueDestroy(obj); }
	}
}
