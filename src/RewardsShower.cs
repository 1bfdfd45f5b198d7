/*
 * Shows reward items in Slots, taking each sprite and text from ItemsData by the type ids in
 * types.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardsShower : MonoBehaviour {

	public DefaultMenuFunctions ItemsData;
	public Image[] Slots;
	public int[] types;
	public TipScript Tip;

	public void ShowRewards(){
		for (int i = 0; i < Slots.Length; i++) {
			Slots [i].gameObject.SetActive (true);
			Slots [i].sprite = ItemsData.ShopItemSprites [types[i]];
			Slots [i].transform.GetChild(0).GetComponent<Text> ().text = ItemsData.itemText [types[i]];
		}
	}

	/// <summary>
	/// ItemNumber is a slot position, and types maps it to the item's description.
	/// </summary>
	public void SendTip(int ItemNumber){
		Tip.SetTip("" + ItemsData.itemDescriptions [types[ItemNumber]]);
	}
}
