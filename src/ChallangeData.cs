/*
 * Drives one challenge entry in a menu by reading and writing the shared static DataSaver state
 * for the slot given by challangeNumber. Start labels and wires the play button, then calls
 * UpdateChallangeData. That method rolls enemies and rewards the first time a challenge is shown,
 * marks them set and saves them. It then draws the ten fight rows and the boss, and ends with
 * ResetButton, which rewires the button from scratch. A click runs UpdateFightData, which scales
 * the current enemy's health and attack from its stars and level and pushes that enemy into the
 * player-two fight setup and the HUD. SendRewardsData opens the rewards window with the
 * challenge's first four main rewards.
 */
using UnityEngine;
using UnityEngine.UI;

// Your class that stores the data
public class ChallangeData : MonoBehaviour
{
    #region EditorVariables
    //Challanges data
    public int[] Enemies;
	/// <summary>
	/// Star count per fight row. UpdateFightData reads it at the current progress index, and
	/// UpdateChallangeData reads index 10 for the boss frame. It picks the health and attack
	/// multipliers and the frame sprite from Marcos.
	/// </summary>
	[Range(0,3)]
    public int[] Stars;
	[Range(0,3)]
    public int[] Prestige;
    /// <summary>
    /// Per-fight level, multiplied into the second and third terms of the enemy health and attack
    /// formulas. Level 0 leaves only the base value plus the star term.
    /// </summary>
    [Range(0,10)]
    public int[] Levels;
    /// <summary>
    /// Icons, Names, Reward1 to Reward3 and CompletedImg are per-row UI elements for the ten
    /// regular fights, indexed 0 to 9 in UpdateChallangeData. Reward1 to Reward3 show per-fight
    /// reward slots 0, 1 and 2.
    /// </summary>
    public Image[] Icons;
    public Text[] Names;
    public Image[] Reward1;
    public Image[] Reward2;
    public Image[] Reward3;
    public Image[] CompletedImg;
    /// <summary>
    /// Start sets its label and click listeners, and ResetButton rebuilds them from the saved
    /// progress.
    /// </summary>
    public Button PlayButton;

    //Referneces for setting up things
    public GlobalInfo UfeMain;
    /// <summary>
    /// Character tables indexed by the values held in Enemies; icons, names, base stats, fight info
    /// and 3D models all share that character index.
    /// </summary>
    public CharactersMainData AllChars;
    /// <summary>
    /// EnemyAtkTxt, EnemyHpTxt and EnemyNameTxt show the current enemy's scaled attack,
    /// remaining-over-full health and name. UpdateFightData writes all three.
    /// </summary>
    public Text EnemyAtkTxt;
    public Text EnemyHpTxt;
    public Text EnemyNameTxt;
    /// <summary>
    /// Preview slots are filled in reverse order. Index 3 shows the current enemy, 2 the next, 1
    /// the one after, and 0 the third ahead. Slots that would go past fight index 9 are hidden.
    /// </summary>
    public Image[] NextEnemies;
    /// <summary>
    /// Selects this entry's row in every DataSaver challenge array. The TeamSelected flags and the
    /// stored enemy HP list are read one position higher, at challangeNumber + 1.
    /// </summary>
    public int challangeNumber;
    /// <summary>
    /// Reward values rolled in UpdateChallangeData are used directly as indices into this object's
    /// SmallShopItemSprites, so every rolled value must be a valid index there.
    /// </summary>
    public DefaultMenuFunctions ItemsData;
    public AnimatorControl MainAnimatorr;
    public ApplyActiveHeroes SetOldHeroes;
    public HpContainerScript HPContainer;
    /// <summary>
    /// Four star displays in fight order, the reverse of NextEnemies: index 0 is the current enemy
    /// and 1 to 3 are the following ones.
    /// </summary>
    public StarsUpdateScript[] StarsContainer;
    public ScriptDifficulty Difficulty;
    public GameObject RewardsWindow;
    /// <summary>
    /// LastEnemy shows the boss, which is enemy index 10. LastEnemyMarco shows its frame, chosen by
    /// Stars[10], and BossDead is enabled once progress passes 10.
    /// </summary>
    public Image LastEnemy;
    public Image BossDead;
    public Image LastEnemyMarco;
    /// <summary>
    /// Frame sprites indexed directly by a star count, so this array needs more entries than the
    /// largest value found in Stars.
    /// </summary>
    public Sprite[] Marcos; 
    public DialogScript DialogData;
    /// <summary>
    /// Receives the current enemy's character index in UpdateFightData so the player-two model
    /// materials match that enemy.
    /// </summary>
    public MaterialManager P2ChangeTexture;
    #endregion EditorVariables

