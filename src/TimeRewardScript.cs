/*
 * Runs a three-hour coin reward cycle stored in DataSaver.GeneralInfo. While RewardStarted is
 * false, Update counts down from RewardTimer and sets RewardStarted once three hours have passed.
 * CollectReward then pays the level-based amount worked out in Start and restarts the countdown,
 * and StartStamp catches up on time that passed while the game was closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeRewardScript : MonoBehaviour {

	public DefaultMenuFunctions DefFunctions;

	public int RewardCoinsToCollect;

	public int actualCharInt;
	public bool CharSelected;
	public Text tiempoHastaEnergia;
	public Image BarFiller;
	public Text RewText;


	private TimeSpan recargaTime = new TimeSpan(3, 0, 0);
	private TimeSpan zero = new TimeSpan(0, 0, 0);
	
	
	void Start(){

		// Levels 0 to 9 use fixed amounts; from level 10 the reward grows by 10 per level, so
		// level 12 pays 2000 + 120 = 2120. A negative level keeps the existing value.
		if (DataSaver.GeneralInfo.PlayerLevel == 0) {
			RewardCoinsToCollect = 200;
		}
		if (DataSaver.GeneralInfo.PlayerLevel == 1) {
			RewardCoinsToCollect = 400;
		}
		if (DataSaver.GeneralInfo.PlayerLevel == 2) {
			RewardCoinsToCollect = 800;
		}
		if (DataSaver.GeneralInfo.PlayerLevel == 3) {
			RewardCoinsToCollect = 1200;
		}
		if (DataSaver.GeneralInfo.PlayerLevel == 4) {
			RewardCoinsToCollect = 1350;
		}
		if (DataSaver.GeneralInfo.PlayerLevel == 5) {
			RewardCoinsToCollect = 1500;
		}
		if (DataSaver.GeneralInfo.PlayerLevel == 6) {
			RewardCoinsToCollect = 1600;
		}
		if (DataSaver.GeneralInfo.PlayerLevel == 7) {
			RewardCoinsToCollect = 1700;
		}
		if (DataSaver.GeneralInfo.PlayerLevel == 8) {
			RewardCoinsToCollect = 1800;
		}
		if (DataSaver.GeneralInfo.PlayerLevel == 9) {
			RewardCoinsToCollect = 1900;
		}
		if (DataSaver.GeneralInfo.PlayerLevel >= 10) {
			RewardCoinsToCollect = 2000 + (10*DataSaver.GeneralInfo.PlayerLevel);
		}

		RewText.text = "+" + RewardCoinsToCollect;
	}
	
	public void CollectReward(){
		
		if (DataSaver.GeneralInfo.RewardStarted) {
			// Restarting the timer here makes the next reward due three hours after collection.
			DataSaver.GeneralInfo.RewardTimer = System.DateTime.Now;
			DataSaver.GeneralInfo.RewardStarted = false;
			DataSaver.GeneralInfo.Coins += RewardCoinsToCollect;
			
			DefFunctions.UpdateStartData();
			
			DataSaver.SaveData ();
		}
		
	}
	
	public void StartStamp(){
		
		TimeSpan ts = System.DateTime.Now - DataSaver.GeneralInfo.RewardTimer;
		
		while (ts >= recargaTime) {
			// A countdown that ran out while the game was closed makes the reward ready, as
			// Update does when a countdown ends.
			if( !DataSaver.GeneralInfo.RewardStarted ){
				
				DataSaver.GeneralInfo.RewardStarted = true;
				DataSaver.GeneralInfo.RewardTimer = System.DateTime.Now;
				ts = System.DateTime.Now - DataSaver.GeneralInfo.RewardTimer;
				
				DataSaver.SaveData (); 
			}else {
				
				// An uncollected reward at least three hours old is cleared and the timer moved
				// forward three hours: a timer 4h old leaves 2h to wait, while one 7h old loops
				// again and becomes ready.
				DataSaver.GeneralInfo.RewardStarted = false;
				DataSaver.GeneralInfo.RewardTimer += recargaTime;
				
				ts = System.DateTime.Now - DataSaver.GeneralInfo.RewardTimer;
				
				DataSaver.SaveData ();  
			}
			
		}
	}
	
	void Update(){ 
		
		if (!DataSaver.GeneralInfo.RewardStarted) {
			
			TimeSpan ts = System.DateTime.Now - DataSaver.GeneralInfo.RewardTimer;
			
			TimeSpan result = recargaTime - ts;
			
			
			// Shows the remaining time as HH:MM:SS, such as 02:15:07.
			tiempoHastaEnergia.text = result.Hours.ToString ("00") + ":" + result.Minutes.ToString ("00") + ":" + result.Seconds.ToString ("00");
			
			// When time runs out, the reward becomes collectable and later frames show COLLECT.
			if (result <= zero) {
				DataSaver.GeneralInfo.RewardStarted = true;
				DataSaver.GeneralInfo.RewardTimer = System.DateTime.Now;
				
				DataSaver.SaveData ();
				
			}
			
		} else {
			tiempoHastaEnergia.text = "COLLECT";
		}
	}
}
