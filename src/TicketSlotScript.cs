using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The prize wheel's drop zone. The ticket dropped here becomes its child 0 and stays until
/// RouletteScript.GiveReward destroys it.
/// </summary>
public class TicketSlotScript : MonoBehaviour, IDropHandler {

	public RouletteScript Roulette;

	/// <summary>
	/// Only an empty zone takes a ticket. The ticket's prizes are handed to the wheel, which then
	/// shows them, and the wheel's spin button is made ready.
	/// </summary>
	public void OnDrop(PointerEventData eventData){
		if (transform.childCount == 0) {
			eventData.pointerDrag.transform.SetParent (transform);
			Roulette.ItemTypes = eventData.pointerDrag.GetComponent<TicketDragScript> ().itemTypes;
			Roulette.StartItems ();
			Roulette.StartButton.interactable = true;
			Roulette.StartButton.image.sprite = Roulette.ButtonStates [0];
		}
	}

	/// <summary>
	/// The ticket in the zone plays its eating animation when the wheel starts.
	/// </summary>
	public IEnumerator StartEat(){
		transform.GetChild (0).GetComponent<Animation> ().Play ("Eat");
		yield break;
	}
}