    #region UnityMethods
    // Use this for initialization
    void Start()
    {
        //Sets teh right amount of buttons
        int progress = DataSaver.ChallangesInfo.ChallangeProgress[challangeNumber];
        // Progress 0 with no team chosen opens team selection, and progress below 10 with a team
        // chosen continues. Progress 10 is the boss and 11 means done. The four checks are
        // separate ifs whose conditions cannot overlap, so at most one label is set. With progress
        // 1 to 9 and no team flag, none applies and the button keeps its label and gets no
        // listeners here.
        if (progress == 0 && DataSaver.GeneralInfo.TeamSelected[challangeNumber + 1] == false)
        {

            // GetComponentInChildren searches the button and its children for the label, so the
            // button must hold a Text somewhere in that hierarchy.
            PlayButton.GetComponentInChildren<Text>().text = "START";
            // Both branches that lead to a fight set an animator bool and also call
            // UpdateFightData, which loads the enemy for the current progress.
            PlayButton.onClick.AddListener(() => { MainAnimatorr.CallAnimationBool("ChoseTeam"); });
            PlayButton.onClick.AddListener(() => { UpdateFightData(); });

        }


        if (progress < 10 && DataSaver.GeneralInfo.TeamSelected[challangeNumber + 1] == true)
        {

            PlayButton.GetComponentInChildren<Text>().text = "CONTINUE";
            PlayButton.onClick.AddListener(() => { MainAnimatorr.CallAnimationBool("Survival"); });
            PlayButton.onClick.AddListener(() => { UpdateFightData(); });

        }

        if (progress == 10)
        {
            PlayButton.GetComponentInChildren<Text>().text = "BOSS FIGHT";
            PlayButton.onClick.AddListener(() => { MainAnimatorr.CallAnimationBool("Survival"); });
            PlayButton.onClick.AddListener(() => { UpdateFightData(); });
        }

        // When progress is 11, UpdateFightData skips everything after its progress check, so a
        // click here only refreshes the hero slots.
        if(progress == 11)
        {
            PlayButton.GetComponentInChildren<Text>().text = "COMPLETED";

            PlayButton.onClick.AddListener(() => { UpdateFightData(); });
        }
     
        // Runs after the wiring above. Because it ends with ResetButton, which clears and re-adds
        // the listeners, the button carries a single set of script-added listeners when Start
        // returns.
        UpdateChallangeData();

	}

    //Resets the button function
    void ResetButton()
    {

        // Clears every listener added from script; listeners set in the Inspector stay. Without
        // this, repeated calls would stack copies, and one click would fire UpdateFightData
        // several times.
        PlayButton.onClick.RemoveAllListeners();

        // Progress is read again here, so the label follows any progress saved since Start. The
        // branch rules below are the same as in Start.
        int progress = DataSaver.ChallangesInfo.ChallangeProgress[challangeNumber];
        if (progress == 0 && DataSaver.GeneralInfo.TeamSelected[challangeNumber + 1] == false)
        {

            PlayButton.GetComponentInChildren<Text>().text = "START";
            PlayButton.onClick.AddListener(() => { MainAnimatorr.CallAnimationBool("ChoseTeam"); });
            PlayButton.onClick.AddListener(() => { UpdateFightData(); });

        }


        if (progress < 10 && DataSaver.GeneralInfo.TeamSelected[challangeNumber + 1] == true)
        {

            PlayButton.GetComponentInChildren<Text>().text = "CONTINUE";
            PlayButton.onClick.AddListener(() => { MainAnimatorr.CallAnimationBool("Survival"); });
            PlayButton.onClick.AddListener(() => { UpdateFightData(); });

        }

        if (progress == 10)
        {
           
            PlayButton.GetComponentInChildren<Text>().text = "BOSS FIGHT";
            PlayButton.onClick.AddListener(() => { MainAnimatorr.CallAnimationBool("Survival"); });
            PlayButton.onClick.AddListener(() => { UpdateFightData(); });
        }

        if (progress == 11)
        {
            PlayButton.GetComponentInChildren<Text>().text = "COMPLETED";

            PlayButton.onClick.AddListener(() => { UpdateFightData(); });
        }
    }
    #endregion UnityMethods

