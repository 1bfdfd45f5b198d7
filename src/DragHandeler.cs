using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A consumable icon of the items panel, or a fighter of the survival team. ConsumibleInstantiators
/// fills the item data and the shared references; SurvivalScript reads isDead.
/// </summary>
public class DragHandeler : MonoBehaviour {

	public bool isItem;
	public bool isHeal;
	public bool isRevival;
	public bool isEnergy;
	public bool isPowerup;
	public int ItemLevel;
	public int amount;

	public CharactersMainData AllChars;
	public Transform CharIntParent;
	public Button PlayButt;
	public Image BarFiller;
	public Transform finalParent;
	public DefaultMenuFunctions DefFunctions;

	public bool isDead;
}
