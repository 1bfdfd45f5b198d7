// Stand-in for UnityEngine.Transform: parent/children (kept on the GameObject), additive positions and angles.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return go.parent is null ? null : go.parent.transform; }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, ang = eulerAngles;
			if (!(go.parent is null)) go.parent.children.Remove(go);
			go.parent = p is null ? null : p.go;
			if (!(p is null)) p.go.children.Add(go);
			if (worldPositionStays) { position = pos; eulerAngles = ang; }
			if (!Host.Loading) Host.Refresh(go);
		}

		public int childCount { get { return go.children.Count; } }
		public Transform GetChild(int index) { return go.children[index].transform; }
		public Transform FindChild(string n) { foreach (var c in go.children) if (c.name == n) return c.transform; return null; }
		public IEnumerator GetEnumerator()
		{
			var snapshot = new List<Transform>();
			foreach (var c in go.children) snapshot.Add(c.transform);
			return snapshot.GetEnumerator();
		}

		public Vector3 position
		{
			// World position is the parent's position plus the local one in this stub. It ignores
			// the parent's rotation and scale, which Unity's Transform applies.
			get { var p = parent; return p is null ? localPosition : p.position + localPosition; }
			set { var p = parent; localPosition = p is null ? value : value - p.position; }
		}
		public Vector3 eulerAngles
		{
			// Angles simply add here, while Unity composes a parent's and a child's rotations as
			// quaternions.
			get { var p = parent; return p is null ? localEulerAngles : p.eulerAngles + localEulerAngles; }
			set { var p = parent; localEulerAngles = p is null ? value : value - p.eulerAngles; }
		}
		public void Rotate(Vector3 angles) { localEulerAngles += angles; }
		public void Rotate(float x, float y, float z) { localEulerAngles += new Vector3(x, y, z); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		Vector2 parentSize { get { var p = parent as RectTransform; return p is null ? Vector2.zero : p.rect.size; } }
		public Rect rect
		{
			get
			{
				Vector2 size = Vector2.Scale(anchorMax - anchorMin, parentSize) + sizeDelta;
				return new Rect(-size.x * pivot.x, -size.y * pivot.y, size.x, size.y);
			}
		}
		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
			set
			{
				Vector2 d = value - offsetMin;
				sizeDelta -= d;
				anchoredPosition += Vector2.Scale(d, Vector2.one - pivot);
			}
		}
		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
			set
			{
				Vector2 d = value - offsetMax;
				sizeDelta += d;
				anchoredPosition += Vector2.Scale(d, pivot);
			}
		}
	}
}