    #region CustomMethods
    //Gets initial datya if first time playing
    public void UpdateChallangeData()
    {
        //Sets the global variable of the challangeNumber
        DataSaver.ChallangeNumber = challangeNumber;

        // Generation runs only while this challenge's data-set flag is false. Afterwards the flag
        // is set and saved, so enemies and rewards rolled once stay fixed. Only challenge numbers
        // 0 to 3 have a branch; any other number rolls nothing but is still marked as set.
        if(DataSaver.ChallangesInfo.ChallengesDataSet[challangeNumber] == false)
        {

            //Set the rewards if its challange 0
            if (challangeNumber == 0)
            {
                // Random.Range with int arguments excludes its upper bound, so Range(3, 4) always
                // yields 3 and Range(13, 15) yields 13 or 14. The loop runs r up to 4, but only
                // main reward slots 0 to 3 are written, and SendRewardsData reads only those four.
                for (int r = 0; r < 5; r++)
                {
                    if(r==0)
                    DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(3, 4);

                    if (r == 1)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(13, 15);

                    if (r == 2)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(18, 26);

                    if (r == 3)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(27, 28);
                }
                    // Eleven enemies are rolled: indices 0 to 9 for the regular fights and 10 for
                    // the boss, each a character index, here 0 to 14. Per-fight rewards are
                    // written only for fights 0 to 9. Reward slot 1 is written only from fight 4
                    // on and slot 2 only from fight 7 on, so unwritten slots keep whatever the
                    // saved array holds, and the rows still read them as sprite indices.
                    for (int i=0; i<11; i++)
                    {
                        DataSaver.ChallangesInfo.ChallengeEnemies[challangeNumber,i] = Random.Range(0,15);

                    //Setting up the per fight rewards

                    //First fight

                        if (i == 0)
                    {

                        // Fights 0 and 1 draw one item index from 0 to 3, and fight 2 draws 4 to
                        // 6. Later fights draw two or three items, and fight 9 takes three items
                        // from separate ranges: 8 to 16, 15 to 17 and 24 to 26.
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 4);

                    }

                    //Second fight

                    if (i == 1)
                        {

                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 4);

                        }

                    //Third fight

                    if (i == 2)
                        {

                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(4, 7);

                        }

                    //Fourth fight

                    if (i == 3)
                        {

                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);

                        }

                    //Fifth fight

                    if (i == 4)
                        {

                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 15);
                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(0, 15);
  
                        }

                    //Sixth fight

                    if (i == 5)
                        {

                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(18, 23);
                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(18, 23);

                        }

                    //Seventh fight

                    if (i == 6)
                        {

                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(12, 15);
                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(12, 15);

                        }


                    //Eigth fight

