/*
 * When activated, copies the sprites and numeric id of each roulette item entering its trigger,
 * and scales the shown sprite by whether the ticket in the drop zone marks that id as a champion.
 * Any collision plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDetectRoulette : MonoBehaviour {

	public Image ActualOjbect, BgImg, CharImg;
	public Sprite ActualSprite;
	public bool activated;
	public int itemId;
	public TicketSlotScript Dropzone;
	private SfxManager SfxSource;

	void Start(){
		SfxSource = Camera.main.GetComponent<SfxManager> ();
	}
	
	void OnTriggerEnter2D(Collider2D item){
		if (activated) {
			if (item.CompareTag ("RouletteItem")) {
				ActualSprite = item.GetComponent<Image> ().sprite;
				// The item's object name must parse as an integer, because it indexes isChampion
				// below.
				itemId = int.Parse (item.name);
				BgImg.sprite = item.transform.GetChild(1).GetComponent<Image>().sprite;
				CharImg.sprite = item.transform.GetChild(0).GetComponent<Image>().sprite;
				ActualOjbect.sprite = ActualSprite;

				//This prevent to be bigger before you drop the ticket in the zone
				if(Dropzone.transform.childCount > 0){
					if(!Dropzone.GetComponentInChildren<TicketDragScript>().isChampion[itemId]){
						ActualOjbect.transform.localScale = new Vector3(1,1,1);
					}else{
						ActualOjbect.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
					}
				}

			}
		}
	}

	void OnCollisionEnter2D(Collision2D Coll){
		SfxSource.PlayDesiredSound (0, 3f, false);
	}
}
