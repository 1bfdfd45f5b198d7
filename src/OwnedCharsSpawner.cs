/*
 * Fills this object with one card for each unlocked character, showing its attack, HP, star frame
 * and icon. Reset first removes old cards and any extra child in Slots. It then checks each card
 * against the 35 team slots in DataSaver. A card whose character sits in a selected team for
 * another mode is dimmed and labelled, and it cannot be dragged. Clicking that card instead shows
 * a tip. OnEnable runs Reset each time the object becomes active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class OwnedCharsSpawner : MonoBehaviour {

	public CharactersMainData AllChars;
	public GameObject CharPrefab;
	public Transform[] Slots;
	public Sprite[] Marco;
	public List<Transform> ToDestroy;
	public TipScript Tip;

	public void Reset(){
		for (int i = 0; i < Slots.Length; i++) {
			// Child 0 of a slot is kept, and only the child at index 1 is removed on each call.
			if (Slots [i].childCount > 1) {
				Destroy (Slots [i].GetChild (1).gameObject);
			}
		}
		// Destroy takes effect at the end of the frame, so the old cards are still present while
		// the new ones are added.
		foreach (Transform child in transform) {
			Destroy (child.gameObject);
		}
		// Unlocked, actualAtk, actualHP, baseStars and SmallIcon are all read with the same
		// character index i.
		for (int i = 0; i < AllChars.Unlocked.Length; i++) {
			if (AllChars.Unlocked [i]) {
				GameObject NewChar = Instantiate (CharPrefab);
				NewChar.transform.SetParent (this.gameObject.transform);
				NewChar.transform.localScale = new Vector3 (1, 1, 1);
				// The card prefab is expected to have the frame at child 0, the icon at 1, attack
				// text under 2, HP text under 3 and status text at 4.
				NewChar.transform.GetChild (2).GetChild (0).GetComponent<Text> ().text = ""+AllChars.actualAtk [i];
				NewChar.transform.GetChild (3).GetChild (0).GetComponent<Text> ().text = ""+AllChars.actualHP [i];
				// Marco needs a sprite for every value baseStars can hold; for example, 3 stars
				// reads Marco[3].
				NewChar.transform.GetChild (0).GetComponent<Image> ().sprite = Marco [AllChars.baseStars [i]];
				NewChar.transform.GetChild (1).GetComponent<Image> ().sprite = AllChars.SmallIcon [i];
				// The card name holds the character index as text, for example "7".
				NewChar.name = "" + i;
				NewChar.GetComponent<Button> ().onClick.AddListener (() => SendMyTip ());
				NewChar.transform.GetChild (1).GetComponent<Image> ().color = new Color (1, 1, 1, 1);
				NewChar.transform.GetChild (0).GetComponent<Image> ().color = new Color (1, 1, 1, 1);
				NewChar.transform.GetChild (4).GetComponent<Text> ().text = "";
				// A free card can be dragged and has its button turned off, so the tip only
				// appears on blocked cards.
				NewChar.GetComponent<ItemDragScript> ().enabled = true;
				NewChar.GetComponent<Button> ().enabled = false;
				// UsingChars is read in blocks of five, one block per mode: 0–4 story, 5–9 through
				// 20–24 the four challenges, and 30–34 survival. No branch covers slots 25–29, so
				// a match there changes nothing. For example, if j is 12 and TeamSelected[2] is
				// set, the card turns dark grey, reads CHALLENGE II, and drag is turned off. If
				// several slots match, the last one found sets the label.
				for (int j = 0; j < 35; j++) {
					if (DataSaver.GeneralInfo.UsingChars [j] == i) {
						if (j < 5 && DataSaver.GeneralInfo.TeamSelected[0]) {
							NewChar.transform.GetChild (1).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (0).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (4).GetComponent<Text> ().text = "Character used in STORY Mode";
							NewChar.GetComponent<ItemDragScript> ().enabled = false;
							NewChar.GetComponent<Button> ().enabled = true;
						} else if (j >= 5 && j < 10 && DataSaver.GeneralInfo.TeamSelected[1]) {
							NewChar.transform.GetChild (1).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (0).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (4).GetComponent<Text> ().text = "Character used in CHALLENGE I";
							NewChar.GetComponent<ItemDragScript> ().enabled = false;
							NewChar.GetComponent<Button> ().enabled = true;
						} else if (j >= 10 && j < 15 && DataSaver.GeneralInfo.TeamSelected[2]) {
							NewChar.transform.GetChild (1).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (0).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (4).GetComponent<Text> ().text = "Character used in CHALLENGE II";
							NewChar.GetComponent<ItemDragScript> ().enabled = false;
							NewChar.GetComponent<Button> ().enabled = true;
						} else if (j >= 15 && j < 20 && DataSaver.GeneralInfo.TeamSelected[3]) {
							NewChar.transform.GetChild (1).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (0).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (4).GetComponent<Text> ().text = "Character used in CHALLENGE III";
							NewChar.GetComponent<ItemDragScript> ().enabled = false;
							NewChar.GetComponent<Button> ().enabled = true;
						} else if (j >= 20 && j < 25 && DataSaver.GeneralInfo.TeamSelected[4]) {
							NewChar.transform.GetChild (1).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (0).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (4).GetComponent<Text> ().text = "Character used in CHALLENGE IV";
							NewChar.GetComponent<ItemDragScript> ().enabled = false;
							NewChar.GetComponent<Button> ().enabled = true;
						} else if (j >= 30 && j < 35 && DataSaver.GeneralInfo.TeamSelected[5]) {
							NewChar.transform.GetChild (1).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (0).GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1);
							NewChar.transform.GetChild (4).GetComponent<Text> ().text = "Character used in SURVIVAL";
							NewChar.GetComponent<ItemDragScript> ().enabled = false;
							NewChar.GetComponent<Button> ().enabled = true;
						}
					}
				}
			}
		}
	}

	public void OnEnable(){
		Reset ();
	}

	/// <summary>
	/// Called by the button listener added in Reset, and only on cards marked as in use.
	/// </summary>
	public void SendMyTip(){
		Tip.SetTip ("This Character is in another mission\n Reset or finish that mission to use him or pick another character");
	}
			
}
