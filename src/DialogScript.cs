using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short talk between Players[0] and Players[1]: even Dialogs entries are the first player's
/// lines, odd ones the second's.
/// </summary>
public class DialogScript : MonoBehaviour {

	public GameObject[] Players;
	public Text[] Dialogs;
	public float DialogTime = 3;

	public void StartDialogs(){
		StartCoroutine (ShowDialogs ());
	}

	/// <summary>
	/// Only activates the lines, so texts written in the same frame as StartDialogs are the ones
	/// shown. Each line replaces the one before, and the last is hidden at the end.
	/// </summary>
	IEnumerator ShowDialogs(){
		for (int i = 0; i < Dialogs.Length; i++) {
			if (i > 0) {
				Dialogs [i - 1].gameObject.SetActive (false);
			}
			Dialogs [i].gameObject.SetActive (true);
			yield return new WaitForSeconds (DialogTime);
		}
		Dialogs [Dialogs.Length - 1].gameObject.SetActive (false);
	}
}
