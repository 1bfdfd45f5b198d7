/*
 * Shows a tooltip above the mouse, choosing a general panel or a ticket panel by the message's
 * prefix.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class TipScript : MonoBehaviour {

	public Transform Tip;
	public Transform TicketTip;

	public Text TipMessage;
	public Text TicketTipMessage;

	public void SetTip(string Message){
	
		// Messages starting with one of the ticket names go to the ticket panel and all others to
		// the plain tip; a null message throws here.
		if (!Message.StartsWith ("NEW FIGHTER", StringComparison.Ordinal) && !Message.StartsWith ("SILVER", StringComparison.Ordinal) && !Message.StartsWith ("GOLD", StringComparison.Ordinal) && !Message.StartsWith ("DIAMOND", StringComparison.Ordinal) && !Message.StartsWith ("EPIC", StringComparison.Ordinal) && !Message.StartsWith ("LEGENDARY", StringComparison.Ordinal)) {

			GetComponent<Image> ().raycastTarget = true;

			Tip.gameObject.SetActive (true);

			Vector3 tempPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);

			// Left of world x = -4 the tip is moved 2 units right; it always sits 1 unit above the
			// cursor.
			if (tempPosition.x > -4.0f) {
				Tip.transform.position = new Vector3 (tempPosition.x, tempPosition.y + 1.0f, 0.0f);
			} else {
				Tip.transform.position = new Vector3 (tempPosition.x + 2.0f, tempPosition.y + 1.0f, 0.0f);
			}

			TipMessage.text = Message;
		} else {
			// Each {0} in a ticket message becomes a line break; stray braces make string.Format
			// throw a FormatException.
			string FormattedString = string.Format (Message, "\n");

			GetComponent<Image> ().raycastTarget = true;
			
			TicketTip.gameObject.SetActive (true);
			
			Vector3 tempPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			
			if (tempPosition.x > -4.0f) {
				TicketTip.transform.position = new Vector3 (tempPosition.x, tempPosition.y + 1.0f, 0.0f);
			} else {
				TicketTip.transform.position = new Vector3 (tempPosition.x + 2.0f, tempPosition.y + 1.0f, 0.0f);
			}
			
			TicketTipMessage.text = FormattedString;

		}
	}

}
