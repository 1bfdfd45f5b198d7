// Stand-in for UnityEngine.UI and UnityEngine.Events: Graphic, Image, Text, Button (onClick listeners), Slider, GridLayoutGroup.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public abstract class UnityEventBase
	{
		internal abstract UnityEventBase CloneRemapped(Dictionary<Object, Object> map);
	}

	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
		internal override UnityEventBase CloneRemapped(Dictionary<Object, Object> map)
		{
			var copy = (UnityEvent)System.Activator.CreateInstance(GetType());
			foreach (var l in listeners) copy.listeners.Add((UnityAction)Object.Remap(l, map));
			return copy;
		}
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
		public float value;
	}

	public class GridLayoutGroup : Behaviour { }
}
