using UnityEngine;

/// <summary>
/// Sits on the main camera beside an AudioSource and plays the menu's sound effects at the saved
/// sound volume.
/// </summary>
public class SfxManager : MonoBehaviour {

	public AudioClip[] Sounds;

	/// <summary>
	/// Plays Sounds[sound] at volume times the player's sound setting. With interrupt the clip
	/// replaces whatever the source is playing; without it the clip plays over it.
	/// </summary>
	public void PlayDesiredSound(int sound, float volume, bool interrupt){
		AudioSource source = GetComponent<AudioSource> ();
		if (interrupt) {
			source.clip = Sounds [sound];
			source.volume = volume * DataSaver.GeneralInfo.soundsFX;
			source.Play ();
		} else {
			source.PlayOneShot (Sounds [sound], volume * DataSaver.GeneralInfo.soundsFX);
		}
	}
}
