/*
 * Runs a prize wheel. The items hold sixteen prize slots drawn from the ticket placed in DropZone.
 * ClickButton starts the spin and later the slow-down. FixedUpdate animates the wheel in phases
 * set by the static goin and goOut flags. Once the wheel stops, GiveReward grants the slot
 * reported by AgujaScript. StartItems runs SpawnItems to reveal the prizes of the ticket currently
 * in DropZone.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RouletteScript : MonoBehaviour 
{
	public float speed;
	/// <summary>
	/// Current spin-up speed in degrees per fixed step. It ramps toward speed while goin is set,
	/// and its value is handed to speed when the slow-down starts.
	/// </summary>
	private float startSpeed;
	/// <summary>
	/// Thresholds read by index step (0 to 2). When speed falls below speedlimit[step], the
	/// colliders shrink one stage, so at least three entries are needed.
	/// </summary>
	public float[] speedlimit;
	/// <summary>
	/// Set while a SetColliders coroutine is pending, so FixedUpdate doesn't start another before
	/// step has advanced.
	/// </summary>
	public bool collidersChanged;
	/// <summary>
	/// Collider shrink stage, from 0 to 3; GiveReward resets it to 0.
	/// </summary>
	public int step;
	public Image SpeedEffect;
	public Image ObjectImage;
	public ItemDetectRoulette AgujaScript;
	public Image lightEffect;
	/// <summary>
	/// True while the wheel turns slower than 8, so AgujaScript reads the real slot. Otherwise
	/// ObjectImage shows a random Fakes sprite each step.
	/// </summary>
	public bool isRealObject;
	/// <summary>
	/// Static phase flags shared by every instance: both false means idle, goin means spin-up and
	/// goOut means slow-down.
	/// </summary>
	public static bool goin;
	public static bool goOut;
	public Button StartButton;
	public Sprite[] ButtonStates;
	bool goBack;
	public Sprite[] Fakes;
	public BoxCollider2D[] RouletteColliders;
	public Image[] items;
	public TicketSlotScript DropZone;
	public DefaultMenuFunctions ItemsData;
	/// <summary>
	/// Per-slot value whose meaning depends on the ticket flags: an item index for objects, a
	/// character index for champions, and the amount for coins and diamonds.
	/// </summary>
	public int[] ItemTypes;
    
    public GameObject RewardsWindow;
    public Sprite Clear;
    public Sprite[] DiamondCoinsSprite;
    public Sprite[] Marcos;
    public Sprite[] CharsStars;

    public CharactersMainData CharsData;
    public Button BackButton;
    public Button ShopButton;
    public LevelSystemChars LevelSys;

    public OwnedCharsSpawner ResetSelectableCharacters;

    public void StartItems()
    {
        StartCoroutine(SpawnItems());
    }

	/// <summary>
	/// Advances the wheel one fixed step in the current phase. Rotation is applied in degrees per
	/// step, so spin rates depend on the fixed timestep.
	/// </summary>
	void FixedUpdate()
	{
		if(!goin && !goOut){
			// Idle phase: drift 0.1 degrees per step with the needle reading.
			this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, this.transform.eulerAngles.z - 0.1f);
			AgujaScript.activated = true;
		}

		if(goin)
		{
			// Ramp up by 0.2 per step; going from 0 to a speed of 31 takes about 155 steps.
			if(startSpeed < speed){
				startSpeed+=0.2f;
			}
			this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, this.transform.eulerAngles.z - startSpeed);
			// Sets lightEffect to the wheel's angle before this step's decrement, so it trails the
			// wheel by one step. For example, a wheel at 100 with startSpeed 5 moves to 95 and the
			// light to 100.
			lightEffect.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, this.transform.eulerAngles.z + startSpeed);
			SpeedEffect.color = new Color(1,1,1, SpeedEffect.color.a + 0.008f);
			// Above 8 degrees per step the needle stops reading and its child images are blanked,
			// so no prize shows during the fast spin.
			if(startSpeed < 8)
			{
				AgujaScript.activated = true;
				isRealObject = true;
			}
			else
			{
				AgujaScript.activated = false;
				isRealObject = false;
                AgujaScript.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Clear;
                AgujaScript.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Clear;
			}
			if(!isRealObject)
			{
				ObjectImage.sprite = Fakes[Random.Range(0, Fakes.Length)];
			}
			// Runs every step once the ramp has overshot speed, so the button stays enabled and
			// its animation replays each step until the second click.
			if(startSpeed > speed && !goOut)
			{
				StartButton.interactable = true;
				StartButton.image.sprite = ButtonStates[2];
				StartButton.GetComponent<Animation>().Play();
			}
		}

		if(goOut)
		{
            if (speed > 0.001f)
            {
                // Decays by 2 percent per step; from about 31 it falls below 8 after roughly 68
                // steps.
                speed *= 0.98f;
            }
            else
            {              
                // Started each step once speed is at or below 0.001. GiveReward clears goOut
                // before its first yield, so this branch stops after the first start.
                StartCoroutine(GiveReward());
            }
			if(speed < 8)
			{
				AgujaScript.activated = true;
				isRealObject = true;
			}
			else
			{
				AgujaScript.activated = false;
				isRealObject = false;
			}
			SpeedEffect.color = new Color(1,1,1, SpeedEffect.color.a - 0.015f);
			this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, this.transform.eulerAngles.z - speed);
			lightEffect.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, this.transform.eulerAngles.z + speed);
			if(!isRealObject)
			{
				ObjectImage.sprite = Fakes[Random.Range(0, Fakes.Length)];
			}
			// Each time speed drops below the current threshold, the colliders shrink one stage.
			// The check step < 3 keeps speedlimit[step] within its first three entries, and
			// collidersChanged blocks a restart until the coroutine finishes.
			if(!collidersChanged  && step < 3 && goOut && speed < speedlimit[step])
			{
				StartCoroutine(SetColliders());
				collidersChanged = true;
			}
		}
	}

	/// <summary>
	/// Advances step and sets every collider to that stage's height (20, then 10, then 2),
	/// narrowing the colliders as the wheel slows. It clears collidersChanged after the frame ends
	/// so the next threshold can trigger.
	/// </summary>
	IEnumerator SetColliders()
	{
		step++;
		for(int i = 0; i < RouletteColliders.Length; i++)
		{
			if(step == 1)
			{
				RouletteColliders[i].size = new Vector2(375,20);
			}
			if(step == 2)
			{
				RouletteColliders[i].size = new Vector2(375,10);
			}
			if(step == 3)
			{
				RouletteColliders[i].size = new Vector2(375,2);
			}
		}
		yield return new WaitForEndOfFrame();
		collidersChanged = false;
	}

	/// <summary>
	/// Handles both clicks of the start button: from idle it starts the spin, and during spin-up it
	/// switches to the slow-down. During the slow-down a click does nothing.
	/// </summary>
	public void ClickButton()
	{
		if(!goin && !goOut)
        {
            BackButton.interactable = false;
            ShopButton.interactable = false;

            // Stops a running SpawnItems reveal, and any other coroutine on this component, before
            // the spin begins.
            StopAllCoroutines();
            StartCoroutine(DropZone.StartEat());
			for(int i = 0; i < 16; i++)
			{
				// Only slots not yet at full scale are replayed and refilled from the ticket
				// flags. The flags are tested in the order object, diamonds, coins, champion, so
				// the first true flag wins.
				if(items[i].transform.localScale.x  < 0.999f)
				{
					items[i].GetComponent<Animation>().Play();
                    if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isObject[i])
                    {
                        items[i].sprite = ItemsData.SmallShopItemSprites[ItemTypes[i]];
                        items[i].transform.GetChild(0).GetComponent<Image>().sprite = Clear;
                        items[i].transform.GetChild(1).GetComponent<Image>().sprite = Clear;
                    }                      
                    else if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isDiamonds[i])
                    {
                        items[i].sprite = DiamondCoinsSprite[0];
                        items[i].transform.GetChild(0).GetComponent<Image>().sprite = Clear;
                        items[i].transform.GetChild(1).GetComponent<Image>().sprite = Clear;
                    }
                    else if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isCoins[i])
                    {
                        items[i].sprite = DiamondCoinsSprite[1];
                        items[i].transform.GetChild(0).GetComponent<Image>().sprite = Clear;
                        items[i].transform.GetChild(1).GetComponent<Image>().sprite = Clear;
                    }
                    else if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isChampion[i])
                    {
                        // heroeStars is 1-based, so 1 star picks Marcos[0] and CharsStars[0].
                        items[i].sprite = Marcos[DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[i] - 1];
                        items[i].transform.GetChild(0).GetComponent<Image>().sprite = CharsData.SmallIcon[ItemTypes[i]];
                        items[i].transform.GetChild(1).GetComponent<Image>().sprite = CharsStars[DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[i] - 1];
                    }
				}
			}
			goin = true;
			// Target spin-up speed, in degrees per fixed step.
			speed = 31;
			StartButton.interactable = false;
			StartButton.image.sprite = ButtonStates[1];
			SpeedEffect.color = new Color(1,1,1,0);
			for (int i = 0; i < RouletteColliders.Length; i++)
			{
				// Resets the colliders to full size for a new spin; SetColliders shrinks them
				// later.
				RouletteColliders[i].size = new Vector2(385, 74.5F);
			}
		}
		else if(goin && !goOut)
		{
			goin = false;
			goOut = true;
			// Carries the reached spin speed into speed so the decay starts where the ramp ended,
			// and zeroes startSpeed for the next spin.
			speed = startSpeed;
			startSpeed = 0;
			SpeedEffect.color = new Color(1,1,1,1);
			StartButton.interactable = false;
			StartButton.image.sprite = ButtonStates[3];
		}
	}
	/// <summary>
	/// When a ticket sits in DropZone, hides any visible slots, waits 0.3 s, then reveals the
	/// sixteen slots one by one every 0.2 s (about 3.5 s in total). Each slot gets the sprites that
	/// match its flag. With no ticket it only hides the visible slots.
	/// </summary>
	IEnumerator SpawnItems()
	{
        if (DropZone.transform.childCount > 0)
        {
            for (int i = 0; i < 16; i++)
            {
                if (items[i].transform.localScale.x > 0.01f)
                {                   
                    items[i].GetComponent<Animation>().Play("ItemLotteryOut");
                }
            }
            yield return new WaitForSeconds(0.3f);
            for (int i = 0; i < 16; i++)
            {
                yield return new WaitForSeconds(0.2f);
                items[i].GetComponent<Animation>().Play();
                if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isObject[i])
                {
                    items[i].sprite = ItemsData.SmallShopItemSprites[ItemTypes[i]];
                    items[i].transform.GetChild(1).GetComponent<Image>().sprite = Clear;
                    items[i].transform.GetChild(0).GetComponent<Image>().sprite = Clear;
                }
                else if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isDiamonds[i])
                {
                    items[i].sprite = DiamondCoinsSprite[0];
                    items[i].transform.GetChild(1).GetComponent<Image>().sprite = Clear;
                    items[i].transform.GetChild(0).GetComponent<Image>().sprite = Clear;
                }
                else if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isCoins[i])
                {
                    items[i].sprite = DiamondCoinsSprite[1];
                    items[i].transform.GetChild(1).GetComponent<Image>().sprite = Clear;
                    items[i].transform.GetChild(0).GetComponent<Image>().sprite = Clear;
                }
                else if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isChampion[i])
                {
                    items[i].sprite = Marcos[DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[i] - 1];
                    items[i].transform.GetChild(0).GetComponent<Image>().sprite = CharsData.SmallIcon[ItemTypes[i]];
                    items[i].transform.GetChild(1).GetComponent<Image>().sprite = CharsStars[DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[i] - 1];
                }
            }
        }
		else{ for(int i = 0; i < 16; i++){if(items[i].transform.localScale.x > 0.01f){items[i].GetComponent<Animation>().Play("ItemLotteryOut");}}}
	}

    /// <summary>
    /// Shows the reward window with the needle's current sprites and builds the message. It then
    /// applies the reward to DataSaver, consumes the ticket and saves.
    /// </summary>
    IEnumerator GiveReward()
    {
        RewardsWindow.SetActive(true);
        RewardsWindow.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = AgujaScript.transform.GetChild(0).GetComponent<Image>().sprite;
        RewardsWindow.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<Image>().sprite = AgujaScript.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite;
        RewardsWindow.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<Image>().sprite = AgujaScript.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite;

        Camera.main.GetComponent<SfxManager>().PlayDesiredSound(1, 1f, true);
        // The slot index is kept in itemid and used to grant the reward after the yields below.
        int itemid = AgujaScript.itemId;
		string RewMessage = string.Empty;

        if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isObject[AgujaScript.itemId])
        {
            // Object item types map to categories by range: 0-3 HP, 4-7 revival, 8-11 energy,
            // 12-17 experience. For example, type 9 gives an ENERGY message, and types outside
            // 0-17 leave the message empty.
            if (ItemTypes[AgujaScript.itemId] < 4)
            {
                RewMessage = "You have earned 1 HP item (" + ItemsData.itemText[ItemTypes[AgujaScript.itemId]] + ")";
            }
            if (ItemTypes[AgujaScript.itemId] >= 4 && ItemTypes[AgujaScript.itemId] < 8)
            {
                RewMessage = "You have earned 1 REVIVAL item (" + ItemsData.itemText[ItemTypes[AgujaScript.itemId]] + ")";
            }
            if (ItemTypes[AgujaScript.itemId] >= 8 && ItemTypes[AgujaScript.itemId] < 12)
            {
                RewMessage = "You have earned 1 ENERGY item (" + ItemsData.itemText[ItemTypes[AgujaScript.itemId]] + ")";
            }
            if (ItemTypes[AgujaScript.itemId] >= 12 && ItemTypes[AgujaScript.itemId] < 18)
            {
                RewMessage = "You have earned 1 EXPERIENCE item (" + ItemsData.itemText[ItemTypes[AgujaScript.itemId]] + ")";
            }
        }
        // For coins and diamonds ItemTypes holds the amount, so a value of 50 reads "You have
        // earned 50 COINS". Later checks overwrite the message if several flags are set.
        if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isCoins[AgujaScript.itemId])
        {
            RewMessage = "You have earned " + ItemTypes[AgujaScript.itemId] + " COINS";
        }
        if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isDiamonds[AgujaScript.itemId])
        {
            RewMessage = "You have earned " + ItemTypes[AgujaScript.itemId] + " DIAMONDS";
        }
        if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isChampion[AgujaScript.itemId])
        {
            RewMessage = "You have unlocked new Champion: \n" +CharsData.Names[ItemTypes[AgujaScript.itemId]];
        }

        RewardsWindow.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = RewMessage;
        // Clearing both flags before the first yield returns FixedUpdate to idle and stops it from
        // starting this coroutine again.
        goOut = false;
        goin = false;
        for (int i = 0; i < 16; i++)
        {
            if (items[i].transform.localScale.x > 0.01f)
            {
                items[i].GetComponent<Animation>().Play("ItemLotteryOut");
            }
        }
        // Waits two frames before applying the reward, then clears the flags again.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame(); 
        goOut = false;
        goin = false;

        if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isObject[itemid])
        {
            DataSaver.Inventory[ItemTypes[itemid]]++;
            // Ticket names start at index 27 of itemNames, offset by ticketClass, and label the
            // analytics event.
            SA.Analytics.Google.Manager.Client.SendEventHit("Ruleta", string.Empty + ItemsData.itemNames[27 + DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().ticketClass], ItemsData.itemNames[ItemTypes[itemid]], 1, false);
        }
        if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isDiamonds[itemid])
        {
            DataSaver.GeneralInfo.Diamonds += ItemTypes[itemid];
            SA.Analytics.Google.Manager.Client.SendEventHit("Ruleta", string.Empty + ItemsData.itemNames[27 + DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().ticketClass], "Diamonds", ItemTypes[itemid], false);
        }
        if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isCoins[itemid])
        {
            DataSaver.GeneralInfo.Coins += ItemTypes[itemid];
            SA.Analytics.Google.Manager.Client.SendEventHit("Ruleta", string.Empty + ItemsData.itemNames[27 + DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().ticketClass], "Coins", ItemTypes[itemid], false);
        }
        if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().isChampion[itemid])
        {
            // Only when the ticket's stars exceed the character's base stars is its stored
            // experience set to the fixed total for that star count. Stars outside 1-4 leave it
            // unchanged.
            if (CharsData.baseStars[ItemTypes[itemid]] < DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[itemid])
            {
                if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[itemid] == 1) { DataSaver.CharsData._currEXP[ItemTypes[itemid]] = 0; }
                if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[itemid] == 2) { DataSaver.CharsData._currEXP[ItemTypes[itemid]] = 118000; }
                if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[itemid] == 3) { DataSaver.CharsData._currEXP[ItemTypes[itemid]] = 470500; }
                if (DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[itemid] == 4) { DataSaver.CharsData._currEXP[ItemTypes[itemid]] = 1169500; }

                SA.Analytics.Google.Manager.Client.SendEventHit("Ruleta", string.Empty + ItemsData.itemNames[27 + DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().ticketClass], "Fighter: " +CharsData.Names[ItemTypes[itemid]],DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().heroeStars[itemid], false);
            }
            // Adds zero experience to this character, after any change above.
            LevelSys.AddExp(0, ItemTypes[itemid]);


            // UpdateOneChar runs only for a character that was not yet unlocked. The unlock flags
            // and the selectable list are refreshed either way.
            if (!DataSaver.CharsData.unlockedChars[ItemTypes[itemid]]) { ItemsData.UpdateOneChar(ItemTypes[itemid]); }
            DataSaver.CharsData.unlockedChars[ItemTypes[itemid]] = true;
            CharsData.Unlocked[ItemTypes[itemid]] = true;
            ResetSelectableCharacters.Reset();
        }

		step = 0;
		StartButton.interactable = false;
		StartButton.image.sprite = ButtonStates[4];
		ItemsData.UpdateItemsData();
		ItemsData.UpdateStartData();

        AgujaScript.transform.GetChild(0).GetComponent<Image>().sprite = Clear;
        AgujaScript.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Clear;
        AgujaScript.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Clear;

        BackButton.interactable = true;
        ShopButton.interactable = true;

		// Consumes one ticket of this class from inventory slot 27 + ticketClass and destroys the
		// dropped ticket object before saving.
		DataSaver.Inventory[27 + DropZone.transform.GetChild(0).GetComponent<TicketDragScript>().ticketClass]--;
        Destroy(DropZone.transform.GetChild(0).gameObject);
		DataSaver.SaveData();
       
	}
}
