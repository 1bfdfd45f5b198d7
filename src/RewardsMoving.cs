/*
 * Gives a reward once and flies its icon to Target, fading as it goes. StartCollect waits, then
 * sets reached0 so Update moves and fades the icon. After 0.3 s more, the amount is credited once.
 * When the icon has faded and the reward has been given, Reset restores its start state and hides
 * it for reuse.
 */
using UnityEngine;
using System.Collections;

public class RewardsMoving : MonoBehaviour {

	public Transform Target;
	public float speed;
	public float startWaitTime;
	public float PointsToGive;
	public bool reached0;
	bool gaveRew;
	bool destroyed;
	[System.Serializable]
	public enum ItemTypes{
		Exp,
		Diamonds,
		Coins,
		Normal
	}
	Vector3 startPosition;
	public int amount;
	public ItemTypes typeOfItem;

	public void StartCollect () {
		if (gameObject.activeInHierarchy) {
			StartCoroutine (StartCollection ());
		}
		// This is the position Reset puts the icon back to when it is reused.
		startPosition = transform.localPosition;
	}

	IEnumerator StartCollection(){
		// Random.Range with integers leaves out the upper bound, so each collection adds 1 or 2.
		// The increase is never undone, so speed grows each time the icon is reused.
		speed += Random.Range(1,3);
		yield return new WaitForSeconds (startWaitTime);
		reached0 = true;
		yield return new WaitForSeconds (0.3f);
		if (!gaveRew) {
			switch (typeOfItem) {
			case ItemTypes.Exp:
				DataSaver.GeneralInfo.PlayerExp += amount;
				break;
			case ItemTypes.Coins:
				DataSaver.GeneralInfo.Coins += amount;
				break;
			case ItemTypes.Diamonds:
				DataSaver.GeneralInfo.Diamonds += amount;
				break;
			case ItemTypes.Normal:
				// For Normal items, amount is an index into Inventory, not a count.
				DataSaver.Inventory[amount]++;
				break;
			default:
				break;
			}
			transform.parent.GetComponent<GetRewards> ().DefFunctions.UpdateStartData ();
			gaveRew = true;
		}
	}

	void Update () {
		if (reached0) {
			transform.position = Vector3.MoveTowards (transform.position, Target.position, (speed + 30) * Time.deltaTime);
			// The fade is 0.05 per frame, so going from 1 to 0.1 takes about 18 frames, whatever
			// the frame rate.
			GetComponent<CanvasGroup> ().alpha -= 0.05f;
		}
		// The destroyed flag stops Reset from being started twice before it runs. Reset waits
		// for the reward to be credited, which a high frame rate fades out ahead of.
		if (GetComponent<CanvasGroup> ().alpha <= 0.1f && reached0 && !destroyed && gaveRew) {
			reached0 = false;
			StartCoroutine (Reset());
			destroyed = true;
		}
	}

	/// <summary>
	/// WaitForEndOfFrame lets the frame finish before the object is reset and turned off.
	/// </summary>
	IEnumerator Reset(){
		yield return new WaitForEndOfFrame ();
		transform.localPosition = startPosition;
		GetComponent<CanvasGroup> ().alpha = 1;
		destroyed = false;
		reached0 = false;
		gaveRew = false;
		gameObject.SetActive (false);
	}
}
