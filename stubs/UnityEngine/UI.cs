// Stand-in for UnityEngine.UI and UnityEngine.Events: Graphic, Image, Text, Button (onClick listeners), Slider (onValueChanged listeners), GridLayoutGroup.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal List<System.Delegate> listeners = new List<System.Delegate>();
		internal UnityEventBase CloneRemapped(Dictionary<Object, Object> map)
		{
			var copy = (UnityEventBase)System.Activator.CreateInstance(GetType());
			foreach (var l in listeners) copy.listeners.Add(Object.Remap(l, map));
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (UnityAction l in listeners.ToArray()) l(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> l in listeners.ToArray()) l(arg0); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public RectTransform rectTransform
		{
			get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); }
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Slider : Behaviour
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		float current;
		/// <summary>A new value runs the onValueChanged listeners; the same value runs none.</summary>
		public float value
		{
			get { return current; }
			// This stub keeps any value as given, while Unity's Slider clamps it between minValue
			// and maxValue.
			set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
		}
	}

	/// <summary>
	/// This stub lays out nothing, unlike Unity's GridLayoutGroup, which arranges its children in a
	/// grid.
	/// </summary>
	public class GridLayoutGroup : Behaviour { }
}
