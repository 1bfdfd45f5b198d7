/*
 * Runs the game's main menu. When the scene starts, it rebuilds the achievement counters from
 * saved progress, goes back to the panel of the last game mode, and hands out any pending story,
 * challenge or survival rewards. Nearly all state lives in the static DataSaver store: the methods
 * here read and change it, refresh the on-screen texts through UpdateStartData, and persist with
 * DataSaver.SaveData. The item shop is a three-step flow (StartItemBuyProcess, ChangeAmount,
 * BuyProcess) that keeps the chosen item and currency in private fields, and DoConversion covers a
 * coin shortfall with diamonds. Update counts down the daily locks on survival and the four
 * challenges, and StartStamp catches those timers up by whole days.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Must sit on a GameObject that also has a MaterialManager, because Start calls
/// GetComponent&lt;MaterialManager&gt;() on its own object during tutorial phase 0.
/// </summary>
public class DefaultMenuFunctions : MonoBehaviour
{
	[Header("To Change Attributes")]
	[Space(10)]
	public int StartCoins;
	public int StartDiamonds;
	/// <summary>
	/// Price in diamonds that ChangeNameConfirmed charges for every name change after the first,
	/// which is free.
	/// </summary>
	public int CostForChangeName;
	public float diamondValue;

	public int[] RequiredExpToLevel;




	[Header ("References")]
	[Header ("------------")]
	//ShopRefs
	[Header ("ItemShopPurchaseWindowRefs")]
	public Text ShopItemName;
	public Text ShopItemDescription;
	public Text ShopItemCost;
	public Text ShopItemSingleCost;
	public Text ShopItemAmount;
	public Image ShopItemImage;
	public Image DiamondImage;
	public Image SmallWhiteImage;
	public Button ItemButton;
	public Button PlusButton;
	public Button MinusButton;
	/// <summary>
	/// Indexed by inventory item number, both in the shop window and on reward tiles, so its order
	/// must match DataSaver.Inventory and itemText.
	/// </summary>
	public Sprite[] ShopItemSprites;
	public Sprite[] SmallShopItemSprites;
	/// <summary>
	/// StartItemBuyProcess uses entry 1 for coin-priced items and entry 0 for diamond-priced ones;
	/// the survival reward block in Start uses entry 2 for the experience tile.
	/// </summary>
	public Sprite[] CoinsAndDiamondSprites;
	public Sprite[] SmallWhiteIconSprites;
	public Sprite[] FightRewardsSprites;
	public Image ItemTopPartForTicketPurchase;

	/// <summary>
	/// Full item names, used in purchase messages and analytics events; itemText below holds the
	/// label shown on shop and reward tiles for the same index.
	/// </summary>
	public string[] itemNames;
	public string[] itemDescriptions;
	public string[] itemText;
	/// <summary>
	/// Unit price per item index, paid in coins for indices below 12 and in diamonds for all
	/// others, following the split in StartItemBuyProcess.
	/// </summary>
	public int[] itemCost;

	/// <summary>
	/// Units in the current shop order. StartItemBuyProcess resets it to 1, and the minus button is
	/// disabled at 1, so the UI never takes it lower.
	/// </summary>
	public int itemAmount;
	/// <summary>
	/// isCoins and actualitemnumber are set only by StartItemBuyProcess, so it must run before
	/// ChangeAmount, BuyProcess or DoConversion read them.
	/// </summary>
	bool isCoins;
	int actualitemnumber;
	public TicketSpawner TicketSpawnerr;
	public GameObject GoldConversionWindow;
	public Text GCWDiamonds;
	public Text GCWCoins;
	public Text GCWDetails;

	//InventoryTexts
	[Header ("InventoryTexts")]
	public Text SHealthItemsText;
	public Text SResurrectionItemsText;
	public Text SExpItemsText;
	public Text SEnergyItemsText;
	public Text SPowerUpsItemsText;
	public Text SLotteryItemsText;

	//InventoryTexts
	[Header ("InventoryTexts")]
	public Text HealthItemsText;
	public Text ResurrectionItemsText;
	public Text ExpItemsText;
	public Text EnergyItemsText;
	public Text PowerUpsItemsText;
	public Text LotteryItemsText;

	//Basic References
	[Header ("BasicRefs")]
	[Space(5)]
	public Text PlayerName;
	public AnimatorControl MotorAnimations;
	public DataForGame PassDataScript;
	public CharactersMainData CharsData;
	public GlobalInfo UfeMain;

	public Image PlayerExpBar;
	public Text PlayerExp;
	public Text PlayerLevel;
	public Text Coins;
	public Text Diamonds;
	public Text FightersCoins;
	public Text FightersDiamonds;
	public Text PlayerElo;
	public Image PlayerImage;

	public Sprite[] PlayerImagesSprites;
	public int[] LevelReqForPicture;
	public Image[] ProfilePictureImages;

	public Button ExtrasButton;
	public Sprite[] ButtonSprites;

	public TipScript Tip;

	public Button[] ButtonsToDisableOnStart;
	public Text GameModeText;
	public AnimatorControl SecondaryAnimator;
	public SurvivalScript SurvivalScript;

	public Button RewardsButton;
	public Text RewardsTitle;
	/// <summary>
	/// The reward list last prepared for display. It is written by the challenge branch of Start
	/// and by StartRewards, and read again by the survival block in Start.
	/// </summary>
	int[] possibleRewards;
	/// <summary>
	/// Minimum player level for each character slot; UpdateStartData sets ActiveCharSlots to one
	/// more than the last index whose level is reached.
	/// </summary>
	public int[] LevelToUnlockSlots;
	public GameObject[] UnlockableGameModes;
	public Text TicketNotificationTxt;
	public GameObject RateWindow;

	public AudioSource MenuAudio;

	//ChangeNameRefs
	[Header ("ChangeNameRefs")]
	public Text ChangeNameCost;
	public Text ChangeNameInput;

	//MessageRefs
	[Header ("MessageWindowRefs")]
	public Text MessageTitle;
	public Text MessageDetails;
	public Button MessageButton;

	public GameObject NMessageWindow;
	public Text NMessageTitle;
	public Text NMessageDetails;
	public Button NMessageButton;

	//FightersMenuRefs
	[Header ("UpdateFightersRefs")]
	public GameObject border;
	public CharactersMainData AllChars;
	public Sprite[] Marcos;
	public GameObject ParentContainer;

	//RewardsRefs
	[Header ("StartRewards")]
	public Image[] Zone1Images;
	public Image[] Zone2Images;
	public Button CollectButton;
	public MapScript Map1;
	/// <summary>
	/// One-way latch set by StartChallangesRewards; nothing in this class sets it back to false, so
	/// the challenge reward coroutine starts at most once per component instance.
	/// </summary>
	bool ChallangesRewardCollected;
	public LevelRews[] LevelRewards;

	//ChallangesRefs
	[Tooltip ("[TicketQuality]\n[\n0-Diamonds\n1-Coins\n2-Health\n3-Revival\n4-Energy\n5-Exp\n6-1*Chars\n7-2*Chars\n8-3*Chars\n9-4*Chars]")]
	[Header ("TicketSettings")]
	public TicketData[] TicketsData;

	//AchievementsRefs
	public string[] AchievementsTitles;
	public string[] AchievementsDetails1;
	public string[] AchievementsDetails2;
	/// <summary>
	/// Current tier (0 to 3) of each of the 12 achievements, copied from
	/// DataSaver.GeneralInfo.AchievementCollected by UpdateStartData and used to pick entries in
	/// AchievementsReq.
	/// </summary>
	public int[] AchievementsLvl = new int[12];
	/// <summary>
	/// Per-achievement flag, set by UpdateStartData when the progress value reaches the current
	/// tier's requirement, and read by AchievementDataUpdate to show the collect button.
	/// </summary>
	bool[] isCollectable = new bool[12];
	public Text AchievementDetailsText;
	public Text AchievementTitle;
	public Text AchievementReward;
	public Button AchievCollect;

	public AchievementsReqs[] AchievementsReq;
	public Image[] AchievementsBars;
	public Text[] AchievementsProgressTexts;

	/// <summary>
	/// Achievement last shown by AchievementDataUpdate; CollectAchievement pays out whichever index
	/// this holds.
	/// </summary>
	int selectedAchievement;
	public GameObject[] AlarmAchievement;
	public GameObject[] GeneralAlarms;

	public Text SurvivalTimeText;
	public Button SurvivalButton;
	public GameObject SurvivalLockInButton;
	//time stamp refs
	public static int StageNumber;
	/// <summary>
	/// One day (24 hours, 0 minutes, 0 seconds): the length of the survival lock after a loss.
	/// </summary>
	System.TimeSpan recargaTime = new System.TimeSpan(1 * 24, 0, 0);
	/// <summary>
	/// Zero-length span that Update compares remaining times against to detect an expired lock.
	/// </summary>
	System.TimeSpan zero = new System.TimeSpan(0, 0, 0);

	public Text[] ChallengeTimeText;
	/// <summary>
	/// One-day lock that starts once a challenge reaches progress 11, counted from ChallangeOldDate
	/// of that challenge.
	/// </summary>
	System.TimeSpan recargaTimeChallenges = new System.TimeSpan(1 * 24, 0, 0);
	/// <summary>
	/// Each entry holds a left boundary in x and a right boundary in y; Start picks one of the
	/// first six at random.
	/// </summary>
	public Vector2[] StageLimits;

	public Image ProfilePictureFighters;
	public Text PlayerNameFighters;
	public Text ExpTextFighters;
	public Text LevelTextFighters;
	public Image ExpBarFighters;
	public GameObject LoadingScreen;
	public Slider MusicSlider;
	public Slider SoundsSlider;
	/// <summary>
	/// Stays false until the end of Start's setup, so Update does not run the challenge countdowns
	/// before the menu has loaded.
	/// </summary>
	bool canStartUpdatingChallengesTime;


	public bool showDialog;
	public bool fixedDialog;
	public DialogScript DialogScriptRef;
	public RandomSpeechStrings[] RandomSpeech;

	void Awake(){

	}
	/// <summary>
	/// Unity runs Start as a coroutine here. Setup, achievement counting and UpdateStartData run
	/// first; then the branch for the saved game mode waits a frame before it drives animators and
	/// buttons, adds that mode's listeners to RewardsButton, and grants that mode's rewards. The
	/// tutorial setup and the slider display come last.
	/// </summary>
	IEnumerator Start(){
		UM_AdManager.Init ();
		// Random.Range on ints excludes the maximum, so StageNumber is 0 to 5, and that
		// StageLimits entry becomes the left and right boundary of stage 0.
		StageNumber = UnityEngine.Random.Range (0, 6);
		UfeMain.stages [0].leftBoundary = StageLimits [StageNumber].x;
		UfeMain.stages [0].rightBoundary = StageLimits [StageNumber].y;
		// Values 0 to 9, so values 0, 1 and 2 switch the dialog on for about 3 starts in 10; it is
		// switched off again below for tutorial phases under 3.
		int RandomDialogs = UnityEngine.Random.Range (0, 10);
		if (RandomDialogs < 3) {
			showDialog = true;
		} 
		yield return new WaitForEndOfFrame ();




		if (DataSaver.GeneralInfo.TutPhase == 2 && DataSaver.Inventory [27] < 3) {
			TutorialScript.LocalPhase = 14;
		}



		// Achievement counters 1, 2, 3 and 9 are overwritten with current totals (chapter,
		// completed challenges, survival fight, player level) each time the menu opens, rather
		// than being added to.
		DataSaver.GeneralInfo.AchievementsData [1] = DataSaver.GeneralInfo.ActualChapter;
		DataSaver.GeneralInfo.AchievementsData [2] = DataSaver.ChallangesInfo.CompletedChallenges;
		DataSaver.GeneralInfo.AchievementsData [3] = DataSaver.SurvivalFight;
		DataSaver.GeneralInfo.AchievementsData [9] = DataSaver.GeneralInfo.PlayerLevel;


		// Exactly 28 unlock flags are copied from the save, so both the save array and
		// CharsData.Unlocked need at least 28 entries.
		for (int k = 0; k < 28; k++) {
			CharsData.Unlocked [k] = DataSaver.CharsData.unlockedChars [k];
		}


		if (DataSaver.GeneralInfo.TutPhase < 3) {
			showDialog = false;
		}

		int UnlockedChars = 0;

		for (int i = 0; i < AllChars.Unlocked.Length; i++) {
			if (AllChars.Unlocked [i] == true) {
				UnlockedChars++;
			}
		}

		DataSaver.GeneralInfo.AchievementsData [4] = UnlockedChars;

		// The gold and diamond counts check baseStars for every entry up to
		// AllChars.Unlocked.Length, whether or not that character is unlocked; 3 base stars count
		// as gold, 4 as diamond.
		int GoldChars = 0;

		for (int i = 0; i < AllChars.Unlocked.Length; i++) {
			if (AllChars.baseStars [i] == 3) {
				GoldChars++;
			}
		}

		DataSaver.GeneralInfo.AchievementsData [5] = GoldChars;

		int DiamondChars = 0;

		for (int i = 0; i < AllChars.Unlocked.Length; i++) {
			if (AllChars.baseStars [i] == 4) {
				DiamondChars++;
			}
		}

		DataSaver.GeneralInfo.AchievementsData [6] = DiamondChars;

		// Runs after counters 1 to 6 and 9 are written, so the achievement progress, bars and
		// alarms it draws use the new values.
		UpdateStartData ();

		// In story mode past tutorial phase 2, a pending story reward (giveStoryReward) is rolled
		// again through GetStoryRewards. The empty array is ignored because isFightRew is true;
		// with no pending reward, the story panel opens instead.
		if (DataSaver.SelectedGameMode == DataSaver.GameModes.StoryMode) {
			if (DataSaver.GeneralInfo.TutPhase > 2) {
				yield return new WaitForEndOfFrame ();

				if (DataSaver.giveStoryReward == false) {
					MotorAnimations.CallAnimationBool ("History");
				} else {
					MotorAnimations.CallAnimationBool ("Rewards");
					int[] emptyRews = new int[0];
					GetStoryRewards (emptyRews, true, "FIGHT REWARDS");
					DataSaver.giveStoryReward = false;
				}
				SecondaryAnimator.CallAnimationBool ("Buttons");
				ButtonsToDisableOnStart [0].enabled = false;
				ButtonsToDisableOnStart [1].enabled = false;


				GameModeText.text = "STORY MODE";
				SurvivalScript.ActivateAndDesactivateExtras ();
			}

			// These three listeners run in the order added on each click: open the story panel,
			// call Map1.Starter, then show the button bar.
			RewardsButton.onClick.AddListener (() =>  {
				MotorAnimations.CallAnimationBool ("History");	
			});

			RewardsButton.onClick.AddListener (() =>  {
				Map1.Starter ();
			});

			RewardsButton.onClick.AddListener (() =>  {
				SecondaryAnimator.CallAnimationBool ("Buttons");	
			});
		}

		if (DataSaver.SelectedGameMode == DataSaver.GameModes.ChallengeMode) {
			SecondaryAnimator.CallAnimationBool ("Buttons");


			yield return new WaitForEndOfFrame ();

			ButtonsToDisableOnStart [0].enabled = false;
			ButtonsToDisableOnStart [1].enabled = false;

			RewardsButton.onClick.AddListener (() =>  {
				MotorAnimations.CallAnimationBool ("Challanges");	
			});

			RewardsButton.onClick.AddListener (() =>  {
				SecondaryAnimator.CallAnimationBool ("Buttons");	
			});


			SurvivalScript.ActivateAndDesactivateExtras ();

			GameModeText.text = "CHALLENGE MODE";
			if (DataSaver.ChallangesInfo.RoundWon == true) {
				Debug.Log ("RoundWon");
				// Only the pass where i equals ChallangeNumber does any work; the other passes
				// only log.
				for (int i = 0; i < 4; i++) {
					Debug.Log ("Step1");
					if (i == DataSaver.ChallangeNumber) {
						Debug.Log ("Step2");
						int activeitems = 0;


						// Counts reward slots from the challenge progress p. p from 0 to 4 gives
						// 1, p of 5 or 6 gives 2, and p from 7 to 10 gives 3. For example, p = 6
						// matches at k = 6, passes the first test (1) and the second (2), but
						// fails k >= 7, so activeitems is 2.
						for (int k = 0; k <= 10; k++) {
							Debug.Log ("Step3");



							if (k == DataSaver.ChallangesInfo.ChallangeProgress [i]) {
								if (k <= 10 && activeitems == 0) {
									activeitems++;	
								}

								if (k > 4 && k <= 10 && activeitems == 1) {
									activeitems++;	
								}

								if (k >= 7 && k <= 10 && activeitems == 2) {
									activeitems++;	
									if (k == 10) {
										Debug.Log ("ASDASDASDS");
									}
								}
							}



						}

						// Below progress 11, the rewards are the first activeitems entries of the
						// per-fight row at progress - 1. At 11, the four main rewards are used
						// instead, the challenge date is set to now to start the one-day lock that
						// Update counts down, and team slot 1 + ChallangeNumber is cleared.
						if (DataSaver.ChallangesInfo.ChallangeProgress [i] != 11) {
							Debug.Log (activeitems);
							possibleRewards = new int[activeitems];
							for (int k = 0; k < activeitems; k++) {
								Debug.Log (DataSaver.ChallangeNumber + " " + DataSaver.ChallangesInfo.ChallangeProgress [DataSaver.ChallangeNumber] + " " + k);
								possibleRewards [k] = DataSaver.ChallangesInfo.Challange1PerFightRewards [DataSaver.ChallangeNumber, DataSaver.ChallangesInfo.ChallangeProgress [DataSaver.ChallangeNumber] - 1, k];
							}
						} else {
							possibleRewards = new int[4];
							for (int k = 0; k < 4; k++) {
								possibleRewards [k] = DataSaver.ChallangesInfo.ChallangesMainRewards [DataSaver.ChallangeNumber, k];

							}
							DataSaver.ChallangesInfo.ChallangeOldDate [DataSaver.ChallangeNumber] = DateTime.Now;
							DataSaver.GeneralInfo.TeamSelected [1 + DataSaver.ChallangeNumber] = false;
						}
						Debug.Log ("ShouldCallit");

						// isFightRew is false, so StartRewards treats every number in
						// possibleRewards as an inventory item index.
						StartCoroutine (StartRewards (possibleRewards, false, "CHALLENGE REWARDS"));
					}

				}
				// Cleared and saved straight away, so the same challenge rewards are not shown
				// again the next time the menu loads.
				DataSaver.ChallangesInfo.RoundWon = false;
				DataSaver.SaveData ();
			} else {
				MotorAnimations.CallAnimationBool ("Challanges");
			}
		} else if (DataSaver.SelectedGameMode == DataSaver.GameModes.SurvivalMode) {
			MotorAnimations.CallAnimationBool ("Survival");	
			SecondaryAnimator.CallAnimationBool ("Buttons");

			yield return new WaitForEndOfFrame ();

			ButtonsToDisableOnStart [0].enabled = false;
			ButtonsToDisableOnStart [1].enabled = false;

			RewardsButton.onClick.AddListener (() =>  {
				MotorAnimations.CallAnimationBool ("Survival");	
			});

			RewardsButton.onClick.AddListener (() =>  {
				SecondaryAnimator.CallAnimationBool ("Buttons");	
			});



			SurvivalScript.ActivateAndDesactivateExtras ();
			GameModeText.text = "SURVIVAL MODE";
			// StartSurvival is called before the reward block below, which is skipped once
			// GotSurvivalReward is true.
			SurvivalScript.StartSurvival ();

			if (DataSaver.SurvivalData.GotSurvivalReward != true) {
				int activeitems = 0;
				// Runs only when possibleRewards already holds values. Entries 0 to 3 are read as
				// experience, coins, diamonds and an item index, and are added to DataSaver
				// directly here, unlike in StartRewards.
				if (possibleRewards != null) {
					for (int k = 0; k < possibleRewards.Length; k++) {
						Zone1Images [k].transform.localScale = new Vector3 (1, 1, 1);
						Zone1Images [k].gameObject.SetActive (true);
						if (k == 0) {
							DataSaver.GeneralInfo.PlayerExp += possibleRewards [0];
							Zone1Images [0].sprite = CoinsAndDiamondSprites [2];
							Zone1Images [0].transform.GetChild (0).GetComponent<Text> ().text = "+" + possibleRewards [0];
						}
						if (k == 1) {
							DataSaver.GeneralInfo.Coins += possibleRewards [1];
							Zone1Images [1].sprite = CoinsAndDiamondSprites [1];
							Zone1Images [1].transform.GetChild (0).GetComponent<Text> ().text = "+" + possibleRewards [1];
						}
						if (k == 2) {
							DataSaver.GeneralInfo.Diamonds += possibleRewards [2];
							Zone1Images [2].sprite = CoinsAndDiamondSprites [0];
							Zone1Images [2].transform.GetChild (0).GetComponent<Text> ().text = "+" + possibleRewards [2];
						}
						if (k == 3) {
							DataSaver.Inventory [possibleRewards [3]]++;
							Zone1Images [3].sprite = ShopItemSprites [possibleRewards [3]];
							Zone1Images [3].transform.GetChild (0).GetComponent<Text> ().text = itemText [possibleRewards [3]];
						}
					}
				}
				// Survival milestones are fights 5, 10, 15, 20, 25 and then 35 up to 150, using
				// SurvivalRewards entries 0 to 14 in that order; fight 35, for example, grants
				// SurvivalRewards[5]. SurvivalFight holds one value, so at most one milestone
				// matches per load, and with activeitems at 0 the Rewards panel opens and the item
				// fills the first tile.
				if (DataSaver.SurvivalFight == 5) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [0]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [0]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [0]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 10) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [1]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [1]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [1]]++;
					activeitems++;	
				}
				if (DataSaver.SurvivalFight == 15) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [2]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [2]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [2]]++;
					activeitems++;	
				}
				if (DataSaver.SurvivalFight == 20) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [3]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [3]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [3]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 25) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [4]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [4]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [4]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 35) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [5]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [5]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [5]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 45) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [6]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [6]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [6]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 55) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [7]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [7]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [7]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 65) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [8]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [8]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [8]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 75) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [9]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [9]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [9]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 90) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [10]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [10]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [10]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 105) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [11]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [11]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [11]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 120) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [12]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [12]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [12]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 135) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [13]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [13]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [13]]++;
					activeitems++;	

				}
				if (DataSaver.SurvivalFight == 150) {
					if (activeitems == 0) {
						MotorAnimations.CallAnimationBool ("Rewards");
					}
					Zone1Images [activeitems].gameObject.SetActive (true);
					Zone1Images [activeitems].sprite = ShopItemSprites [DataSaver.SurvivalData.SurvivalRewards [14]];
					Zone1Images [activeitems].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.SurvivalData.SurvivalRewards [14]];
					DataSaver.Inventory [DataSaver.SurvivalData.SurvivalRewards [14]]++;
					activeitems++;	

				}

				// Set and saved after the milestone checks, so a milestone item is granted once,
				// even if the menu loads again at the same fight count.
				DataSaver.SurvivalData.GotSurvivalReward = true;

				DataSaver.SaveData ();
			}
		}

		// UpdateCharacters runs once per Start; it adds a new border object under each unlocked
		// slot, so running it again would stack more borders.
		UpdateCharacters ();
		// A survival loss keeps the survival button disabled and its lock overlay visible until
		// Update or StartStamp clears SurvivalLost.
		if (DataSaver.GeneralInfo.SurvivalLost == true) {
			SurvivalButton.enabled = false;
			SurvivalLockInButton.SetActive (true);
		}

		// Tutorial phase 0 sets up the scripted first fight. Player 1 keeps its storage object and
		// only its prefab and life points come from character entry 27, while player 2's storage
		// is replaced by entry 26 itself, so the characterName set below is written onto that
		// entry. Player 2 is not CPU-controlled in this fight.
		if (DataSaver.GeneralInfo.TutPhase == 0) {
			showDialog = false;
			DialogScriptRef.enabled = true;


			UfeMain.p1CharStorage.characterPrefab =CharsData.CharacterUfeInfo [27].characterPrefab;
			UfeMain.p2CharStorage = CharsData.CharacterUfeInfo [26];



			DialogScriptRef.Players [0] = UfeMain.p1CharStorage.characterPrefab;
			DialogScriptRef.Players [1] = CharsData.CharacterUfeInfo [26].characterPrefab;

			GetComponent<MaterialManager> ().UpdateP1Materials (27);
			GetComponent<MaterialManager> ().UpdateP2Materials (26);
			DialogScriptRef.StartDialogs ();
			DataSaver.P1Damage = 120;
			DataSaver.P2Damage = 100;

			UfeMain.p1CharStorage.lifePoints = CharsData.actualHP [27];


			UfeMain.p1CharStorage.characterName = "Nessi";
			UfeMain.p2CharStorage.characterName = "Ronualdo";
			UfeMain.p2CPUControl = false;

			DataSaver.SelectedGameMode = DataSaver.GameModes.StoryMode;
			DialogScriptRef.Dialogs [0].text = "WHY ARE WE HERE?";
			DialogScriptRef.Dialogs [1].text = "HELP ME....!";
			DialogScriptRef.Dialogs [2].text = "WHAT IS HAPPENING TO YOU?";
			DialogScriptRef.Dialogs [3].text = "ARRRRRRGGHHH";
			DialogScriptRef.Dialogs [4].text = "HEY ARE YOU OKAY?";
			DialogScriptRef.Dialogs [5].text = "NOW I FIGHT FOR THE GRAND MASTER! I MUST DESTROY YOU!";

		} else {
			// Every start past tutorial phase 0 sets player 2 back to CPU control.
			UfeMain.p2CPUControl = true;
		}










		// Only from here on does Update run the challenge countdowns, after the saved data and UI
		// have been set up.
		canStartUpdatingChallengesTime = true;
		yield return new WaitForSeconds (0.5f);

		// The sliders become visible half a second later, after UpdateStartData has already set
		// them from the saved volumes.
		MusicSlider.gameObject.SetActive (true);
		SoundsSlider.gameObject.SetActive (true);
	}





	/// <summary>
	/// UpdateStartData runs first so PlayerLevel reflects the latest experience. A level above
	/// OldPlayerLevel plays the level-up animation and stores the new level as the old one;
	/// otherwise the menu returns to the panel of the current game mode.
	/// </summary>
	public void AfterFightRewards(){
		UpdateStartData ();
		Debug.Log (DataSaver.GeneralInfo.OldPlayerLevel + "-" + DataSaver.GeneralInfo.PlayerLevel);
		if (DataSaver.GeneralInfo.OldPlayerLevel < DataSaver.GeneralInfo.PlayerLevel) {
			MotorAnimations.CallAnimationBool ("LevelUp1");
			DataSaver.GeneralInfo.OldPlayerLevel = DataSaver.GeneralInfo.PlayerLevel;

		} else {
			switch (DataSaver.SelectedGameMode) {

			case DataSaver.GameModes.StoryMode:
				MotorAnimations.GoBackButton ();
				MotorAnimations.CallAnimationBool ("History");	
				break;

			case DataSaver.GameModes.ChallengeMode:
				MotorAnimations.GoBackButton ();
				MotorAnimations.CallAnimationBool ("Challanges");	
				break;
			case DataSaver.GameModes.SurvivalMode:
				MotorAnimations.GoBackButton ();
				MotorAnimations.CallAnimationBool ("Survival");	
				break;

			}
		}
	}

	public void StartLevelRewards(){
		// LevelRewards is indexed by the new PlayerLevel, so it needs an entry for every level the
		// player can reach; isFightRew is false, so its numbers are item indices.
		StartCoroutine(StartRewards (LevelRewards [DataSaver.GeneralInfo.PlayerLevel].Rewards, false, "LEVEL UP REWARDS"));
	}

	public void StartChallangesRewards(){

		if (ChallangesRewardCollected == false) {
			StartCoroutine (GetChallangesRewards ());
		}
		ChallangesRewardCollected = true;
	}

	/// <summary>
	/// Waits a second after going back, then shows the four main rewards of ChallangeNumber and
	/// adds each one to DataSaver.Inventory directly. It sets RoundWon to true, which the challenge
	/// branch of Start reads and clears on a later load.
	/// </summary>
	IEnumerator GetChallangesRewards(){
		MotorAnimations.GoBackButton ();
		yield return new WaitForSeconds (1);
		DataSaver.ChallangesInfo.RoundWon = true;
		MotorAnimations.CallAnimationBool ("Rewards");
		Zone1Images [Zone1Images.Length - 1].gameObject.transform.parent.GetComponent<GridLayoutGroup> ().enabled = true;

		// Any of the first four tiles that is null is filled with a clone of the last Zone1Images
		// tile, placed under the same grid parent; this requires Zone1Images to have at least four
		// entries.
		for (int i = 0; i < 4; i++) {
			if (Zone1Images [i] == null) {
				GameObject NewReward = Instantiate (Zone1Images [Zone1Images.Length - 1].gameObject);
				NewReward.SetActive (false);
				Debug.Log ("ThisWorked");
				NewReward.transform.SetParent (Zone1Images [Zone1Images.Length - 1].gameObject.transform.parent);
				Zone1Images [i] = NewReward.GetComponent<Image> ();


			}
		}


		for (int i = 0; i < 4; i++) {
			Zone1Images [i].transform.localScale = new Vector3 (1, 1, 1);
			Zone1Images [i].gameObject.SetActive (true);
			Zone1Images [i].sprite = ShopItemSprites [DataSaver.ChallangesInfo.ChallangesMainRewards [DataSaver.ChallangeNumber, i]];
			Zone1Images [i].transform.GetChild (0).GetComponent<Text> ().text = itemText [DataSaver.ChallangesInfo.ChallangesMainRewards [DataSaver.ChallangeNumber, i]];
			DataSaver.Inventory [DataSaver.ChallangesInfo.ChallangesMainRewards [DataSaver.ChallangeNumber, i]]++;
		}




	}
	/// <summary>
	/// One list of item indices per player level, read by StartLevelRewards.
	/// </summary>
	[Serializable]
	public class LevelRews{
		public int[] Rewards;

	}





	/// <summary>
	/// Public entry point that starts the StartRewards coroutine, so callers outside this class can
	/// launch it.
	/// </summary>
	public void GetStoryRewards(int[] RewardsArray, bool isFightRew, string RewardTitle){
		StartCoroutine (StartRewards (RewardsArray, isFightRew, RewardTitle));
	}




	/// <summary>
	/// Shows a reward panel after going back and waiting half a second. isFightRew false shows
	/// RewardsArray as item indices. isFightRew true ignores the array and rolls experience, coins,
	/// optional diamonds and an optional item from the player level. Values are handed to each
	/// tile's RewardsMoving component instead of being added to DataSaver here. giveStoryReward
	/// stays true from the wait until the save at the end.
	/// </summary>
	IEnumerator StartRewards(int[] RewardsArray, bool isFightRew, string RewardTitle){
		MotorAnimations.GoBackButton ();
		RewardsTitle.text = RewardTitle;
		yield return new WaitForSeconds (0.5f);
		DataSaver.giveStoryReward = true;
		if (isFightRew == false) {
			possibleRewards = RewardsArray;
		} else {

			// Random.Range(3, 5) gives 3 or 4, so fight rewards always have experience and coins,
			// and sometimes diamonds and an item.
			possibleRewards = new int[UnityEngine.Random.Range (3, 5)];
			if (DataSaver.GeneralInfo.PlayerLevel == 0) {

				// Amounts are drawn as whole tens. At level 0, Range(3, 6) gives 3 to 5 and so 30
				// to 50 experience, Range(5, 10) gives 50 to 90 coins, and Range(1, 2) always
				// gives 1 diamond.
				possibleRewards [0] = UnityEngine.Random.Range (3, 6) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (5, 10) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (1, 2);
				}
				if (possibleRewards.Length > 3) {
					// The fourth reward is an item index, not an amount: 27 for levels 0 to 3, 28
					// for levels 4 to 9, and 29 from level 10.
					possibleRewards [3] = 27;
				}
			}


			if (DataSaver.GeneralInfo.PlayerLevel == 1) {

				possibleRewards [0] = UnityEngine.Random.Range (5, 10) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (6, 12) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (3, 6);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 27;
				}
			}



			if (DataSaver.GeneralInfo.PlayerLevel == 2) {

				possibleRewards [0] = UnityEngine.Random.Range (8, 15) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (7, 14) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (4, 8);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 27;
				}
			}


			if (DataSaver.GeneralInfo.PlayerLevel == 3) {

				possibleRewards [0] = UnityEngine.Random.Range (10, 20) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (8, 16) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (5, 10);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 27;
				}
			}



			if (DataSaver.GeneralInfo.PlayerLevel == 4) {

				possibleRewards [0] = UnityEngine.Random.Range (12, 25) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (9, 18) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (6, 12);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 28;
				}
			}



			if (DataSaver.GeneralInfo.PlayerLevel == 5) {

				possibleRewards [0] = UnityEngine.Random.Range (15, 30) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (10, 20) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (7, 14);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 28;
				}
			}


			if (DataSaver.GeneralInfo.PlayerLevel == 6) {

				possibleRewards [0] = UnityEngine.Random.Range (20, 40) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (11, 22) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (8, 16);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 28;
				}
			}



			if (DataSaver.GeneralInfo.PlayerLevel == 7) {

				possibleRewards [0] = UnityEngine.Random.Range (25, 50) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (12, 24) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (9, 18);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 28;
				}
			}


			if (DataSaver.GeneralInfo.PlayerLevel == 8) {

				possibleRewards [0] = UnityEngine.Random.Range (30, 60) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (13, 26) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (10, 20);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 28;
				}
			}


			if (DataSaver.GeneralInfo.PlayerLevel == 9) {

				possibleRewards [0] = UnityEngine.Random.Range (40, 75) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (14, 28) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (11, 22);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 28;
				}
			}


			if (DataSaver.GeneralInfo.PlayerLevel == 10) {

				possibleRewards [0] = UnityEngine.Random.Range (45, 90) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (15, 30) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (12, 24);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 29;
				}
			}

			if (DataSaver.GeneralInfo.PlayerLevel == 11) {

				possibleRewards [0] = UnityEngine.Random.Range (65, 130) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (16, 32) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (13, 26);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 29;
				}
			}


			if (DataSaver.GeneralInfo.PlayerLevel == 12) {

				possibleRewards [0] = UnityEngine.Random.Range (75, 150) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (17, 34) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (14, 28);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 29;
				}
			}


			if (DataSaver.GeneralInfo.PlayerLevel == 13) {

				possibleRewards [0] = UnityEngine.Random.Range (90, 180) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (18, 36) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (15, 30);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 29;
				}
			}



			// Every level from 14 up shares these ranges, so higher levels raise no rewards
			// further.
			if (DataSaver.GeneralInfo.PlayerLevel >= 14) {

				possibleRewards [0] = UnityEngine.Random.Range (125, 250) * 10;
				possibleRewards [1] = UnityEngine.Random.Range (20, 40) * 10;
				if (possibleRewards.Length > 2) {
					possibleRewards [2] = UnityEngine.Random.Range (15, 30);

				}
				if (possibleRewards.Length > 3) {
					possibleRewards [3] = 29;
				}
			}

		}

		MotorAnimations.CallAnimationBool ("Rewards");

		// Tiles are filled by position. For fight rewards, tiles 0 to 2 get the experience, coin
		// and diamond sprites with "+" amounts, and later tiles show items. For an item tile, the
		// value given to RewardsMoving.amount is the item index itself.
		for (int k = 0; k < possibleRewards.Length; k++) {
			Zone1Images [k].transform.localScale = new Vector3 (1, 1, 1);
			Zone1Images [k].gameObject.SetActive (true);
			if (isFightRew == true) {
				if (k == 0) {
					Zone1Images [0].sprite = FightRewardsSprites [0];
					Zone1Images [0].transform.GetChild (0).GetComponent<Text> ().text = "+" + possibleRewards [0];
					Zone1Images [0].GetComponent<RewardsMoving> ().amount = possibleRewards [0];
					Zone1Images [0].GetComponent<RewardsMoving> ().typeOfItem = RewardsMoving.ItemTypes.Exp;
				}
				if (k == 1) {
					Zone1Images [1].sprite = FightRewardsSprites [1];
					Zone1Images [1].transform.GetChild (0).GetComponent<Text> ().text = "+" + possibleRewards [1];
					Zone1Images [1].GetComponent<RewardsMoving> ().amount = possibleRewards [1];
					Zone1Images [1].GetComponent<RewardsMoving> ().typeOfItem = RewardsMoving.ItemTypes.Coins;
				}
				if (k == 2) {
					Zone1Images [2].sprite = FightRewardsSprites [2];
					Zone1Images [2].transform.GetChild (0).GetComponent<Text> ().text = "+" + possibleRewards [2];
					Zone1Images [2].GetComponent<RewardsMoving> ().amount = possibleRewards [2];
					Zone1Images [2].GetComponent<RewardsMoving> ().typeOfItem = RewardsMoving.ItemTypes.Diamonds;

				}
				if (k == 3) {
					Zone1Images [3].sprite = ShopItemSprites [possibleRewards [3]];
					Zone1Images [3].transform.GetChild (0).GetComponent<Text> ().text = itemText [possibleRewards [3]];
					Zone1Images [3].GetComponent<RewardsMoving> ().amount = possibleRewards [3];
					Zone1Images [3].GetComponent<RewardsMoving> ().typeOfItem = RewardsMoving.ItemTypes.Normal;

				}
				if (k == 4) {
					Zone1Images [4].sprite = ShopItemSprites [possibleRewards [4]];
					Zone1Images [4].transform.GetChild (0).GetComponent<Text> ().text = itemText [possibleRewards [4]];
					Zone1Images [4].GetComponent<RewardsMoving> ().amount = possibleRewards [4];
					Zone1Images [4].GetComponent<RewardsMoving> ().typeOfItem = RewardsMoving.ItemTypes.Normal;

				}
			} else {
				// Item-list rewards: each entry selects the sprite and label for that inventory
				// index, so every entry must be a valid index into ShopItemSprites and itemText.
				Zone1Images [k].sprite = ShopItemSprites [possibleRewards [k]];
				Zone1Images [k].transform.GetChild (0).GetComponent<Text> ().text = ""+itemText [possibleRewards [k]];
				Zone1Images [k].GetComponent<RewardsMoving> ().amount = possibleRewards [k];
				Zone1Images [k].GetComponent<RewardsMoving> ().typeOfItem = RewardsMoving.ItemTypes.Normal;
			}
		}

		// The grid layout on the tiles' parent is turned on only after the end of the frame that
		// activated and filled the tiles.
		yield return new WaitForEndOfFrame ();
		Zone1Images [Zone1Images.Length - 1].gameObject.transform.parent.GetComponent<GridLayoutGroup> ().enabled = true;

		// Clearing the flag before the save means a finished reward is not rolled again by Start
		// on the next menu load.
		DataSaver.giveStoryReward = false;
		DataSaver.SaveData ();

		UpdateStartData ();

	}





	/// <summary>
	/// Catches the stored lock times up with the clock, for example after the game was closed. Each
	/// loop runs while a full day or more has passed since its stored time, and saves after every
	/// step.
	/// </summary>
	public void StartStamp()
	{





		print("STAAAAAAAAAAAAAAAAAAAAAAAAAMPSTARTEEEEEEEEEED");
		TimeSpan thru = System.DateTime.Now - DataSaver.GeneralInfo.SurvivalLostAt;

		// If SurvivalLost is still true, the stored time is set to now, which restarts a full
		// one-day lock and ends the loop. Otherwise survival is unlocked, the fight count reset
		// and the stored time stepped forward a day at a time: 50 hours elapsed gives two steps,
		// leaving 2 hours.
		while (thru >= recargaTime) {



			if (DataSaver.GeneralInfo.SurvivalLost == true) {

				DataSaver.GeneralInfo.SurvivalLostAt = DateTime.Now;

				thru = System.DateTime.Now - DataSaver.GeneralInfo.SurvivalLostAt;

				DataSaver.SaveData ();

			} else {
				DataSaver.GeneralInfo.SurvivalLost = false;
				DataSaver.GeneralInfo.TeamSelected [5] = false;
				DataSaver.GeneralInfo.SurvivalLostAt += recargaTime;

				DataSaver.SurvivalFight = 0;
				SurvivalButton.enabled = true;
				SurvivalLockInButton.SetActive (false);
				thru = System.DateTime.Now - DataSaver.GeneralInfo.SurvivalLostAt;

				DataSaver.SaveData ();


			}

		}
		// The four challenge loops share one rule. A completed challenge (progress 11) has its
		// date set to now, which ends the loop; any other has its progress reset to 0, its team
		// slot 1 + index cleared, and its date moved forward one day per pass until less than a
		// day remains.
		TimeSpan thru0 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [0];

		while (thru0 >= recargaTimeChallenges) {


			if (DataSaver.ChallangesInfo.ChallangeProgress [0] == 11) {

				DataSaver.ChallangesInfo.ChallangeOldDate [0] = DateTime.Now;

				thru0 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [0];

				DataSaver.SaveData ();

			} else {
				DataSaver.ChallangesInfo.ChallangeProgress [0] = 0;
				DataSaver.GeneralInfo.TeamSelected [1] = false;
				DataSaver.ChallangesInfo.ChallangeOldDate [0] += recargaTimeChallenges;

				thru0 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [0];

				DataSaver.SaveData ();

			}

		}


		TimeSpan thru1 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [1];

		while (thru1 >= recargaTimeChallenges) {


			if (DataSaver.ChallangesInfo.ChallangeProgress [1] == 11) {

				DataSaver.ChallangesInfo.ChallangeOldDate [1] = DateTime.Now;

				thru1 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [1];

				DataSaver.SaveData ();

			} else {
				DataSaver.ChallangesInfo.ChallangeProgress [1] = 0;
				DataSaver.GeneralInfo.TeamSelected [2] = false;
				DataSaver.ChallangesInfo.ChallangeOldDate [1] += recargaTimeChallenges;

				thru1 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [1];

				DataSaver.SaveData ();

			}

		}


		TimeSpan thru2 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [2];

		while (thru2 >= recargaTimeChallenges) {


			if (DataSaver.ChallangesInfo.ChallangeProgress [2] == 11) {

				DataSaver.ChallangesInfo.ChallangeOldDate [2] = DateTime.Now;

				thru2 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [2];

				DataSaver.SaveData ();

			} else {
				DataSaver.ChallangesInfo.ChallangeProgress [2] = 0;
				DataSaver.GeneralInfo.TeamSelected [3] = false;
				DataSaver.ChallangesInfo.ChallangeOldDate [2] += recargaTimeChallenges;

				thru2 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [2];

				DataSaver.SaveData ();

			}


		}
		TimeSpan thru3 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [3];

		while (thru3 >= recargaTimeChallenges) {


			if (DataSaver.ChallangesInfo.ChallangeProgress [3] == 11) {

				DataSaver.ChallangesInfo.ChallangeOldDate [3] = DateTime.Now;

				thru3 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [3];

				DataSaver.SaveData ();

			} else {
				DataSaver.ChallangesInfo.ChallangeProgress [3] = 0;
				DataSaver.GeneralInfo.TeamSelected [4] = false;
				DataSaver.ChallangesInfo.ChallangeOldDate [3] += recargaTimeChallenges;

				thru3 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [3];

				DataSaver.SaveData ();

			}

		}




	}


	/// <summary>
	/// Runs every frame. While survival is lost it shows the time left in its lock and unlocks at
	/// zero. Once Start allows it, it does the same for each challenge at progress 11 and shows the
	/// challenge title for the others.
	/// </summary>
	void Update(){
		if (DataSaver.GeneralInfo.SurvivalLost == true) {
			TimeSpan thru00 = System.DateTime.Now - DataSaver.GeneralInfo.SurvivalLostAt;
			TimeSpan diff00 = recargaTime - thru00;
			// diff is below a day once any time has passed, so hours, minutes and seconds are
			// enough: 25 hours 30 minutes after the loss would already have unlocked, while 2
			// hours after it shows 22:00:00.
			SurvivalTimeText.text = ""+diff00.Hours.ToString ("00") + ":" + diff00.Minutes.ToString ("00") + ":" + diff00.Seconds.ToString ("00");
			// On expiry, the stored time ends as the current time, since it is overwritten below
			// after being stepped by a day.
			if (diff00 <= zero) {
				DataSaver.GeneralInfo.SurvivalLost = false;
				DataSaver.GeneralInfo.TeamSelected [5] = false;
				DataSaver.GeneralInfo.SurvivalLostAt += recargaTime;

				SurvivalButton.enabled = true;
				SurvivalLockInButton.SetActive (false);
				thru00 = System.DateTime.Now - DataSaver.GeneralInfo.SurvivalLostAt;
				DataSaver.GeneralInfo.SurvivalLostAt = System.DateTime.Now;
				DataSaver.SaveData ();
			}
		} else {
			SurvivalTimeText.text = "00:00";
		}


		if (canStartUpdatingChallengesTime == true) {
			// At progress 11 the challenge is locked and counts down from ChallangeOldDate. On
			// expiry its progress returns to 0, its team slot is cleared, the date is set to now,
			// and ChallengesDataSet is cleared for that challenge.
			if (DataSaver.ChallangesInfo.ChallangeProgress [0] == 11) {
				TimeSpan thru = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [0];
				TimeSpan diff = recargaTimeChallenges - thru;
				ChallengeTimeText [0].text = "" + diff.Hours.ToString ("00") + ":" + diff.Minutes.ToString ("00") + ":" + diff.Seconds.ToString ("00");
				if (diff <= zero) {
					DataSaver.ChallangesInfo.ChallangeProgress [0] = 0;
					DataSaver.GeneralInfo.TeamSelected [1] = false;
					thru = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [0];
					Debug.Log ("HIHI");
					DataSaver.ChallangesInfo.ChallangeOldDate [0] = System.DateTime.Now;

					DataSaver.ChallangesInfo.ChallengesDataSet [0] = false;
					DataSaver.SaveData ();
				}
			} else {
				ChallengeTimeText [0].text = "CHALLENGE I";
			}

			if (DataSaver.ChallangesInfo.ChallangeProgress [1] == 11) {
				TimeSpan thru1 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [1];
				TimeSpan diff1 = recargaTimeChallenges - thru1;
				ChallengeTimeText [1].text = "" + diff1.Hours.ToString ("00") + ":" + diff1.Minutes.ToString ("00") + ":" + diff1.Seconds.ToString ("00");
				if (diff1 <= zero) {
					DataSaver.ChallangesInfo.ChallangeProgress [1] = 0;
					DataSaver.GeneralInfo.TeamSelected [2] = false;
					thru1 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [1];
					DataSaver.ChallangesInfo.ChallangeOldDate [1] = System.DateTime.Now;
					DataSaver.ChallangesInfo.ChallengesDataSet [1] = false;
					DataSaver.SaveData ();
				}
			} else {
				ChallengeTimeText [1].text = "CHALLENGE II";
			}

			if (DataSaver.ChallangesInfo.ChallangeProgress [2] == 11) {
				TimeSpan thru2 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [2];
				TimeSpan diff2 = recargaTimeChallenges - thru2;
				ChallengeTimeText [2].text = "" + diff2.Hours.ToString ("00") + ":" + diff2.Minutes.ToString ("00") + ":" + diff2.Seconds.ToString ("00");
				if (diff2 <= zero) {
					DataSaver.ChallangesInfo.ChallangeProgress [2] = 0;
					DataSaver.GeneralInfo.TeamSelected [3] = false;
					thru2 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [2];
					DataSaver.ChallangesInfo.ChallangeOldDate [2] = System.DateTime.Now;
					DataSaver.ChallangesInfo.ChallengesDataSet [2] = false;
					DataSaver.SaveData ();
				}
			} else {
				ChallengeTimeText [2].text = "CHALLENGE III";
			}

			if (DataSaver.ChallangesInfo.ChallangeProgress [3] == 11) {
				TimeSpan thru3 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [3];
				TimeSpan diff3 = recargaTimeChallenges - thru3;
				ChallengeTimeText [3].text = "" + diff3.Hours.ToString ("00") + ":" + diff3.Minutes.ToString ("00") + ":" + diff3.Seconds.ToString ("00");
				if (diff3 <= zero) {
					DataSaver.ChallangesInfo.ChallangeProgress [3] = 0;
					DataSaver.GeneralInfo.TeamSelected [4] = false;
					thru3 = System.DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate [3];
					DataSaver.ChallangesInfo.ChallangeOldDate [3] = System.DateTime.Now;
					DataSaver.ChallangesInfo.ChallengesDataSet [3] = false;
					DataSaver.SaveData ();
				}
			} else {
				ChallengeTimeText [3].text = "CHALLENGE IV";
			}
		}
	}


	/// <summary>
	/// Opens the purchase window for one item. It resets the amount to 1, picks the currency, fills
	/// in the name, description, prices and icons, and sets up the plus and minus buttons. It also
	/// stores the item in actualitemnumber, which ChangeAmount and BuyProcess rely on.
	/// </summary>
	public void StartItemBuyProcess(int itemNumber){

		SA.Analytics.Google.Manager.Client.SendEventHit ("ItemsShopData", "StartedPurchase", itemNames [itemNumber], 1, false);

		itemAmount = 1;


		// Items 0 to 11 are bought with coins and all later items with diamonds; the same split
		// picks the currency in ChangeAmount and BuyProcess.
		if (itemNumber < 12) {
			isCoins = true;
			DiamondImage.sprite = CoinsAndDiamondSprites [1];
		} else {
			isCoins = false;
			DiamondImage.sprite = CoinsAndDiamondSprites [0];
		}

		// For items from 27 up, the top part is hidden, and any {0} placeholder in the description
		// is replaced by a line break through string.Format.
		if (itemNumber >= 27) {
			ItemTopPartForTicketPurchase.gameObject.SetActive (false);
			string FormattedString = string.Format (itemDescriptions [itemNumber], "\n");
			ShopItemDescription.text = "" + FormattedString;
		} else {
			ItemTopPartForTicketPurchase.gameObject.SetActive (true);
			ShopItemDescription.text = "" + itemDescriptions [itemNumber];
		}
		ShopItemName.text = "" + itemText [itemNumber];


		ShopItemCost.text = ""+itemCost [itemNumber] * itemAmount;
		ShopItemAmount.text = ""+itemAmount;
		ShopItemImage.sprite = SmallShopItemSprites [itemNumber];
		actualitemnumber = itemNumber;
		ShopItemSingleCost.text = "" + itemCost [actualitemnumber];

		MinusButton.interactable = false;
		if (isCoins == true) {
			// Plus is enabled only while one more unit is still affordable. With a cost of 50 and
			// 120 coins, amount 1 gives 50 + 50 = 100, which is affordable, while amount 2 gives
			// 150, which is not, so plus turns off.
			if (itemCost [actualitemnumber] * itemAmount + itemCost [actualitemnumber] > DataSaver.GeneralInfo.Coins) {
				PlusButton.interactable = false;
			} else {
				PlusButton.interactable = true;
			}
		} else {
			if (itemCost [actualitemnumber] * itemAmount + itemCost [actualitemnumber] > DataSaver.GeneralInfo.Diamonds) {
				PlusButton.interactable = false;
			} else {
				PlusButton.interactable = true;
			}
		}


		// The small icon follows the inventory groups: 0-3, 4-7, 8-11, 12-17, 18-26, and 27 and up
		// each get their own entry in SmallWhiteIconSprites.
		if (itemNumber < 4) {
			SmallWhiteImage.sprite = SmallWhiteIconSprites [0];
		} 
		if (itemNumber >= 4 && itemNumber < 8) {
			SmallWhiteImage.sprite = SmallWhiteIconSprites [1];
		}
		if (itemNumber >= 8 && itemNumber < 12) {
			SmallWhiteImage.sprite = SmallWhiteIconSprites [2];
		}
		if (itemNumber >= 12 && itemNumber < 18) {
			SmallWhiteImage.sprite = SmallWhiteIconSprites [3];
		}
		if (itemNumber >= 18 && itemNumber < 27) {
			SmallWhiteImage.sprite = SmallWhiteIconSprites [4];
		}
		if (itemNumber >= 27) {
			SmallWhiteImage.sprite = SmallWhiteIconSprites [5];
		}
	}

	/// <summary>
	/// Changes the amount by one and recalculates the total price, then uses the same affordability
	/// test as StartItemBuyProcess to enable or disable the plus button.
	/// </summary>
	public void ChangeAmount(bool increase){
		if (increase == true) {
			itemAmount++;
		} else {
			itemAmount--;
		}
		ShopItemCost.text = ""+itemCost [actualitemnumber] * itemAmount;
		ShopItemAmount.text = ""+itemAmount;
		if (itemAmount == 1) {
			MinusButton.interactable = false;
		} else {
			MinusButton.interactable = true;
		}

		if (isCoins == true) {
			if (itemCost [actualitemnumber] * itemAmount + itemCost [actualitemnumber] > DataSaver.GeneralInfo.Coins) {
				PlusButton.interactable = false;
			} else {
				PlusButton.interactable = true;
			}
		} else {
			if (itemCost [actualitemnumber] * itemAmount + itemCost [actualitemnumber] > DataSaver.GeneralInfo.Diamonds) {
				PlusButton.interactable = false;
			} else {
				PlusButton.interactable = true;
			}
		}
	}


	/// <summary>
	/// Pays for itemAmount units of actualitemnumber in the chosen currency, adds them to the
	/// inventory, saves and refreshes every count. Without enough coins, it offers a diamond
	/// conversion instead; without enough diamonds, it only shows the shortfall.
	/// </summary>
	public void BuyProcess(){
		if (isCoins == true) {
			if (itemCost [actualitemnumber] * itemAmount <= DataSaver.GeneralInfo.Coins) {
				DataSaver.GeneralInfo.Coins -= (itemCost [actualitemnumber] * itemAmount);
				DataSaver.Inventory [actualitemnumber] += itemAmount;
				DataSaver.SaveData ();
				UpdateItemsData ();
				UpdateShopItemsData ();
				UpdateStartData ();
				NSendMessageToUser ("MESSAGE", "You have succesfully purchased\n"+itemAmount+" '" + itemNames [actualitemnumber]+"'", "Ok");
				// Ticket items, from 27 up, are also handed to TicketSpawnerr with the bought
				// amount, besides being counted in the inventory.
				if (actualitemnumber >= 27) {
					TicketSpawnerr.AddTickets (actualitemnumber, itemAmount);
				}

				SA.Analytics.Google.Manager.Client.SendEventHit ("ItemsShopData", "PurchaseDone", itemNames [actualitemnumber], itemAmount, false);

			} else {
				// When the shortfall is a whole number, the comparison is false and one coin is
				// added: 3 items at 50 with 120 coins is a 30-coin shortfall, so 31 coins are
				// asked for.
				int coinsNeeded = 0;

				if ((itemAmount * itemCost [actualitemnumber] - DataSaver.GeneralInfo.Coins) < Mathf.Round((itemAmount * itemCost [actualitemnumber] - DataSaver.GeneralInfo.Coins))) {
					coinsNeeded = Mathf.RoundToInt ((itemAmount * itemCost [actualitemnumber] - DataSaver.GeneralInfo.Coins));
				} else {
					coinsNeeded = Mathf.RoundToInt ((itemAmount * itemCost [actualitemnumber] - DataSaver.GeneralInfo.Coins)) + 1;
				}


				int transformInDiamonds = 0;

				// diamondValue is diamonds per coin. As with the coins above, a product that rounds
				// up is charged its rounding; otherwise one more is added. At 0.1, 31 coins give
				// 3.1, which costs 4 diamonds, and 38 coins give 3.8, which also costs 4.
				if (coinsNeeded * diamondValue < Mathf.RoundToInt (coinsNeeded * diamondValue)) {
					transformInDiamonds = Mathf.RoundToInt (coinsNeeded * diamondValue);
				} else {
					transformInDiamonds = Mathf.RoundToInt (coinsNeeded * diamondValue) + 1;
				}

				// The window shows the diamond and coin amounts as text; DoConversion reads them
				// back from those texts, so they must stay plain integers.
				GoldConversionWindow.SetActive (true);
				GCWDiamonds.text = "" + transformInDiamonds;
				GCWCoins.text = "" + coinsNeeded;
				GCWDetails.text = "Do you want to convert " + GCWDiamonds.text + " diamonds to " + GCWCoins.text + " coins?";

			}
		} else {
			if (itemCost [actualitemnumber] * itemAmount <= DataSaver.GeneralInfo.Diamonds) {
				DataSaver.GeneralInfo.Diamonds -= (itemCost [actualitemnumber] * itemAmount);
				DataSaver.Inventory [actualitemnumber] += itemAmount;
				DataSaver.SaveData ();
				UpdateItemsData ();
				UpdateShopItemsData ();
				UpdateStartData ();
				NSendMessageToUser ("MESSAGE", "You have succesfully purchased\n"+itemAmount+" '" + itemNames [actualitemnumber]+"'", "Ok");
				if (actualitemnumber >= 27) {
					TicketSpawnerr.AddTickets (actualitemnumber, itemAmount);
				}
				SA.Analytics.Google.Manager.Client.SendEventHit ("ItemsShopData", "PurchaseDone", itemNames [actualitemnumber], itemAmount, false);

			} else {
				NSendMessageToUser ("MESSAGE", "You need " + (itemAmount*itemCost[actualitemnumber] - DataSaver.GeneralInfo.Diamonds) + " more diamonds to proceed with this purchase","Ok");
			}
		}

	}

	/// <summary>
	/// Converts using the two numbers shown in the conversion window. It takes the diamonds and
	/// adds the coins only if the player has enough diamonds, and closes the window either way.
	/// int.Parse throws on text that is not an integer.
	/// </summary>
	public void DoConversion(){
		
		if (int.Parse (GCWDiamonds.text) <= DataSaver.GeneralInfo.Diamonds) {
			DataSaver.GeneralInfo.Diamonds -= int.Parse (GCWDiamonds.text);
			DataSaver.GeneralInfo.Coins += int.Parse (GCWCoins.text);
			DataSaver.SaveData ();
			GoldConversionWindow.SetActive (false);
			UpdateStartData ();

		} else {
			NSendMessageToUser ("MESSAGE", "You need " + (int.Parse(GCWDiamonds.text) - DataSaver.GeneralInfo.Diamonds) + " more diamonds to proceed with this purchase","Ok");
			GoldConversionWindow.SetActive (false);
		}
	}

	/// <summary>
	/// Inventory groups are health 0-3, resurrection 4-7, energy 8-11, experience 12-17, power-ups
	/// 18-26 and lottery tickets 27-32. UpdateShopItemsData uses the same groups.
	/// </summary>
	public void UpdateItemsData(){
		HealthItemsText.text = "" + (DataSaver.Inventory [0] + DataSaver.Inventory [1] + DataSaver.Inventory [2] + DataSaver.Inventory [3]);
		ResurrectionItemsText.text = "" + (DataSaver.Inventory [4] + DataSaver.Inventory [5] + DataSaver.Inventory [6] + DataSaver.Inventory [7]);
		ExpItemsText.text = "" + (DataSaver.Inventory [12] + DataSaver.Inventory [13] + DataSaver.Inventory [14] + DataSaver.Inventory [15] + DataSaver.Inventory [16] + DataSaver.Inventory [17]);
		EnergyItemsText.text = "" + (DataSaver.Inventory [8] + DataSaver.Inventory [9] + DataSaver.Inventory [10] + DataSaver.Inventory [11]);
		PowerUpsItemsText.text = "" + (DataSaver.Inventory [18] + DataSaver.Inventory [19] + DataSaver.Inventory [20] + DataSaver.Inventory [21] + DataSaver.Inventory [22] +
		DataSaver.Inventory [23] + DataSaver.Inventory [24] + DataSaver.Inventory [25] + DataSaver.Inventory [26]);
		LotteryItemsText.text = "" + (DataSaver.Inventory [27] + DataSaver.Inventory [28] + DataSaver.Inventory [29] + DataSaver.Inventory [30] + DataSaver.Inventory [31] + DataSaver.Inventory [32]);
	}

	public void UpdateShopItemsData(){
		SHealthItemsText.text = "" + (DataSaver.Inventory [0] + DataSaver.Inventory [1] + DataSaver.Inventory [2] + DataSaver.Inventory [3]);
		SResurrectionItemsText.text = "" + (DataSaver.Inventory [4] + DataSaver.Inventory [5] + DataSaver.Inventory [6] + DataSaver.Inventory [7]);
		SExpItemsText.text = "" + (DataSaver.Inventory [12] + DataSaver.Inventory [13] + DataSaver.Inventory [14] + DataSaver.Inventory [15] + DataSaver.Inventory [16] + DataSaver.Inventory [17]);
		SEnergyItemsText.text = "" + (DataSaver.Inventory [8] + DataSaver.Inventory [9] + DataSaver.Inventory [10] + DataSaver.Inventory [11]);
		SPowerUpsItemsText.text = "" + (DataSaver.Inventory [18] + DataSaver.Inventory [19] + DataSaver.Inventory [20] + DataSaver.Inventory [21] + DataSaver.Inventory [22] +
		DataSaver.Inventory [23] + DataSaver.Inventory [24] + DataSaver.Inventory [25] + DataSaver.Inventory [26]);
		SLotteryItemsText.text = "" + (DataSaver.Inventory [27] + DataSaver.Inventory [28] + DataSaver.Inventory [29] + DataSaver.Inventory [30] + DataSaver.Inventory [31] + DataSaver.Inventory [32]);
	}

	/// <summary>
	/// Redraws the whole menu from DataSaver: name, picture, currencies, rating, volumes, level and
	/// experience bars, character slots, achievements, profile picture unlocks, the ticket notice
	/// and the game mode overlays. It saves at the end, so each call persists any values it
	/// derived, such as PlayerLevel and ActiveCharSlots.
	/// </summary>
	public void UpdateStartData(){
		
		PlayerName.text = DataSaver.GeneralInfo.PlayerName;
		PlayerNameFighters.text = DataSaver.GeneralInfo.PlayerName;
		PlayerImage.sprite = PlayerImagesSprites[DataSaver.GeneralInfo.ActualProfilePicture];


		Coins.text = "" + DataSaver.GeneralInfo.Coins;
		Diamonds.text = "" + DataSaver.GeneralInfo.Diamonds;

		FightersCoins.text = "" + DataSaver.GeneralInfo.Coins;
		FightersDiamonds.text = "" + DataSaver.GeneralInfo.Diamonds;

		PlayerElo.text = "" + DataSaver.GeneralInfo.PlayerElo;

		ProfilePictureFighters.sprite = PlayerImagesSprites [DataSaver.GeneralInfo.ActualProfilePicture];


		SoundsSlider.value = DataSaver.GeneralInfo.soundsFX;
		MusicSlider.value = DataSaver.GeneralInfo.musicFX;
		int ExpLevel = DataSaver.GeneralInfo.PlayerExp;
		// Each entry is the experience for one step, and steps are consumed in order. With [100,
		// 200, 400] and 350 experience, the level reaches 2 and the bar shows 50/400. Below the
		// first entry, PlayerLevel and the level texts are left as they were. At the top level,
		// with no next step, the bar is measured against the last entry.
		for (int i = 0; i < RequiredExpToLevel.Length; i++) {
			if (ExpLevel >= RequiredExpToLevel [i]) {
				DataSaver.GeneralInfo.PlayerLevel = i + 1;
				ExpLevel -= RequiredExpToLevel [i];
				int nextStep = Mathf.Min (DataSaver.GeneralInfo.PlayerLevel, RequiredExpToLevel.Length - 1);
			
				LevelTextFighters.text = "LEVEL " + DataSaver.GeneralInfo.PlayerLevel;
				ExpBarFighters.fillAmount = (float)Mathf.Abs (ExpLevel) / (float)RequiredExpToLevel [nextStep];
				ExpTextFighters.text = "" + Mathf.Abs (ExpLevel) + "/" + RequiredExpToLevel [nextStep];

				PlayerLevel.text = "LEVEL " + DataSaver.GeneralInfo.PlayerLevel;
				PlayerExp.text = "" + Mathf.Abs (ExpLevel) + "/" + RequiredExpToLevel [nextStep];
				PlayerExpBar.fillAmount = (float)Mathf.Abs (ExpLevel) / (float)RequiredExpToLevel [nextStep];
			}
		}

		// With requirements [0, 3, 6] and level 4, the first two entries are reached and
		// ActiveCharSlots becomes 2; the last reached index wins, so the list is read in order.
		for (int i = 0; i < LevelToUnlockSlots.Length; i++) {
			if (DataSaver.GeneralInfo.PlayerLevel >= LevelToUnlockSlots [i]) {
				DataSaver.GeneralInfo.ActiveCharSlots = i+1;
			}
		}

		// AchievementCollected is the tier already paid out, from 0 to 3. Below 3, the progress
		// text is capped at the current tier's target, the bar shows tier / 3 (tier 1 gives about
		// 0.33), and reaching the target marks the achievement collectable and turns on its alarm.
		for (int i = 0; i < 12; i++) {
			
			if (DataSaver.GeneralInfo.AchievementCollected [i] < 3) {
				AchievementsLvl [i] = DataSaver.GeneralInfo.AchievementCollected [i];
				if (AchievementsReq [i].Reqs [AchievementsLvl [i]] > DataSaver.GeneralInfo.AchievementsData [i]) {
					AchievementsProgressTexts [i].text = "" + DataSaver.GeneralInfo.AchievementsData [i] + "/" + AchievementsReq [i].Reqs [AchievementsLvl [i]];
				} else {
					AchievementsProgressTexts [i].text = "" + AchievementsReq [i].Reqs [AchievementsLvl [i]] + "/" + AchievementsReq [i].Reqs [AchievementsLvl [i]];	
				}
				AchievementsBars [i].fillAmount = (float)AchievementsLvl [i] / 3;

				if (DataSaver.GeneralInfo.AchievementsData [i] >= AchievementsReq [i].Reqs [AchievementsLvl [i]]) {
					isCollectable [i] = true;
					// Alarms are only switched on here; UpdateStartData never switches the general
					// alarms off.
					for (int k = 0; k < GeneralAlarms.Length; k++) {
						GeneralAlarms [k].SetActive (true);
					}
					AlarmAchievement [i].SetActive (true);
				} else {
					isCollectable [i] = false;
				}
			} else {
				AchievementsProgressTexts [i].text = "" + AchievementsReq [i].Reqs [AchievementsLvl [i]] + "/" + AchievementsReq [i].Reqs [2];
				AchievementsBars [i].fillAmount = 1;
				AchievementReward.text = "Done";
			}

			// Called once per achievement, so when the loop ends the detail panel and
			// selectedAchievement point at achievement 11.
			AchievementDataUpdate (i);
		}

		// Fifteen profile pictures are checked; each one whose level is reached shows its sprite
		// and hides its first two child objects.
		for (int i = 0; i < 15; i++) {
			if (DataSaver.GeneralInfo.PlayerLevel >= LevelReqForPicture [i]) {
				ProfilePictureImages [i].sprite  = PlayerImagesSprites [i];
				ProfilePictureImages [i].transform.GetChild (0).gameObject.SetActive (false);
				ProfilePictureImages [i].transform.GetChild (1).gameObject.SetActive (false);
			}
		}

		// The notice is visible when any ticket items (inventory 27 to 32) are held.
		if (DataSaver.Inventory [27] + DataSaver.Inventory [28] + DataSaver.Inventory [29] + DataSaver.Inventory [30] + DataSaver.Inventory [31] + DataSaver.Inventory [32] > 0) {
			TicketNotificationTxt.text = "!";
			TicketNotificationTxt.transform.parent.gameObject.SetActive (true);
		} else {
			TicketNotificationTxt.transform.parent.gameObject.SetActive (false);
		}

		// Overlay 0 stays active below level 2 and overlay 1 below level 3.
		if (DataSaver.GeneralInfo.PlayerLevel < 2) {
			UnlockableGameModes [0].SetActive (true);
		} else {
			UnlockableGameModes [0].SetActive (false);
		}
		if (DataSaver.GeneralInfo.PlayerLevel < 3) {
			UnlockableGameModes [1].SetActive (true);
		} else {
			UnlockableGameModes [1].SetActive (false);
		}



		DataSaver.SaveData ();
	}

	/// <summary>
	/// Stores the volume of whichever slider changed; the menu music volume always follows the
	/// music slider.
	/// </summary>
	public void SfxData(bool Sound){
		if (Sound) {
			DataSaver.GeneralInfo.soundsFX = SoundsSlider.value;
		} else {
			DataSaver.GeneralInfo.musicFX = MusicSlider.value;
		}
		MenuAudio.volume = MusicSlider.value;
	}




	/// <summary>
	/// Fills the shared detail panel for one achievement and selects it for CollectAchievement. The
	/// collect button and alarm follow isCollectable, and at tier 3 or above the panel shows the
	/// final target and "Done" instead.
	/// </summary>
	public void AchievementDataUpdate(int achievementNumber){
		AchievementTitle.text = AchievementsTitles [achievementNumber];
		AchievementDetailsText.text = AchievementsDetails1 [achievementNumber] + " " + AchievementsReq [achievementNumber].Reqs [AchievementsLvl [achievementNumber]]+
		" " + AchievementsDetails2 [achievementNumber];
		AchievementReward.text = ""+AchievementsReq[achievementNumber].Rews [AchievementsLvl [achievementNumber]];
		if (isCollectable [achievementNumber]) {
			AchievCollect.gameObject.SetActive (true);
			AlarmAchievement [achievementNumber].SetActive (true);
		} else {
			AchievCollect.gameObject.SetActive (false);
			AlarmAchievement [achievementNumber].SetActive (false);
		}
		if (DataSaver.GeneralInfo.AchievementCollected [achievementNumber] >= 3) {
			AchievCollect.gameObject.SetActive (false);
			AlarmAchievement [achievementNumber].SetActive (false);
			AchievementDetailsText.text = AchievementsDetails1 [achievementNumber] + " " + AchievementsReq [achievementNumber].Reqs [2] +
			" " + AchievementsDetails2 [achievementNumber];
			AchievementReward.text = "Done";
		}
		selectedAchievement = achievementNumber;
	}

	/// <summary>
	/// Pays the diamond reward for the current tier of the selected achievement, then moves it up
	/// one tier and redraws it.
	/// </summary>
	public void CollectAchievement(){
		DataSaver.GeneralInfo.Diamonds += AchievementsReq [selectedAchievement].Rews [DataSaver.GeneralInfo.AchievementCollected [selectedAchievement]];
		DataSaver.GeneralInfo.AchievementCollected [selectedAchievement]++;
		AchievementDataUpdate (selectedAchievement);
		if (DataSaver.GeneralInfo.AchievementCollected [selectedAchievement] < AchievementsLvl [selectedAchievement]) {
			AchievCollect.gameObject.SetActive (true);
		} else {
			AchievCollect.gameObject.SetActive (false);

		}

		// The rate window opens on every collection. UpdateStartData moves the selection to the
		// last achievement, so the collected one is selected again after it.
		RateWindow.SetActive (true);
		int collected = selectedAchievement;
		UpdateStartData ();
		AchievementDataUpdate (collected);

	}

	/// <summary>
	/// Changes the profile picture only when the player level meets that picture's requirement;
	/// otherwise a message names the level that unlocks it.
	/// </summary>
	public void ChangePicture(int pictureNumber){
		if(LevelReqForPicture[pictureNumber] <= DataSaver.GeneralInfo.PlayerLevel){
			DataSaver.GeneralInfo.ActualProfilePicture = pictureNumber;
			UpdateStartData ();
			SendMessageToUser ("MESSAGE", "Icon changed", "OK");
			DataSaver.SaveData ();
		}
		else{
			SendMessageToUser ("MESSAGE", "ICON LOCKED\n\nUnlock this picture at level "+LevelReqForPicture[pictureNumber], "OK");
		}

	}

	public void ChangeNameClicked(){
		if (DataSaver.GeneralInfo.ChangedName == false) {
			ChangeNameCost.text = "FREE (first time only)";
		} else {
			ChangeNameCost.text = "" + CostForChangeName;
		}
	}

	/// <summary>
	/// The first change is free and sets ChangedName; later changes need CostForChangeName
	/// diamonds. An empty input is stored as an empty name.
	/// </summary>
	public void ChangeNameConfirmed(){
		if (DataSaver.GeneralInfo.ChangedName == false) {
			DataSaver.GeneralInfo.PlayerName = "" + ChangeNameInput.text;
			DataSaver.GeneralInfo.ChangedName = true;
			UpdateStartData ();
			SendMessageToUser ("MESSAGE", "You have succesfully changed your Player Name", "Ok");
			DataSaver.SaveData ();
		} else if (DataSaver.GeneralInfo.Diamonds >= CostForChangeName) {
			DataSaver.GeneralInfo.PlayerName = "" + ChangeNameInput.text;
			DataSaver.GeneralInfo.ChangedName = true;
			DataSaver.GeneralInfo.Diamonds -= CostForChangeName;
			UpdateStartData ();
			SendMessageToUser ("MESSAGE", "You have succesfully changed your Player Name", "Ok");
			DataSaver.SaveData ();
		} else if (DataSaver.GeneralInfo.Diamonds < CostForChangeName) {
			SendMessageToUser ("MESSAGE", "You need "+Mathf.Abs (CostForChangeName-DataSaver.GeneralInfo.Diamonds)+" more diamonds to change your player name", "Ok");
		}

	}

	public void ChangeSounds(){
	

	}

	/// <summary>
	/// Shows text in the message panel reached through the menu animator; NSendMessageToUser below
	/// fills a separate window that is switched on directly.
	/// </summary>
	public void SendMessageToUser(string Title, string Message, string ButtonString){
		MotorAnimations.CallAnimationBool ("Message");
		MessageTitle.text = "" + Title;
		MessageDetails.text = "" + Message;
		MessageButton.GetComponentInChildren<Text> ().text = "" + ButtonString;


	}

	public void NSendMessageToUser(string Title, string Message, string ButtonString){
		NMessageWindow.SetActive (true);
		NMessageTitle.text = "" + Title;
		NMessageDetails.text = "" + Message;
		NMessageButton.GetComponentInChildren<Text> ().text = "" + ButtonString;
	}

	public void LoadMyScene(){
		StartCoroutine (LoadNextScene ());
	}

	/// <summary>
	/// Turns on the loading screen and loads the TrainingRoom scene asynchronously, yielding every
	/// frame until it is done.
	/// </summary>
	IEnumerator LoadNextScene(){
		LoadingScreen.SetActive (true);
		AsyncOperation async = SceneManager.LoadSceneAsync ("TrainingRoom");
		while (!async.isDone) {
			yield return null;
		}
	}

	/// <summary>
	/// Adds one to the character's _currEnergy. When the count was 0, OldDate is stamped with the
	/// current time first, marking when that count began.
	/// </summary>
	public void EnergyRemoval (int CharInt){
		if(DataSaver.CharsData._currEnergy[CharInt] == 0){
			DataSaver.CharsData.OldDate [CharInt] = DateTime.Now;

		}
		DataSaver.CharsData._currEnergy [CharInt]++;
		}



	/// <summary>
	/// Waits half a second, then opens the rewards panel.
	/// </summary>
	IEnumerator GiveRewards(){
		yield return new WaitForSeconds (0.5f);
		MotorAnimations.CallAnimationBool ("Rewards");
	}

	/// <summary>
	/// Walks the roster grid in sibling order, treating child i as character i. Each unlocked
	/// character gets a border stretched over its slot, framed by the sprite for its base stars,
	/// and is set up through UnlockAndSet.
	/// </summary>
	public void UpdateCharacters(){
		int i = 0;
		foreach (Transform child in ParentContainer.transform) {
			if (i < CharsData.Unlocked.Length) {
				if (CharsData.Unlocked [i] == true) {
					GameObject NewBorder = Instantiate (border);
					NewBorder.transform.SetParent (child.transform);
					NewBorder.transform.localScale = new Vector3 (1, 1, 1);
					NewBorder.GetComponent<RectTransform> ().anchorMax = new Vector2 (1, 1);
					NewBorder.GetComponent<RectTransform> ().anchorMin = new Vector2 (0, 0);
					NewBorder.GetComponent<RectTransform> ().offsetMax = new Vector2 (0, 0);
					NewBorder.GetComponent<RectTransform> ().offsetMin = new Vector2 (0, 0);
					NewBorder.GetComponent<Image> ().sprite = Marcos [AllChars.baseStars [i]];
					child.GetComponent<CharDataFighters> ().UnlockAndSet (i);
					// The move out and back runs after the end of the frame, once this loop has
					// finished.
					StartCoroutine (UpdateCharsFix (child));
				}
			}
			i++;
		}
	}

	/// <summary>
	/// Selects the current last child of the roster grid, with firstone cleared before Select is
	/// called.
	/// </summary>
	public void FightersCallLastChild(){
		ParentContainer.transform.GetChild (ParentContainer.transform.childCount - 1).GetComponent<CharDataFighters> ().firstone = false;
		ParentContainer.transform.GetChild (ParentContainer.transform.childCount - 1).GetComponent<CharDataFighters> ().Select ();
	}


	/// <summary>
	/// Moving the slot up to the grid's parent and back through SetParent leaves it as the last
	/// sibling of the grid.
	/// </summary>
	IEnumerator UpdateCharsFix(Transform child){
		yield return new WaitForEndOfFrame ();
		Transform anotherparent = child.parent;
		child.transform.SetParent (child.transform.parent.parent);
		child.transform.SetParent (anotherparent);
	}


	/// <summary>
	/// Unlocks one new character into the first slot of the grid. It queues that slot in
	/// CharsUnlock.CharsToAnim, adds a border, moves it to the end of the sibling list and sets its
	/// scale to zero, so it stays invisible until something scales it back up.
	/// </summary>
	public void UpdateOneChar(int CharToUnlock){
		ParentContainer.GetComponent<CharsUnlock> ().CharsToAnim.Add (ParentContainer.transform.GetChild (0));
		Transform LastChild = ParentContainer.transform.GetChild (0);
		Transform FirstParent = LastChild.parent;
		GameObject NewBorder = Instantiate (border);
		Debug.Log (LastChild.name);
		NewBorder.transform.SetParent (LastChild.transform);
		NewBorder.transform.localScale = new Vector3 (1, 1, 1);
		NewBorder.GetComponent<RectTransform> ().anchorMax = new Vector2 (1, 1);
		NewBorder.GetComponent<RectTransform> ().anchorMin = new Vector2 (0, 0);
		NewBorder.GetComponent<RectTransform> ().offsetMax = new Vector2 (0, 0);
		NewBorder.GetComponent<RectTransform> ().offsetMin = new Vector2 (0, 0);
		NewBorder.GetComponent<Image> ().sprite = Marcos [AllChars.baseStars [CharToUnlock]];
		LastChild.GetComponent<CharDataFighters> ().UnlockAndSet (CharToUnlock);
		LastChild.transform.SetParent (LastChild.transform.parent.parent);
		LastChild.transform.SetParent (FirstParent);
		LastChild.transform.localScale = new Vector3 (0, 0, 0);


	}

	public void StartUnlockingNewChars(){
		StartCoroutine (CallNewFightersAnimations ());
	}

	/// <summary>
	/// Starts CharsUnlock.AnimateChars on the roster container 0.3 seconds after
	/// StartUnlockingNewChars is called.
	/// </summary>
	IEnumerator CallNewFightersAnimations(){
		yield return new WaitForSeconds (0.3f);
		StartCoroutine (ParentContainer.GetComponent<CharsUnlock> ().AnimateChars ());
	}


	/// <summary>
	/// Opens the store page through Application.OpenURL.
	/// </summary>
	public void RateGame(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
	}

	/// <summary>
	/// Three parallel integer arrays per ticket, edited in the Inspector; the Range attribute
	/// limits each OcuppingSlots entry to 0-16 there.
	/// </summary>
	[Serializable]
	public class TicketData{
		[Tooltip ("[TicketQuality]\n[\n0-Diamonds\n1-Coins\n2-Health\n3-Revival\n4-Energy\n5-Exp\n6-1*Chars\n7-2*Chars\n8-3*Chars\n9-4*Chars]")][Range(0,16)]
		public int[] OcuppingSlots;

		[Tooltip ("[TicketQuality]\n[\n0-Diamonds\n1-Coins\n2-Health\n3-Revival\n4-Energy\n5-Exp\n6-1*Chars\n7-2*Chars\n8-3*Chars\n9-4*Chars]")]
		public int[] ItemMaxGrade;

		[Tooltip ("[TicketQuality]\n[\n0-Diamonds\n1-Coins\n2-Health\n3-Revival\n4-Energy\n5-Exp\n6-1*Chars\n7-2*Chars\n8-3*Chars\n9-4*Chars]")]
		public int[] ItemMinGrade;

	}

	/// <summary>
	/// Per-tier targets (Reqs) and diamond payouts (Rews) for one achievement, indexed by tier 0 to
	/// 2; Reqs[2] is also shown as the final target once all tiers are collected.
	/// </summary>
	[Serializable]
	public class AchievementsReqs{
		public int[] Reqs;
		public int[] Rews;
	}

	[Serializable]
	public class RandomSpeechStrings{
		public string[] Part;
	}
}
