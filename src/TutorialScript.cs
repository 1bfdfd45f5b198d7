using UnityEngine;

/// <summary>
/// LocalPhase is the step within the saved TutPhase.
/// </summary>
public class TutorialScript : MonoBehaviour {

	public static int LocalPhase;

	/// <summary>
	/// Step is "TutPhase,LocalPhase". Only at that step does LocalPhase move on by one; at any other
	/// step nothing happens.
	/// </summary>
	public void AdvanceInTut(string Step){
		string[] parts = Step.Split (',');
		if (DataSaver.GeneralInfo.TutPhase == int.Parse (parts [0]) && LocalPhase == int.Parse (parts [1])) {
			LocalPhase++;
		}
	}
}
