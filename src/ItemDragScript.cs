using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A fighter entry of the team screen. Released over an open, empty slot of the team, it moves
/// into that slot. OwnedCharsSpawner disables the entries of busy fighters.
/// </summary>
public class ItemDragScript : MonoBehaviour, IEndDragHandler {

	/// <summary>
	/// The slot must be a child of SlotsUnlocker whose child 0, the lock, is inactive and that holds
	/// only the lock. The entry becomes the slot's child 1, then the team is checked.
	/// </summary>
	public void OnEndDrag(PointerEventData eventData){
		// Drag events still reach a disabled behaviour, so a busy fighter is stopped here.
		if (!enabled) {
			return;
		}
		GameObject target = eventData.pointerEnter;
		if (target != null && target.transform.parent != null && target.transform.parent.GetComponent<SlotsUnlocker> () != null) {
			if (!target.transform.GetChild (0).gameObject.activeInHierarchy && target.transform.childCount == 1) {
				transform.SetParent (target.transform);
				target.transform.parent.GetComponent<SlotsUnlocker> ().CheckForChilds ();
			}
		}
	}
}
