/*
 * Runs the team-selection slots under this object. Start unlocks the first ActiveCharSlots
 * children, CheckForChilds turns on the done button once every unlocked slot holds a character,
 * and SetTeam saves each slot's character id for the current game mode. Each slot keeps its lock
 * as child 0 and, when filled, a character as child 1 whose name is its numeric id.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotsUnlocker : MonoBehaviour {

    public Button DoneButton;
    public MapScript[] Maps;
    public TutorialScript TutScript;

	/// <summary>
	/// Children are visited in hierarchy order, so with 3 allowed slots only children 0 to 2 are
	/// renamed, whitened and lose their Lock.
	/// </summary>
	void Start () {
        int i = 0;
        foreach (Transform slot in transform)
        {
            if (i < DataSaver.GeneralInfo.ActiveCharSlots)
            {
                slot.name = "Slot";
                slot.GetComponent<Image>().color = Color.white;
                slot.FindChild("Lock").gameObject.SetActive(false);
            }
            i++;
        }
    }

    public void CheckForChilds()
    {
        int filledSlots = 0;
        foreach (Transform slot in transform)
        {
            if (!slot.GetChild(0).gameObject.activeInHierarchy)// if its unlocked
            {
                if (slot.childCount > 1)//if he has a character in it
                {
                    filledSlots++;
                }
                // This runs after every unlocked slot, so whichever unlocked slot comes last sets
                // the button state that remains.
                if (filledSlots == DataSaver.GeneralInfo.ActiveCharSlots)
                {
                    DoneButton.interactable = true;
                    TutScript.AdvanceInTut("1,2");
                }
                else
                {
                    DoneButton.interactable = false;
                }
            }
        }
    }

    public void SetTeam()
    {
        Debug.Log("teamset");
        int i = 0;
        foreach (Transform slot in transform)
        {
            // UsingChars is one flat array split by mode: story writes from index 0, challenge n
            // from 5*(n+1) (challenge 0 uses 5 onward) and survival from 30. TeamSelected uses
            // indices 0, n+1 and 5 for the same modes.
            if (i < DataSaver.GeneralInfo.ActiveCharSlots)
            {
                if (DataSaver.SelectedGameMode == DataSaver.GameModes.StoryMode)
                {
                    DataSaver.GeneralInfo.UsingChars[i] = int.Parse(slot.transform.GetChild(1).name);
                    DataSaver.GeneralInfo.TeamSelected[0] = true;
                    // Integer division picks the map, so actualFightStory 125 selects Maps[2].
                    Maps[(DataSaver.GeneralInfo.actualFightStory / 60)].started = false;
                    Maps[(DataSaver.GeneralInfo.actualFightStory / 60)].Starter();
                }
                else if (DataSaver.SelectedGameMode == DataSaver.GameModes.ChallengeMode)
                {
                    DataSaver.GeneralInfo.UsingChars[(5 * (DataSaver.ChallangeNumber + 1)) + i] = int.Parse(slot.transform.GetChild(1).name);
                    DataSaver.GeneralInfo.TeamSelected[DataSaver.ChallangeNumber + 1] = true;
                }
                else if (DataSaver.SelectedGameMode == DataSaver.GameModes.SurvivalMode)
                {
                    DataSaver.GeneralInfo.UsingChars[30 + i] = int.Parse(slot.transform.GetChild(1).name);
                    DataSaver.GeneralInfo.TeamSelected[5] = true;
                }
                i++;
            }
        }
        transform.parent.GetChild(1).GetComponentInChildren<OwnedCharsSpawner>().Reset();
        DataSaver.SaveData();
    }
	
}
