using UnityEngine;

/// <summary>
/// One story map. It is set up once, until started is cleared again.
/// </summary>
public class MapScript : MonoBehaviour {

	public bool started;

	public void Starter(){
		if (!started) {
			started = true;
			gameObject.SetActive (true);
		}
	}
}
