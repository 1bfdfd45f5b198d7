/*
 * Shows and advances one character's energy timer stored in DataSaver.CharsData. Every 30 minutes
 * that character's _currEnergy drops by one until it reaches 0, and the bar fills as it drops.
 * StartStamp picks the character, catches up on elapsed time and enables Update, which then counts
 * down and applies each later drop.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TopBar : MonoBehaviour {

	public int actualCharInt;
	public bool CharSelected;
	public Text tiempoHastaEnergia;
	public Image BarFiller;
	private TimeSpan recargaTime = new TimeSpan(0, 30, 0);
	private TimeSpan zero = new TimeSpan(0, 0, 0);

	bool yaEmpieza;

	void Start(){ 
		BarFiller.fillAmount = 0.0f;
		tiempoHastaEnergia.text = "00:00";
	}

	public void StartStamp(int actualInt){

		actualCharInt = actualInt;

		// With fill (14 - energy) / 14, energy 14 shows an empty bar, 7 half and 0 a full one.
		BarFiller.fillAmount = ( 14f - DataSaver.CharsData._currEnergy [actualCharInt]) / 14f;

		TimeSpan ts = System.DateTime.Now - DataSaver.CharsData.OldDate [actualCharInt];

		Debug.Log ("StampStarted");

		// Applies each whole 30 minutes since OldDate: with energy 5 and OldDate 75 minutes ago,
		// energy goes to 4 then 3 and OldDate moves to 15 minutes ago. At energy 0 OldDate is
		// reset to now, which ends the loop.
		while (ts >= recargaTime) {
			if (DataSaver.CharsData._currEnergy [actualCharInt] <= 0) {

				DataSaver.CharsData.OldDate [actualCharInt] = System.DateTime.Now;

				ts = System.DateTime.Now - DataSaver.CharsData.OldDate [actualCharInt];

				Debug.Log ("StampStarted");

			} else {

				DataSaver.CharsData._currEnergy [actualCharInt]--;
				DataSaver.CharsData.OldDate [actualCharInt] += recargaTime;

				ts = System.DateTime.Now - DataSaver.CharsData.OldDate [actualCharInt];

			}
			
		}

		DataSaver.SaveData ();
		yaEmpieza = true;
	}

	void Update(){ 

		if (yaEmpieza) {
			// Holding B adds one energy every frame and reruns StartStamp.
			if( Input.GetKey(KeyCode.B)){
				DataSaver.CharsData._currEnergy[actualCharInt]++;
				StartStamp(actualCharInt);
			}

			if (DataSaver.CharsData._currEnergy [actualCharInt] > 0) {

				TimeSpan ts = System.DateTime.Now - DataSaver.CharsData.OldDate [actualCharInt];

				TimeSpan result = recargaTime - ts;

				if (CharSelected) {
					tiempoHastaEnergia.text = result.Minutes.ToString ("00") + ":" + result.Seconds.ToString ("00");

				}

				if (CharSelected) {
					BarFiller.fillAmount = ( 14f - DataSaver.CharsData._currEnergy [actualCharInt]) / 14f;
				}


				if (result <= zero) {
					DataSaver.CharsData._currEnergy [actualCharInt]--;
					// OldDate is set to now rather than advanced by 30 minutes, so the next drop
					// comes a full period after this frame.
					DataSaver.CharsData.OldDate [actualCharInt] = System.DateTime.Now;
					if (CharSelected) {
						BarFiller.fillAmount = ( 14f - DataSaver.CharsData._currEnergy [actualCharInt]) / 14f;
					}
					DataSaver.SaveData ();

				}
			} else { // Si la energia es 0..
				tiempoHastaEnergia.text = "00:00";
			}
		}
	}
}
