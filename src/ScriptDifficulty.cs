/*
 * Rates a fight by how far EnemyHp exceeds MyHp, in percent. UpdateDifficulty then shows the
 * matching icon, label and color on DifIcon, DifText and Line.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScriptDifficulty : MonoBehaviour 
{

	public Image DifIcon;
	public Text DifText;
	
	public Image Line;

	public Sprite[] DifSprites;

	public int MyHp;
	public int EnemyHp;

	public void UpdateDifficulty()
	{
		// Uses integer math before the float conversion. EnemyHp 150 and MyHp 100 give 50
		// (NORMAL), while 151 and 100 give 51 (HARD). MyHp must be nonzero, or the division
		// throws.
		float Dif =(EnemyHp * 100) / MyHp - 100;
		if(Dif <= -50)
		{
			DifIcon.sprite = DifSprites[0];
			DifText.text = "EASY";
			DifText.color = Color.cyan;
			Line.color = Color.cyan;
		}
		else if(Dif > -50 && Dif <= 50)
		{
			DifIcon.sprite = DifSprites[1];
			DifText.text = "NORMAL";
			DifText.color = Color.yellow;
			Line.color = Color.yellow;
		}
		else if(Dif > 50 && Dif <= 150)
		{
			DifIcon.sprite = DifSprites[2];
			DifText.text = "HARD";
			DifText.color = Color.red;
			Line.color = Color.red;
		}
		else if(Dif > 150)
		{
			DifIcon.sprite = DifSprites[3];
			DifText.text = "IMPOSSIBLE";
			DifText.color = Color.magenta;
			Line.color = Color.magenta;
		}
	}


}
