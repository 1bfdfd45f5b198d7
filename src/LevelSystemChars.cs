/*
 * Rebuilds each character's level, prestige and star tier from a stored experience total, derives
 * attack and HP from that tier, and shows one character's progress on UI widgets. Start rebuilds
 * every character from the saved totals and computes their stats. AddExp adds experience to one
 * character, replays the same rebuild for it, updates its bar, stars and stat labels, saves the
 * new total, and then recomputes stats for all characters. Both methods share the CharsData arrays
 * and the nextcost field. AddExp recomputes every character's stats from their current tiers, so
 * it relies on Start or earlier calls having filled those tiers.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSystemChars : MonoBehaviour {

    public CharactersMainData CharsData;
    /// <summary>
    /// Cost of the step most recently reached. It is a field, not a local, so its value carries
    /// over between characters and between Start and AddExp. At the cap no branch sets it, so it
    /// keeps the last value assigned.
    /// </summary>
    int nextcost ;
    public Text Name, Atk, Hp;
    public Image Prestige, Level;
    public Text ExpText;
    public Image ExpBar;

    public Image Star1, Star2, Star3;
    public Sprite[] Stars;

    public GameObject SelectedChar;
    public Sprite[] Marcos;

    void Start()
    {
        // Copies the saved totals into baseExp. The loop is bounded by baseExp.Length, so the
        // saved array must be at least that long.
        for (int i = 0; i < CharsData.baseExp.Length; i++)
        {

            CharsData.baseExp[i] = DataSaver.CharsData._currEXP[i];

        }

        for (int i = 0; i < CharsData.baseExp.Length; i++)
        {
			
            // Tiers restart at 1/1/1 on every rebuild, so they are always replayed from the full
            // total rather than advanced step by step.
            CharsData.basePrestige[i] = 1;
            CharsData.baseStars[i] = 1;
            CharsData.baseLevel[i] = 1;
            CharsData.actualExp[i] = CharsData.baseExp[i];


            // Each pass climbs one step and subtracts that step's cost. The loop stops once the
            // remainder goes negative. With a total of 0: level becomes 2, the cost is 2*500=1000,
            // and the remainder is -1000. With 1000: the first pass leaves 0, which is still >= 0,
            // so a second pass reaches level 3 and leaves -1500.
            while (CharsData.actualExp[i] >= 0)
            {
                // At 4 stars, 4 prestige and level 12 nothing advances. The loop still ends,
                // because it keeps subtracting the last positive cost.
                if (CharsData.baseStars[i] == 4 && CharsData.basePrestige[i] == 4 && CharsData.baseLevel[i] == 12)
                {
                    CharsData.baseStars[i] = 4;
                    CharsData.basePrestige[i] = 4;
                    CharsData.baseLevel[i] = 12;
                }
                else
                {
                    CharsData.baseLevel[i] += 1;
                }				
                // Level 13 wraps to level 1 of the next prestige. Because of this, levels run
                // 2..12 inside the first prestige and 1..12 after a wrap.
                if (CharsData.baseLevel[i] > 12)
                {
                    CharsData.basePrestige[i] += 1;
                    CharsData.baseLevel[i] = 1;
                }
                // A fourth prestige turns into one more star. Prestige therefore cycles 1..3 and
                // only reads 4 at the cap.
                if (CharsData.basePrestige[i] > 3)
                {	
                    CharsData.baseStars[i] += 1;
                    CharsData.basePrestige[i] = 1;
                }
				
				// Stars are reset to 1 before the loop and only grow, so the 100-per-level tier is
				// never chosen here.
				if (CharsData.baseStars[i] == 0)
				{
					
					nextcost = CharsData.baseLevel[i] * 100;
				}
                if (CharsData.baseStars[i] == 1)
                {
					
                    nextcost = CharsData.baseLevel[i] * 500;
                }
                if (CharsData.baseStars[i] == 2)
                {
                    nextcost = CharsData.baseLevel[i] * 1500;
                }
                if (CharsData.baseStars[i] == 3)
                {
                    nextcost = CharsData.baseLevel[i] * 3000;
                }
                // Reaching a fourth star snaps the character to the cap. This pass sets no cost,
                // so the subtraction below uses the previous cost.
                if (CharsData.baseStars[i] >= 4)
                {
                    CharsData.baseStars[i] = 4;
                    CharsData.basePrestige[i] = 4;
                    CharsData.baseLevel[i] = 12;
                }
                // The negative remainder left after the loop is minus the experience still needed
                // for the step just reached. AddExp adds the step cost back to this value to show
                // progress.
                CharsData.actualExp[i] = CharsData.actualExp[i] - nextcost;
            }

           
        }


        // Uses the tiers from the rebuild above. The loop is bounded by actualAtk.Length but
        // indexes the other arrays, so they must be at least that long. A star count outside 1..4
        // leaves mult at 0, so the stat equals its base.
        for (int i = 0; i < CharsData.actualAtk.Length; i++)
        {
            float mult = 0;
            float division = 0;
            if (CharsData.baseStars[i] == 1)
            {
                mult = 0.1f;
                division = 12f;
            }
            if (CharsData.baseStars[i] == 2)
            {
                mult = 0.2f;
                division = 13f;
            }
            if (CharsData.baseStars[i] == 3)
            {
                mult = 0.4f;
                division = 14f;
            }
            if (CharsData.baseStars[i] == 4)
            {
                mult = 0.8f;
                division = 15f;

            }


            // For example, base 10 at 1 star, prestige 1, level 2: 10 + 1*10*0.1*12 + 10*0.1*12*1
            // + 10*0.1*2 = 10+12+12+2 = 36. At the cap (mult 0.8, division 15): 10+480+480+96 =
            // 1066.
            CharsData.actualAtk[i] = Mathf.RoundToInt(CharsData.baseAtk[i] + ((CharsData.baseStars[i] * CharsData.baseAtk[i] * mult) * division) + (CharsData.baseAtk[i] * mult * division) * CharsData.basePrestige[i] + (CharsData.baseAtk[i] * mult) * CharsData.baseLevel[i]);
        }
        for (int i = 0; i < CharsData.actualHP.Length; i++)
        {
            float mult = 0;
            float division = 0;
            if (CharsData.baseStars[i] == 1)
            {
                mult = 0.1f;
                division = 12f;
            }
            if (CharsData.baseStars[i] == 2)
            {
                mult = 0.2f;
                division = 13f;
            }
            if (CharsData.baseStars[i] == 3)
            {
                mult = 0.4f;
                division = 14f;
            }
            if (CharsData.baseStars[i] == 4)
            {
                mult = 0.8f;
                division = 15f;

            }
            // Uses the same formula and tier table as attack, applied to baseHp.
            CharsData.actualHP[i] = Mathf.RoundToInt(CharsData.baseHp[i] + ((CharsData.baseStars[i] * CharsData.baseHp[i] * mult) * division) + (CharsData.baseHp[i] * mult * division) * CharsData.basePrestige[i] + (CharsData.baseHp[i] * mult) * CharsData.baseLevel[i]);
        }


    }

    /// <summary>
    /// Adds Exp to character CharToAdd, rebuilds its tiers, refreshes its UI, saves the new total,
    /// and recomputes stats for every character.
    /// </summary>
    public void AddExp(int Exp,int CharToAdd)
    {
        // Restarts from the saved total, so repeated calls accumulate on what was saved rather
        // than on an older in-memory value.
        CharsData.baseExp[CharToAdd] = DataSaver.CharsData._currEXP[CharToAdd];
		// Reports the gain to Google Analytics as an event, labelled with the character's name and
		// carrying the Exp amount as its value.
		SA.Analytics.Google.Manager.Client.SendEventHit("FightersExp", "AddExp", CharsData.Names[CharToAdd], Exp, false);
        CharsData.baseExp[CharToAdd] += Exp;

        CharsData.basePrestige[CharToAdd] = 1;
        CharsData.baseStars[CharToAdd] = 1;
        CharsData.baseLevel[CharToAdd] = 1;
        CharsData.actualExp[CharToAdd] = CharsData.baseExp[CharToAdd];
        int startExp = CharsData.actualExp[CharToAdd]; 



       	// Same climb as in Start. It leaves the tiers and the negative remainder that the display
       	// below reads.
       	while (CharsData.actualExp[CharToAdd] >= 0)
		{

			if (startExp == 882838)
			{
				Debug.Log("");
			}
			if (CharsData.baseStars[CharToAdd] == 4 && CharsData.basePrestige[CharToAdd] == 4 && CharsData.baseLevel[CharToAdd] == 12)
			{
				CharsData.baseStars[CharToAdd] = 4;
				CharsData.basePrestige[CharToAdd] = 4;
				CharsData.baseLevel[CharToAdd] = 12;
			}
			else
			{
				CharsData.baseLevel[CharToAdd] += 1;
			}
			if (CharsData.baseLevel[CharToAdd] > 12)
			{
				CharsData.basePrestige[CharToAdd] += 1;
				CharsData.baseLevel[CharToAdd] = 1;
			}
			if (CharsData.basePrestige[CharToAdd] > 3)
			{
				CharsData.baseStars[CharToAdd] += 1;
				CharsData.basePrestige[CharToAdd] = 1;
			}

			if (CharsData.baseStars[CharToAdd] == 0)
			{
				
				nextcost = CharsData.baseLevel[CharToAdd] * 100;
			}
			if (CharsData.baseStars[CharToAdd] == 1)
			{
				
                nextcost = CharsData.baseLevel[CharToAdd] * 500;
            }
            if (CharsData.baseStars[CharToAdd] == 2)
            {
                nextcost = CharsData.baseLevel[CharToAdd] * 1500;
            }
            if (CharsData.baseStars[CharToAdd] == 3)
            {
                nextcost = CharsData.baseLevel[CharToAdd] * 3000;
            }
            if (CharsData.baseStars[CharToAdd] >= 4)
            {
                CharsData.baseStars[CharToAdd] = 4;
                CharsData.basePrestige[CharToAdd] = 4;
                CharsData.baseLevel[CharToAdd] = 12;
            }


			CharsData.actualExp[CharToAdd] = CharsData.actualExp[CharToAdd] - nextcost;
		}


        // At the cap every bar is full, the text reads "Max", and all three stars use Stars[4].
        if (CharsData.baseStars[CharToAdd] == 4 && CharsData.basePrestige[CharToAdd] == 4 && CharsData.baseLevel[CharToAdd] == 12)
        {
            CharsData.baseStars[CharToAdd] = 4;
            CharsData.basePrestige[CharToAdd] = 4;
            CharsData.baseLevel[CharToAdd] = 12;
            ExpText.text = "Max";
            ExpBar.fillAmount = 1f;
            Star1.sprite = Stars[4];
			Star2.sprite = Stars[4];
			Star3.sprite = Stars[4];

            Prestige.fillAmount = 1f;
            Level.fillAmount = 1f;

		}
        else
        {
			// Prestige 1..3 maps to 0..2/3. Level 2..12 maps to 0..1, so level 2, the first level
			// after a fresh start, shows an empty bar.
			Prestige.fillAmount = (CharsData.basePrestige[CharToAdd] - 1f) / 3f;
			Level.fillAmount = (CharsData.baseLevel[CharToAdd] - 2f) / 10f;


            if (CharsData.baseStars[CharToAdd] == 0)
            {
                ExpText.text = string.Empty + ((CharsData.baseLevel[CharToAdd] * 100) + CharsData.actualExp[CharToAdd]) + "/" + CharsData.baseLevel[CharToAdd] * 100;

                ExpBar.fillAmount = ((CharsData.baseLevel[CharToAdd] * 100) + CharsData.actualExp[CharToAdd]) / (CharsData.baseLevel[CharToAdd]*100f);

                Star1.sprite = Stars[0];
                Star2.sprite = Stars[0];
                Star3.sprite = Stars[0];

            }
            else if (CharsData.baseStars[CharToAdd] == 1)
            {
				// Progress is the step cost plus the negative remainder. For a total of 999: level
				// 2, cost 1000, remainder -1, so the text reads "999/1000" and the fill is 0.999.
				ExpText.text = string.Empty + ((CharsData.baseLevel[CharToAdd] * 500) + CharsData.actualExp[CharToAdd]) + "/" + CharsData.baseLevel[CharToAdd] * 500;
				ExpBar.fillAmount = ((CharsData.baseLevel[CharToAdd] * 500) + CharsData.actualExp[CharToAdd]) / (CharsData.baseLevel[CharToAdd] *500f);
				// The sprite set depends on the tier. One star lights only Star1; two stars light
				// Star1 and Star2 with Stars[2]; three stars light all three with Stars[3].
				Star1.sprite = Stars[1];
                Star2.sprite = Stars[0];
                Star3.sprite = Stars[0];

            }
            else if (CharsData.baseStars[CharToAdd] == 2)
            {
				ExpText.text = string.Empty + ((CharsData.baseLevel[CharToAdd] * 1500) + CharsData.actualExp[CharToAdd]) + "/" + CharsData.baseLevel[CharToAdd] * 1500;
				ExpBar.fillAmount = ((CharsData.baseLevel[CharToAdd] * 1500) + CharsData.actualExp[CharToAdd]) / (CharsData.baseLevel[CharToAdd] * 1500f);
				Star1.sprite = Stars[2];
                Star2.sprite = Stars[2];
                Star3.sprite = Stars[0];

            }
            else if (CharsData.baseStars[CharToAdd] == 3)
            {
				ExpText.text = string.Empty + ((CharsData.baseLevel[CharToAdd] * 3000) + CharsData.actualExp[CharToAdd]) + "/" + CharsData.baseLevel[CharToAdd] * 3000;
				ExpBar.fillAmount = ((CharsData.baseLevel[CharToAdd] * 3000) + CharsData.actualExp[CharToAdd]) / (CharsData.baseLevel[CharToAdd] * 3000f);
				Star1.sprite = Stars[3];
				Star2.sprite = Stars[3];
				Star3.sprite = Stars[3];
            }
        }
        // Writes only the updated total back to the save. Tiers and stats are always derived from
        // it again on load.
        DataSaver.CharsData._currEXP[CharToAdd] = CharsData.baseExp[CharToAdd];
        DataSaver.SaveData();
        // Recomputes stats for every character, not just CharToAdd, using the tiers each one holds
        // now.
        for (int i = 0; i < CharsData.actualAtk.Length; i++)
        {
            float mult = 0;
            float division = 0;
            if (CharsData.baseStars[i] == 1)
            {
                mult = 0.1f;
                division = 12f;
            }
            if (CharsData.baseStars[i] == 2)
            {
                mult = 0.2f;
                division = 13f;
            }
            if (CharsData.baseStars[i] == 3)
            {
                mult = 0.4f;
                division = 14f;
            }
            if (CharsData.baseStars[i] == 4)
            {
                mult = 0.8f;
                division = 15f;

            }

            CharsData.actualAtk[i] = Mathf.RoundToInt(CharsData.baseAtk[i] + ((CharsData.baseStars[i] * CharsData.baseAtk[i] * mult) * division) + (CharsData.baseAtk[i] * mult * division) * CharsData.basePrestige[i] + (CharsData.baseAtk[i] * mult) * CharsData.baseLevel[i]);

        }
		for (int i = 0; i < CharsData.actualHP.Length; i++)
		{
			float mult = 0;
			float division = 0;
			if (CharsData.baseStars[i] == 1)
			{
				mult = 0.1f;
				division = 12f;
			}
			if (CharsData.baseStars[i] == 2)
			{
				mult = 0.2f;
				division = 13f;
			}
			if (CharsData.baseStars[i] == 3)
			{
				mult = 0.4f;
				division = 14f;
			}
			if (CharsData.baseStars[i] == 4)
			{
				mult = 0.8f;
				division = 15f;

			}
			// Same terms as the HP formula in Start, grouped without the inner parentheses, so the
			// result is the same.
			CharsData.actualHP[i] = Mathf.RoundToInt(CharsData.baseHp[i]  + (CharsData.baseStars[i] * CharsData.baseHp[i] * mult * division ) + (CharsData.baseHp[i] * mult * division) * CharsData.basePrestige[i] + (CharsData.baseHp[i] * mult) * CharsData.baseLevel[i]);

		}


		// Values from 1000 to 9999 show one decimal, so 1066 becomes "1.1k". ToString("F1")
		// follows the current culture, so the decimal mark may be a comma.
		if (CharsData.actualHP[CharToAdd] >= 1000 && CharsData.actualHP[CharToAdd] < 10000 )
		{
            Hp.text = string.Empty + (CharsData.actualHP[CharToAdd] / 1000f).ToString("F1") + "k";
		}
		else if (CharsData.actualHP[CharToAdd] >= 10000)
		{
            // Integer division truncates, so 12345 becomes "12k".
            Hp.text = string.Empty + (CharsData.actualHP[CharToAdd] / 1000) + "k";
		}
		// Uses a separate if rather than else-if. This gives the same result because the three
		// ranges do not overlap.
		if (CharsData.actualHP[CharToAdd] < 1000)
		{
            Hp.text = string.Empty + CharsData.actualHP[CharToAdd];
		}
		// Attack is formatted with the same thresholds as HP.
		if (CharsData.actualAtk[CharToAdd] >= 1000 && CharsData.actualAtk[CharToAdd] < 10000 )
		{
            Atk.text = string.Empty + (CharsData.actualAtk[CharToAdd] / 1000f).ToString("F1") + "k";
		}
		else if (CharsData.actualAtk[CharToAdd] >= 10000)
		{
            Atk.text = string.Empty + (CharsData.actualAtk[CharToAdd] / 1000) + "k";
        }
		if (CharsData.actualAtk[CharToAdd] < 1000)
		{
            Atk.text = string.Empty + CharsData.actualAtk[CharToAdd];
        }


    }  
	

}
