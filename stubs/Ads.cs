// Stand-in for the ad manager (UM_AdManager): shows nothing.
using UnityEngine;

public static class UM_AdManager
{
	public static void Init() { Debug.Log("Ads: none shown"); }
}
