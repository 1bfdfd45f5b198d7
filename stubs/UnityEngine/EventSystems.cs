// Stand-in for UnityEngine.EventSystems: the drag and drop interfaces and the pointer event data the host passes to them.
namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }

	public class PointerEventData
	{
		public GameObject pointerDrag;
		public GameObject pointerEnter;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}
