using UnityEngine;

/// <summary>
/// A reward ticket's 16 prizes. TicketSpawner fills the arrays by prize index; the wheel reads them
/// while the ticket sits in the drop zone.
/// </summary>
public class TicketDragScript : MonoBehaviour {

	public int ticketClass;

	public bool[] isDiamonds = new bool[16];
	public bool[] isCoins = new bool[16];
	public bool[] isObject = new bool[16];
	public bool[] isChampion = new bool[16];
	public int[] heroeStars = new int[16];

	public int[] itemTypes;
}