                    if (i == 7)
                        {

                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);
                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(8, 14);
                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(8, 14);
                        }

                    //Ninth fight

                    if (i == 8)
                        {

                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(12, 15); 
                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(12, 15);
                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(12, 15);
                        }


                    //Tenth fight

                    if (i == 9)
                        {

                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 17);
                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(15, 18);
                            DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(24, 27);


                        }
                }
                }

            //Set the rewards if its challange 1
            if (challangeNumber == 1)
            {
                // Challenge 1 main rewards: slot 0 is 18 to 25, slot 1 is 14 or 15, slot 2 is 14
                // to 16 and slot 3 is 27 or 28, each upper bound excluded as above.
                for (int r = 0; r < 5; r++)
                {
                    if (r == 0)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(18, 26);

                    if (r == 1)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(14, 16);

                    if (r == 2)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(14, 17);

                    if (r == 3)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(27, 29);
                }
                for (int i = 0; i < 11; i++)
                {
                    // Enemies here are character indices 5 to 14. The per-fight reward table below
                    // matches challenge 0's, except that fights 0 and 1 draw 0 to 6 and fights 2
                    // and 3 both draw 8 to 13.
                    DataSaver.ChallangesInfo.ChallengeEnemies[challangeNumber, i] = Random.Range(5, 15);

                    //Setting up the per fight rewards

                    //First fight

                    if (i == 0)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 7);

                    }

                    //Second fight

                    if (i == 1)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 7);

                    }

                    //Third fight

                    if (i == 2)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);

                    }

                    //Fourth fight

                    if (i == 3)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);

                    }

                    //Fifth fight

                    if (i == 4)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(0, 15);

                    }

                    //Sixth fight

                    if (i == 5)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(18, 23);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(18, 23);

                    }

                    //Seventh fight

                    if (i == 6)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(12, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(12, 15);

                    }


                    //Eigth fight

                    if (i == 7)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(8, 14);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(8, 14);
                    }

                    //Ninth fight

                    if (i == 8)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(12, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(12, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(12, 15);
                    }


                    //Tenth fight

                    if (i == 9)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 17);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(15, 18);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(24, 27);


                    }
                }
            }

            //Set the rewards if its challange 2
            if (challangeNumber == 2)
            {
                // Range(6, 7) and Range(25, 26) each yield one fixed value, 6 and 25, so only main
                // reward slots 1 and 3 vary for challenge 2.
                for (int r = 0; r < 5; r++)
                {
                    if (r == 0)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(6, 7);

                    if (r == 1)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(15, 17);

                    if (r == 2)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(25, 26);

                    if (r == 3)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(28, 30);
                }

                for (int i = 0; i < 11; i++)
                {
                    // Enemy indices 10 to 19. The per-fight reward table below is the same as
                    // challenge 1's.
                    DataSaver.ChallangesInfo.ChallengeEnemies[challangeNumber, i] = Random.Range(10, 20);

                    //Setting up the per fight rewards

                    //First fight

                    if (i == 0)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 7);

                    }

                    //Second fight

                    if (i == 1)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 7);

                    }

                    //Third fight

                    if (i == 2)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);

                    }

                    //Fourth fight

                    if (i == 3)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);

                    }

                    //Fifth fight

                    if (i == 4)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(0, 15);

                    }

                    //Sixth fight

                    if (i == 5)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(18, 23);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(18, 23);

                    }

                    //Seventh fight

                    if (i == 6)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(12, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(12, 15);

                    }


                    //Eigth fight

                    if (i == 7)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(8, 14);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(8, 14);
                    }

                    //Ninth fight

                    if (i == 8)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(12, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(12, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(12, 15);
                    }


                    //Tenth fight

                    if (i == 9)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 17);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(15, 18);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(24, 27);


                    }
                }
            }

            //Set the rewards if its challange 3
            if (challangeNumber == 3)
            {
                // Every main reward range here is one wide, so challenge 3's main rewards are
                // always 10, 16, 16 and 30.
                for (int r = 0; r < 5; r++)
                {
                    if (r == 0)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(10, 11);

                    if (r == 1)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(16, 17);

                    if (r == 2)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(16, 17);

                    if (r == 3)
                        DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, r] = Random.Range(30, 31);
                }

                for (int i = 0; i < 11; i++)
                {
                    // Enemy indices 10 to 24, the widest pool of the four challenges. The
                    // per-fight rewards again follow challenge 1's table.
                    DataSaver.ChallangesInfo.ChallengeEnemies[challangeNumber, i] = Random.Range(10, 25);

                    //Setting up the per fight rewards

                    //First fight

                    if (i == 0)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 7);

                    }

                    //Second fight

                    if (i == 1)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 7);

                    }

                    //Third fight

                    if (i == 2)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);

                    }

                    //Fourth fight

                    if (i == 3)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);

                    }

                    //Fifth fight

                    if (i == 4)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(0, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(0, 15);

                    }

                    //Sixth fight

                    if (i == 5)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(18, 23);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(18, 23);

                    }

                    //Seventh fight

                    if (i == 6)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(12, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(12, 15);

                    }


                    //Eigth fight

                    if (i == 7)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 14);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(8, 14);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(8, 14);
                    }

                    //Ninth fight

                    if (i == 8)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(12, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(12, 15);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(12, 15);
                    }


                    //Tenth fight

                    if (i == 9)
                    {

                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 0] = Random.Range(8, 17);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 1] = Random.Range(15, 18);
                        DataSaver.ChallangesInfo.Challange1PerFightRewards[challangeNumber, i, 2] = Random.Range(24, 27);


                    }
                }
            }


            //So it saves the rewards and doesnt set new ones
            DataSaver.ChallangesInfo.ChallengesDataSet[challangeNumber] = true;
            // Saves right after the flag is set, so the flag and the values just rolled are stored
            // together.
            DataSaver.SaveData();
        }

       

        //Updates the daza

        int progress = DataSaver.ChallangesInfo.ChallangeProgress[challangeNumber];
        
        // Copies the saved enemy list into the Enemies field, which must hold at least 11 entries.
        // UpdateFightData reads this copy rather than DataSaver, so it relies on this method
        // having run first.
        for (int d = 0; d < 11; d++)
        {
            Enemies[d] = DataSaver.ChallangesInfo.ChallengeEnemies[challangeNumber, d];
        }

        // Fills the ten regular-fight rows; the boss, row 10, is drawn separately below. Reward
        // sprites are read through DataSaver.ChallangeNumber, which equals challangeNumber because
        // it was assigned at the top.
        for(int o=0; o<10; o++)
        {
            

            Icons[o].sprite = AllChars.SmallIcon[Enemies[o]];
            Names[o].text = AllChars.Names[Enemies[o]];
            Reward1[o].sprite = ItemsData.SmallShopItemSprites[DataSaver.ChallangesInfo.Challange1PerFightRewards[DataSaver.ChallangeNumber,o,0]];
            Reward2[o].sprite = ItemsData.SmallShopItemSprites[DataSaver.ChallangesInfo.Challange1PerFightRewards[DataSaver.ChallangeNumber,o, 1]];
            Reward3[o].sprite = ItemsData.SmallShopItemSprites[DataSaver.ChallangesInfo.Challange1PerFightRewards[DataSaver.ChallangeNumber,o, 2]];

            // Rows below progress count as beaten. With progress 4, rows 0 to 3 are greyed to 0.6
            // at 30 percent alpha with their completed mark shown, while rows 4 to 9 are reset to
            // full white with the mark hidden.
            if (o < progress)
            {
                
                Icons[o].color = new Color(0.6f,0.6f,0.6f,0.3f);
                Names[o].color = new Color(0.6f, 0.6f, 0.6f, 0.3f);
                Reward1[o].color = new Color(0.6f, 0.6f, 0.6f, 0.3f);
                Reward2[o].color = new Color(0.6f, 0.6f, 0.6f, 0.3f);
                Reward3[o].color = new Color(0.6f, 0.6f, 0.6f, 0.3f);
                CompletedImg[o].gameObject.SetActive(true);
               
               
               
            }

            else
            {
                Icons[o].color = new Color(1, 1, 1, 1f);
                Names[o].color = new Color(1, 1, 1, 1f);
                Reward1[o].color = new Color(1, 1, 1,1f);
                Reward2[o].color = new Color(1, 1, 1,1f);
                Reward3[o].color = new Color(1, 1, 1,1f);
                CompletedImg[o].gameObject.SetActive(false);
            }
        }

        // This class only switches BossDead on; nothing here turns it off again.
        if (progress > 10)
        {
            BossDead.enabled = true;
        }
       


        // The boss portrait uses Enemies[10] from the saved list, but its frame is picked by
        // Stars[10] from the Inspector array.
        LastEnemy.sprite = AllChars.BigIcon[Enemies[10]];
        LastEnemyMarco.sprite = Marcos[Stars[10]];
        

        //Resets the button to be ready to play
        ResetButton();
    }


    //Updates the things for each enemy
    public void UpdateFightData()
    {

        // Hero slots are refreshed first, whatever the progress. The rest needs progress below 11,
        // where index 10 is the boss, and the Enemies copy made in UpdateChallangeData.
        SetOldHeroes.UpdateSlots();

        int enemyAtk = 0;
        int enemyHp = 0;

        int progress = DataSaver.ChallangesInfo.ChallangeProgress[challangeNumber];

        if (progress < 11)
        {
            // Progress counts beaten fights, so Enemies[progress] is the next opponent. With
            // progress 3, the fourth enemy, Enemies[3], is loaded into every player-two slot
            // below.
            P2ChangeTexture.UpdateP2Materials(Enemies[progress]);
            UfeMain.p2CharStorage = AllChars.CharacterUfeInfo[Enemies[progress]];
            // Slot 1 is the opponent in PlayerInts and in the dialog data, matching
            // AllChars.Players[1] further down.
            DataSaver.PlayerInts[1] = Enemies[progress];
            DialogData.Players[1] = AllChars.Model3D[Enemies[progress]];

           

            float hpBonus = 0;
            float atkBonus = 0;
            // The star count picks both multipliers. One star gives hpBonus 0.1 and atkBonus 12,
            // two give 0.2 and 13, three give 0.4 and 14, and four give 0.8 and 15. Any other
            // value leaves both at 0.
            if (Stars[progress] == 1)
            {
                hpBonus = 0.1f;
                atkBonus = 12;
            }

            if (Stars[progress] == 2)
            {
                hpBonus = 0.2f;
                atkBonus = 13;
            }

            if (Stars[progress] == 3)
            {
                hpBonus = 0.4f;
                atkBonus = 14;
            }

            if (Stars[progress] == 4)
            {
                hpBonus = 0.8f;
                atkBonus = 15;
            }

            

            // Every term is read at the enemy's character index. With 0 stars both bonuses stay
            // 0, so enemyHp is just the enemy's baseHp.
            // Example with 2 stars, level 3 and both base values at 1000: 1000 + 2*1000*0.2*13
            // (5200) + 1000*0.2*13*3 (7800) + 1000*0.2*3 (600) = 14600.
            enemyHp = Mathf.RoundToInt(AllChars.baseHp[Enemies[progress]] + (Stars[progress] * AllChars.baseHp[Enemies[progress]] * hpBonus * atkBonus)
                + (AllChars.baseHp[Enemies[progress]] * hpBonus * atkBonus * Levels[progress])
                + ((AllChars.baseHp[Enemies[progress]] * hpBonus) * Levels[progress]));

            // Attack uses the same shape as health, including hpBonus as a factor, so with 0 stars
            // enemyAtk is just the enemy's baseAtk.
            enemyAtk = Mathf.RoundToInt(AllChars.baseAtk[Enemies[progress]] + (Stars[progress] * AllChars.baseAtk[Enemies[progress]] * hpBonus * atkBonus)
                + (AllChars.baseAtk[Enemies[progress]] * hpBonus * atkBonus * Levels[progress])
                + ((AllChars.baseAtk[Enemies[progress]] * hpBonus) * Levels[progress]));

            // Difficulty receives the full scaled health, before the stored value is subtracted
            // for display.
            Difficulty.EnemyHp = enemyHp;

            // Attack is shown as a plain integer with no thousands shortening, unlike health.
            EnemyAtkTxt.text = "" + enemyAtk;

            // The shown HP is enemyHp minus the stored value for this challenge, read at 1 +
            // challangeNumber. From 1000 to 9999 it prints one decimal: enemyHp = 14600 with 9000
            // stored shows "5.6k/14.6k".
            if (enemyHp - DataSaver.CharsData._currHP_left_Enemy[1+challangeNumber] >= 1000 && enemyHp - DataSaver.CharsData._currHP_left_Enemy[1 + challangeNumber] <10000)
            {
                EnemyHpTxt.text = ""
              + ((((float)(enemyHp - DataSaver.CharsData._currHP_left_Enemy[1 + challangeNumber]))) / 1000).ToString("F1") + "k" + "/"
                + (((float)(enemyHp))/1000).ToString("F1") +
                "k";
            }
            else if (enemyHp - DataSaver.CharsData._currHP_left_Enemy[1 + challangeNumber] >= 10000)
            {
                // From 10000 up, both figures use integer division, so they truncate with no
                // decimal: 12600 remaining of 14600 shows "12k / 14k". This branch also puts
                // spaces around the slash.
                EnemyHpTxt.text = ""
              + ((enemyHp - DataSaver.CharsData._currHP_left_Enemy[1 + challangeNumber]) / 1000) + "k" + " / "
                 + (enemyHp / 1000) +
                "k";
            }

            // This is a separate if, but its range cannot overlap the two above. A difference
            // below 1000, including zero or a negative one, prints both raw integers, as in "600 /
            // 14600".
            if (enemyHp - DataSaver.CharsData._currHP_left_Enemy[1 + challangeNumber] < 1000)
            {
                EnemyHpTxt.text = "" + (enemyHp - DataSaver.CharsData._currHP_left_Enemy[1 + challangeNumber]) + " / "
              + enemyHp;
            }


            // The bar receives the stored value and the full enemyHp, not the remaining HP.
            HPContainer.UpdateMyBar(DataSaver.CharsData._currHP_left_Enemy[1 + challangeNumber], enemyHp);

            // StarsContainer[0] and NextEnemies[3] both describe the current enemy, the one loaded
            // above.
            StarsContainer[0].UpdateMyBar(Stars[progress]);
            NextEnemies[3].sprite = AllChars.BigIcon[Enemies[progress]];

            // Previews stop at fight index 9, so the boss at 10 never appears in the queue. With
            // progress 8, slot 2 shows Enemies[9] and slots 1 and 0 are hidden; at progress 10 all
            // three are hidden. This class only deactivates these slots and never activates them
            // again.
            if (progress + 1 <= 9)
            {
                NextEnemies[2].sprite = AllChars.BigIcon[Enemies[progress + 1]];
                StarsContainer[1].UpdateMyBar(Stars[progress + 1]);
            }

            else
            {
                NextEnemies[2].gameObject.SetActive(false);
            }

            if (progress + 2 <= 9)
            {
                NextEnemies[1].sprite = AllChars.BigIcon[Enemies[progress + 2]];
                StarsContainer[2].UpdateMyBar(Stars[progress + 2]);
            }

            else
            {
                NextEnemies[1].gameObject.SetActive(false);
            }

            if (progress + 3 <= 9)
            {
                NextEnemies[0].sprite = AllChars.BigIcon[Enemies[progress + 3]];
                StarsContainer[3].UpdateMyBar(Stars[progress + 3]);
            }

            else
            {
                NextEnemies[0].gameObject.SetActive(false);
            }

            //Update the challange UFE P2 Settings

            AllChars.CharacterUfeInfo[Enemies[progress]].lifePoints = enemyHp;
            
            

            //Updates tehe ingame
            EnemyNameTxt.text = AllChars.Names[Enemies[progress]];

            //Updates the Player 2 in the main Characterinfo
        
            AllChars.Players[1].profilePictureSmall = AllChars.CharacterUfeInfo[Enemies[progress]].profilePictureSmall;
            // Players[1] is filled field by field from the enemy's CharacterUfeInfo entry. Just
            // above, that entry's lifePoints was overwritten with enemyHp, which changes the
            // stored entry for this character index for every later reader.
            AllChars.Players[1].characterPrefab = AllChars.CharacterUfeInfo[Enemies[progress]].characterPrefab;
            // Players[1] takes its life points from actualHP, not from the scaled enemyHp written
            // into CharacterUfeInfo above.
            AllChars.Players[1].lifePoints = AllChars.actualHP[Enemies[progress]];
            AllChars.Players[1].characterName = AllChars.CharacterUfeInfo[Enemies[progress]].characterName;
            AllChars.Players[1].moves = AllChars.CharacterUfeInfo[Enemies[progress]].moves;
            AllChars.Players[1].avatar = AllChars.CharacterUfeInfo[Enemies[progress]].avatar;
            AllChars.Players[1].applyRootMotion = AllChars.CharacterUfeInfo[Enemies[progress]].applyRootMotion;

            // Player-two damage is set to the scaled attack. It is written last, after all the
            // display and character fields.
            DataSaver.P2Damage = enemyAtk;

        }
    }

    /// <summary>
    /// Opens the rewards window, copies main reward slots 0 to 3 of this challenge into its
    /// RewardsShower, then calls ShowRewards, so the types are in place before it runs. The window
    /// must carry a RewardsShower component, which is looked up again on each access.
    /// </summary>
    public void SendRewardsData()
    {
        RewardsWindow.SetActive(true);

        for (int o = 0; o < 4; o++)
        {
            RewardsWindow.GetComponent<RewardsShower>().types[o] = DataSaver.ChallangesInfo.ChallangesMainRewards[challangeNumber, o];
        }

        RewardsWindow.GetComponent<RewardsShower>().ShowRewards();


    }
    #endregion CustomMethods
}
