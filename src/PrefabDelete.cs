/*
 * Destroys this object's first child, if it has any.
 */
using UnityEngine;

public class PrefabDelete : MonoBehaviour {

	public void DeletePrefab(){
		if (transform.childCount > 0) {
			Destroy (GetComponentInChildren<Transform>().GetChild(0).gameObject);
		}
	}

}
