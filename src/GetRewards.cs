using UnityEngine;

/// <summary>
/// Sits on the parent of the reward images so that each RewardsMoving can reach the menu functions.
/// </summary>
public class GetRewards : MonoBehaviour {

	public DefaultMenuFunctions DefFunctions;
}
