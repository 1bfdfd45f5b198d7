/*
 * Builds the inventory bar of draggable consumable slots from the saved item counts in
 * DataSaver.Inventory. ResetItems first destroys the existing children of this object. It then
 * walks the inventory array, and for each recognised index with a positive count it clones the
 * Consumible prefab under this object. Each clone's DragHandeler gets a type flag, a level, the
 * count and the scene references held in this component's fields. Indices 0–3 set isHeal, 4–7
 * isRevival and 8–11 isEnergy, each with levels 0–3; indices 18–26 set isPowerup with levels 0–8
 * and use PowUpFinalParent. Start runs ResetItems once, and because it is public it can be called
 * again to rebuild the bar after the inventory changes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the references that every spawned slot needs. Apart from DefFunctions, whose sprite and
/// text arrays it indexes, this class only passes these references on and never reads them itself.
/// </summary>
public class ConsumibleInstantiators : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned once for each owned item. Every setup branch reads a DragHandeler and an Image
    /// on its root and a Text on the root or a child, with no null check, so the prefab must carry
    /// all three.
    /// </summary>
    public GameObject Consumible;
    /// <summary>
    /// Passed to every slot and also read here. ShopItemSprites[i] and itemText[i] supply the
    /// slot's icon and label, so both arrays need an entry at every index that can produce a slot,
    /// which runs up to 26.
    /// </summary>
    public DefaultMenuFunctions DefFunctions;
    /// <summary>
    /// The target handed to each slot's finalParent. Heal, revival and energy slots (indices 0–11)
    /// get FinalParent, and power-up slots (indices 18–26) get PowUpFinalParent.
    /// </summary>
    public Transform FinalParent, PowUpFinalParent;
    /// <summary>
    /// Handed to each slot's DragHandeler as PlayButt and not otherwise used here.
    /// </summary>
    public Button PlayButton;
    /// <summary>
    /// Handed to each slot's DragHandeler as BarFiller and not otherwise used here.
    /// </summary>
    public Image EnergyBarFiller;
    /// <summary>
    /// Handed to each slot's DragHandeler as CharIntParent and not otherwise used here.
    /// </summary>
    public Transform CharIntParent;
    /// <summary>
    /// Character data shared by reference with every slot through DragHandeler.AllChars.
    /// </summary>
    public CharactersMainData AllChars;

    void Start()
    {
        // Builds the bar once on start from whatever DataSaver.Inventory holds at that moment;
        // later changes to the array show only after another ResetItems call.
        ResetItems();
    }

    /// <summary>
    /// Rebuilds every slot from scratch instead of updating slots in place. Each call throws away
    /// the old slots and reads the counts afresh, so a slot's amount stays as it was copied here
    /// until the next call.
    /// </summary>
    public void ResetItems()
    {
        //First we check if this obj has children, if it has we delete them to instantiate news
        if (transform.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, not at once. For the rest of this call
            // the old children stay in the hierarchy, and the new slots are appended after them.
            foreach (Transform child in transform)
            {
                Destroy(child.gameObject);
            }
        }


        // Every index is visited, but only indices 0–11 and 18–26 match a branch below. A positive
        // count at 12–17 or above 26 produces no slot. At most one branch runs per index, because
        // each branch tests a different value of i.
        for (int i = 0; i < DataSaver.Inventory.Length; i++)
        {
            //If in that index there is a item available
            if (DataSaver.Inventory[i] > 0)
            {
                // Heal group: for indices 0–3 the level equals the index, so index 0 gives
                // ItemLevel 0 and index 3 gives ItemLevel 3.
                if (i == 0)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    // Instantiate creates the clone with no parent; the next line moves it under
                    // this object.
                    go = Instantiate(Consumible);
                    // SetParent without a second argument keeps the clone's world transform, which
                    // can change its local scale under a scaled UI parent, so the next line resets
                    // the scale to 1. The clone becomes the last child, so the slots end up in
                    // inventory-index order.
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    // Only the one type flag for this group is set, and the other type flags keep
                    // their prefab values, so the prefab should leave them all false.
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isHeal = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 0;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    // The count is copied as an int when the slot is built. For example,
                    // Inventory[0] = 3 gives amount 3, and the slot does not follow later changes
                    // to the array.
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    // The icon and the label use the same index i as the inventory, so the two
                    // arrays in DefFunctions must follow the inventory layout entry for entry.
                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    // GetComponentInChildren checks the root first and then its children, and
                    // takes the first Text it finds, so that Text receives the label.
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Second heal slot, ItemLevel 1. The references below are assigned in a slightly
                // different order than in the other branches, but every branch sets the same
                // fields.
                if (i == 1)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isHeal = true;
                    // The level is the index itself within the heal group: 1 here.
                    go.GetComponent<DragHandeler>().ItemLevel = 1;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Third heal slot: Inventory[2] > 0 gives a heal slot with ItemLevel 2 and the
                // sprite and text at index 2.
                if (i == 2)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isHeal = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 2;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Last heal slot, ItemLevel 3. This is the highest level the heal, revival and
                // energy groups use.
                if (i == 3)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isHeal = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 3;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // The revival group starts here and its levels restart at 0, so level = i − 4:
                // index 4 gives level 0 and index 7 gives level 3.
                if (i == 4)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    // isRevival takes the place of isHeal. The slot still uses FinalParent as its
                    // finalParent.
                    go.GetComponent<DragHandeler>().isRevival = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 0;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Second revival slot: index 5 − 4 gives ItemLevel 1.
                if (i == 5)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isRevival = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 1;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Third revival slot: index 6 − 4 gives ItemLevel 2.
                if (i == 6)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isRevival = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 2;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    // As in every branch, the sprite and text come from index 6 itself, not from
                    // the level, so the DefFunctions arrays are laid out by inventory index.
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];
                }

                // Last revival slot: index 7 − 4 gives ItemLevel 3.
                if (i == 7)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isRevival = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 3;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }


                // Energy group, with level = i − 8. For example, Inventory[9] = 2 gives an energy
                // slot with ItemLevel 1, amount 2, sprite ShopItemSprites[9] and text itemText[9].
                if (i == 8)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    // isEnergy is the only type flag set for indices 8–11.
                    go.GetComponent<DragHandeler>().isEnergy = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 0;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Second energy slot: index 9 − 8 gives ItemLevel 1.
                if (i == 9)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isEnergy = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 1;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Third energy slot: index 10 − 8 gives ItemLevel 2.
                if (i == 10)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isEnergy = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 2;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Last energy slot: index 11 − 8 gives ItemLevel 3. The next branch handled is
                // index 18, so indices 12–17 fall through every test.
                if (i == 11)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isEnergy = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 3;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = FinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }


                // Power-up group: indices 18–26 map to levels 0–8 (level = i − 18), which gives
                // nine levels where the other groups have four.
                if (i == 18)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    // isPowerup is the only type flag set for indices 18–26.
                    go.GetComponent<DragHandeler>().isPowerup = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 0;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    // Power-up slots are the only ones that get PowUpFinalParent instead of
                    // FinalParent.
                    go.GetComponent<DragHandeler>().finalParent = PowUpFinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Index 19 gives power-up ItemLevel 1, dropping into PowUpFinalParent.
                if (i == 19)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isPowerup = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 1;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = PowUpFinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Index 20 gives power-up ItemLevel 2.
                if (i == 20)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isPowerup = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 2;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = PowUpFinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Index 21 gives power-up ItemLevel 3.
                if (i == 21)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isPowerup = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 3;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = PowUpFinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }


                // Index 22 gives power-up ItemLevel 4, the first level past the range the other
                // groups use.
                if (i == 22)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isPowerup = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 4;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = PowUpFinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Index 23 gives power-up ItemLevel 5.
                if (i == 23)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isPowerup = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 5;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = PowUpFinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Index 24 gives power-up ItemLevel 6.
                if (i == 24)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isPowerup = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 6;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = PowUpFinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Index 25 gives power-up ItemLevel 7.
                if (i == 25)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isPowerup = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 7;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = PowUpFinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }

                // Index 26 gives power-up ItemLevel 8. This is the last index that produces a
                // slot, so ShopItemSprites and itemText need at least 27 entries.
                if (i == 26)
                {
                    //We instantiate a consumible with the needed values
                    GameObject go;
                    go = Instantiate(Consumible);
                    go.transform.SetParent(gameObject.transform);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.GetComponent<DragHandeler>().isItem = true;
                    go.GetComponent<DragHandeler>().isPowerup = true;
                    go.GetComponent<DragHandeler>().ItemLevel = 8;
                    go.GetComponent<DragHandeler>().AllChars = AllChars;
                    go.GetComponent<DragHandeler>().CharIntParent = CharIntParent;
                    go.GetComponent<DragHandeler>().PlayButt = PlayButton;
                    go.GetComponent<DragHandeler>().BarFiller = EnergyBarFiller;
                    go.GetComponent<DragHandeler>().finalParent = PowUpFinalParent;
                    go.GetComponent<DragHandeler>().DefFunctions = DefFunctions;
                    go.GetComponent<DragHandeler>().amount = DataSaver.Inventory[i];

                    go.GetComponent<Image>().sprite = DefFunctions.ShopItemSprites[i];
                    // Last DefFunctions lookup. If either array has fewer than 27 entries, this
                    // line throws when slot 26 is owned.
                    go.GetComponentInChildren<Text>().text = DefFunctions.itemText[i];

                }
            }
        }
    }
}
