// Stand-in for UnityEngine.EventSystems: the drag and drop interfaces and the pointer event data the host passes to them.
namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }

	public class PointerEventData
	{
		public GameObject pointerDrag;
		public GameObject pointerEnter;
		public Vector2 position;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public interface IEventSystemHandler { }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}
