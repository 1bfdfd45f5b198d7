using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the survival line-up saved in DataSaver.SurvivalData on its children: each child's image
/// is the fighter's icon, and its child 0 the star frame.
/// </summary>
public class EnemyDataSurvival : MonoBehaviour {

	public CharactersMainData AllChars;
	public Sprite[] Marcos;

	/// <summary>
	/// Stars[0] of 0 means no line-up was rolled yet: one is rolled (1 to 4 stars each) and saved
	/// first.
	/// </summary>
	public void SetEnemies(){
		if (DataSaver.SurvivalData.Stars [0] == 0) {
			for (int i = 0; i < DataSaver.SurvivalData.CharInt.Length; i++) {
				DataSaver.SurvivalData.CharInt [i] = Random.Range (0, AllChars.SmallIcon.Length);
				DataSaver.SurvivalData.Stars [i] = Random.Range (1, 5);
			}
			DataSaver.SaveData ();
		}
		for (int i = 0; i < DataSaver.SurvivalData.CharInt.Length; i++) {
			Transform enemy = transform.GetChild (i);
			enemy.GetComponent<Image> ().sprite = AllChars.SmallIcon [DataSaver.SurvivalData.CharInt [i]];
			enemy.GetChild (0).GetComponent<Image> ().sprite = Marcos [DataSaver.SurvivalData.Stars [i]];
		}
	}
}
