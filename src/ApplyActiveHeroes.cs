using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the team of the mode being played in its slot images.
/// </summary>
public class ApplyActiveHeroes : MonoBehaviour {

	public CharactersMainData AllChars;
	public Image[] Slots;

	/// <summary>
	/// Reads the mode's block of UsingChars, as SlotsUnlocker.SetTeam writes it: 0-4 story,
	/// 5*(ChallangeNumber+1) on for a challenge, 30-34 survival. The first ActiveCharSlots slots
	/// show the fighter's small icon; the others, and a slot with no fighter yet (-1), are hidden.
	/// </summary>
	public void UpdateSlots(){
		int first = 0;
		if (DataSaver.SelectedGameMode == DataSaver.GameModes.ChallengeMode) {
			first = 5 * (DataSaver.ChallangeNumber + 1);
		}
		if (DataSaver.SelectedGameMode == DataSaver.GameModes.SurvivalMode) {
			first = 30;
		}
		for (int i = 0; i < Slots.Length; i++) {
			if (i < DataSaver.GeneralInfo.ActiveCharSlots && DataSaver.GeneralInfo.UsingChars [first + i] >= 0) {
				Slots [i].sprite = AllChars.SmallIcon [DataSaver.GeneralInfo.UsingChars [first + i]];
				Slots [i].gameObject.SetActive (true);
			} else {
				Slots [i].gameObject.SetActive (false);
			}
		}
	}
}
