using UnityEngine;

/// <summary>
/// The experience items chosen for the fighter shown on the fighters screen.
/// </summary>
public class ExpInventory : MonoBehaviour {

	public int CharSelected;
	public int TotalExpSelected;
}
