using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens and closes the menu's screens through the bool parameters of the Animator beside it.
/// The opened screens form a stack, so going back closes the newest one and shows what was under it.
/// </summary>
public class AnimatorControl : MonoBehaviour {

	public List<string> OpenedBools = new List<string>();

	public void CallAnimationBool(string BoolName){
		GetComponent<Animator> ().SetBool (BoolName, true);
		OpenedBools.Add (BoolName);
	}

	/// <summary>
	/// Turns off the bool opened last. With nothing opened there is nothing to close.
	/// </summary>
	public void GoBackButton(){
		if (OpenedBools.Count > 0) {
			GetComponent<Animator> ().SetBool (OpenedBools [OpenedBools.Count - 1], false);
			OpenedBools.RemoveAt (OpenedBools.Count - 1);
		}
	}
}
