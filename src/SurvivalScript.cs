/*
 * Runs the survival screen. CheckStartSurvival plays a menu animation and calls StartSurvival.
 * StartSurvival enters survival mode, rewires the back and play buttons to StopSurvival, shows the
 * round and next reward, and ends the run if every team character is dead. Rewards are rolled once
 * by CheckOrSetRewards and saved in DataSaver.SurvivalData.SurvivalRewards. UpdateRewards,
 * ActualRewardInCircle and SendTip read them as indices into the item sprite, text and description
 * arrays of ItemsData.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalScript : MonoBehaviour {


    public GameObject Enemies;
    public Button BackButton;
    public Button PlayButton;
    public AnimatorControl AnimationControll;
    public Image[] RewardItems;
    public DefaultMenuFunctions ItemsData;

    public GameObject[] ItemsToActivate;
    public Image CircleItem;
    public Text CircleText;

    public TipScript Tip;
    public Button ExtrasButton;
    public Sprite[] ButtonSprites;

    /// <summary>
    /// Item index of the upcoming milestone reward, written by ActualRewardInCircle.
    /// </summary>
    public int nextReward;

    /// <summary>
    /// Team character views; StartSurvival counts their isDead flags to detect a lost run.
    /// </summary>
    public DragHandeler[] Characters;

    public void CheckStartSurvival()
    {
        // TeamSelected[5] marks a saved survival team. Without one the team-choice animation
        // plays, otherwise the survival animation, and StartSurvival follows in both cases.
        if (!DataSaver.GeneralInfo.TeamSelected[5])
        {
            AnimationControll.CallAnimationBool("ChoseTeam");
            StartSurvival();
        }
        else
        {
            AnimationControll.CallAnimationBool("Survival");
            StartSurvival();
        }
    }

    public void StartSurvival()
    {
        Enemies.GetComponent<Animation>().Play();
        // The mode is set here, before the buttons are wired, because StopSurvival only acts while
        // SelectedGameMode is SurvivalMode.
        DataSaver.SelectedGameMode = DataSaver.GameModes.SurvivalMode;
        Enemies.GetComponent<EnemyDataSurvival>().SetEnemies();
        // Both buttons close survival mode. The listeners of an earlier entry are removed first.
        BackButton.onClick.RemoveAllListeners();
        PlayButton.onClick.RemoveAllListeners();
        BackButton.onClick.AddListener(() =>
        {
            StopSurvival();
        });
        PlayButton.onClick.AddListener(() =>
        {
            StopSurvival();
        });
        ItemsToActivate[0].SetActive(true);
        ItemsToActivate[1].SetActive(true);
        ItemsToActivate[1].GetComponent<Text>().text = "Round " + DataSaver.SurvivalFight;
        ActualRewardInCircle();
        //function to check if survival is currently lost
        int deadChars = 0;
        // Every entry of Characters is counted, while the loss check below compares against
        // ActiveCharSlots.
        for (int j = 0; j < Characters.Length; j++)
        {
            if (Characters[j].isDead)
            {
                deadChars++;
            }
        }
        Debug.Log("Dead" + deadChars + "CharSlots"+DataSaver.GeneralInfo.ActiveCharSlots);
        // The saved-team condition keeps a run with no chosen team from counting as lost.
        if (deadChars == DataSaver.GeneralInfo.ActiveCharSlots && DataSaver.GeneralInfo.TeamSelected[5])//if every character is dead at survival mode
        {
            ItemsData.SendMessageToUser("SURVIVAL LOST", "You have lost survival", "OK");
            ItemsData.MessageButton.onClick.RemoveAllListeners();
            // Two listeners are added, so one press runs the go-back step of both MotorAnimations
            // and SecondaryAnimator.
            ItemsData.MessageButton.onClick.AddListener(() =>
            {
                ItemsData.MotorAnimations.GoBackButton();
            });
            ItemsData.MessageButton.onClick.AddListener(() =>
            {
                ItemsData.SecondaryAnimator.GoBackButton();
            });
            ItemsData.ButtonsToDisableOnStart[0].enabled = true;
            ItemsData.ButtonsToDisableOnStart[1].enabled = true;
            ItemsData.SurvivalButton.interactable = false;
            ItemsData.SurvivalLockInButton.SetActive(true);
            DataSaver.CharsData._currHP_left_Enemy[5] = 0;
            DataSaver.GeneralInfo.SurvivalLost = true;
            // The loss time is saved as local time along with the SurvivalLost flag.
            DataSaver.GeneralInfo.SurvivalLostAt = System.DateTime.Now;
            for (int x = 0; x < DataSaver.GeneralInfo.ActiveCharSlots; x++)//make characters unusable
            {
                // UsingChars from index 30 holds the survival team, so each member's entry in
                // _currHP_left is set to 0.
                DataSaver.CharsData._currHP_left[DataSaver.GeneralInfo.UsingChars[30+x]] = 0;
            }
            DataSaver.SaveData();
        }
    }

    public void StopSurvival()
    {
        // Outside survival mode this does nothing, so pressing back or play twice plays the exit
        // animation once per entry.
        if(DataSaver.SelectedGameMode == DataSaver.GameModes.SurvivalMode)
        {
            Enemies.GetComponent<Animation>().Play("SurvivalModeOut");
            ItemsToActivate[0].SetActive(false);
            ItemsToActivate[1].SetActive(false);
        }
    }

    public void ActivateAndDesactivateExtras()
    {
        // Listeners are cleared in both branches. In survival the extras button only shows a tip;
        // in other modes no listener is added here.
        if (DataSaver.SelectedGameMode == DataSaver.GameModes.SurvivalMode)
        {
            ExtrasButton.onClick.RemoveAllListeners();
            ExtrasButton.onClick.AddListener(() =>
            {
                Tip.SetTip("YOU CANNOT USE ITEMS IN SURVIVAL MODE...\n(thats why we call it survival...)");
            });
            ExtrasButton.GetComponent<Image>().sprite = ButtonSprites[0];
        }
        else
        {
            ExtrasButton.onClick.RemoveAllListeners();
            ExtrasButton.GetComponent<Image>().sprite = ButtonSprites[1];
        }
    }

    public void CheckOrSetRewards()
    {
        // The roll happens once and is saved with SurvivalRewardsSet. Later calls only refresh the
        // display, so rewards stay fixed across sessions.
        if(!DataSaver.SurvivalData.SurvivalRewardsSet)
        {
            // Random.Range with int bounds excludes the maximum, so this gives 0, 1 or 2, and
            // Range(9, 11) below gives 9 or 10.
            DataSaver.SurvivalData.SurvivalRewards[0] = UnityEngine.Random.Range(0, 3);

            DataSaver.SurvivalData.SurvivalRewards[1] = UnityEngine.Random.Range(9, 15);
            DataSaver.SurvivalData.SurvivalRewards[2] = UnityEngine.Random.Range(10, 15);

            DataSaver.SurvivalData.SurvivalRewards[3] = UnityEngine.Random.Range(15, 23);
            DataSaver.SurvivalData.SurvivalRewards[4] = UnityEngine.Random.Range(16, 26);

            DataSaver.SurvivalData.SurvivalRewards[5] = UnityEngine.Random.Range(24, 30);
            DataSaver.SurvivalData.SurvivalRewards[6] = UnityEngine.Random.Range(27, 30);

            DataSaver.SurvivalData.SurvivalRewards[7] = UnityEngine.Random.Range(9, 11);
            DataSaver.SurvivalData.SurvivalRewards[8] = UnityEngine.Random.Range(9, 11);
            DataSaver.SurvivalData.SurvivalRewards[9] = UnityEngine.Random.Range(9, 11);

            DataSaver.SurvivalData.SurvivalRewards[10] = UnityEngine.Random.Range(27, 30);

            // Slots 11 to 14 always hold the same item indices and are not rolled.
            DataSaver.SurvivalData.SurvivalRewards[11] = 17;
            DataSaver.SurvivalData.SurvivalRewards[12] = 11;
            DataSaver.SurvivalData.SurvivalRewards[13] = 31;
            DataSaver.SurvivalData.SurvivalRewards[14] = 32;

            DataSaver.SurvivalData.SurvivalRewardsSet = true;
            DataSaver.SaveData();
            UpdateRewards();
        }
        else
        {
            UpdateRewards();
        }
        
    }

    private void UpdateRewards()
    {
        // RewardItems[i] shows SurvivalRewards[i], so RewardItems cannot be longer than the
        // rewards array. Child 1 of each image holds its label.
        for (int i = 0; i < RewardItems.Length; i++)
        {
            RewardItems[i].sprite = ItemsData.ShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[i]];
            RewardItems[i].transform.GetChild(1).GetComponent<Text>().text = ItemsData.itemText[DataSaver.SurvivalData.SurvivalRewards[i]];
        }
    }

    private void ActualRewardInCircle()
    {
        // Each round range maps to the next milestone and its reward slot. Milestones rise by 5 up
        // to round 25, by 10 up to 75, then by 15 up to 150. Round 37 falls in 35–45, so slot 6 is
        // shown with text 45. Rounds of 150 or more match no range and leave the previous sprite,
        // text and nextReward unchanged.
        int round = DataSaver.SurvivalFight;
        // Rounds below 5, negatives included, show the first reward at milestone 5.
        if (round < 5)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[0]];
            CircleText.text = "" + 5;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[0];
        }
        if (round >= 5 && round < 10)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[1]];
            CircleText.text = "" + 10;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[1];
        }
        if (round >= 10 && round < 15)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[2]];
            CircleText.text = "" + 15;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[2];
        }
        if (round >= 15 && round < 20)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[3]];
            CircleText.text = "" + 20;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[3];
        }
        if (round >= 20 && round < 25)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[4]];
            CircleText.text = "" + 25;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[4];
        }
        if (round >= 25 && round < 35)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[5]];
            CircleText.text = "" + 35;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[5];
        }
        if (round >= 35 && round < 45)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[6]];
            CircleText.text = "" + 45;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[6];
        }
        if (round >= 45 && round < 55)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[7]];
            CircleText.text = "" + 55;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[7];
        }
        if (round >= 55 && round < 65)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[8]];
            CircleText.text = "" + 65;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[8];
        }
        if (round >= 65 && round < 75)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[9]];
            CircleText.text = "" + 75;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[9];
        }
        if (round >= 75 && round < 90)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[10]];
            CircleText.text = "" + 90;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[10];
        }
        if (round >= 90 && round < 105)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[11]];
            CircleText.text = "" + 105;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[11];
        }
        if (round >= 105 && round < 120)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[12]];
            CircleText.text = "" + 120;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[12];
        }
        if (round >= 120 && round < 135)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[13]];
            CircleText.text = "" + 135;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[13];
        }
        if (round >= 135 && round < 150)
        {
            CircleItem.sprite = ItemsData.SmallShopItemSprites[DataSaver.SurvivalData.SurvivalRewards[14]];
            CircleText.text = "" + 150;
            nextReward = DataSaver.SurvivalData.SurvivalRewards[14];
        }

    }

    public void SendTip(int itemnubmer)
    {
        // itemnubmer is a reward slot index, not an item index. It is mapped through
        // SurvivalRewards to the item whose description is shown.
        Tip.SetTip("" + ItemsData.itemDescriptions[DataSaver.SurvivalData.SurvivalRewards[itemnubmer]]);
    }
}
