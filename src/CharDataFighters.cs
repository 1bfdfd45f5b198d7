/*
 * Drives one character button in the fighter menu. UnlockAndSet fills the button's icon and
 * enables it, and Select fills the shared detail panel for that character from the parallel arrays
 * in AllChars. Select formats attack and HP, sets the prestige and level bars, and replaces the
 * preview model under InstPos. It also points ExpSys and LvlSys at this character and shows either
 * a max-level state or the experience progress for the character's star tier. The static
 * lastSelected and firstone skip rebuilding the panel when the same character is tapped again, but
 * the avatar call and the lastSelected update still run.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharDataFighters : MonoBehaviour {

    public CharactersMainData AllChars;
    public ExpInventory ExpSys;
    public LevelSystemChars LvlSys;

    public int CharInt;

    public Text Name;
    public Text Atk;
    public Text Hp;
    public Image Prestige;
    public Image Level;
    public Text Details;
    public Transform InstPos;

    public Text ExpText;
    public Image ExpBar;
    public Image Star1;
    public Image Star2;
    public Image Star3;
    public Sprite[] Stars;
    public Button AddExpButton;

    public Sprite DefaultBg;
    public DefaultMenuFunctions DefFunctions;

    /// <summary>
    /// This field is static, so it tracks the most recent pick across all buttons, and it starts at
    /// 0.
    /// </summary>
    public static int lastSelected;

    public Material[] Materialz;
    public bool firstone;

	// Use this for initialization
	void Start ()
    {
		
	}
    
    public void UnlockAndSet(int i)
    {
        // The icon lives on the first child's first child, so the prefab must keep that hierarchy.
        transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = AllChars.SmallIcon[i];
        GetComponent<Button>().interactable = true;
        CharInt = i;        
    }
    public void Select()
    {
        // firstone forces a rebuild on this button's first tap even when lastSelected already
        // equals its CharInt, as with character 0 at start.
        if (lastSelected != CharInt || firstone == false)
        {
            firstone = true;
            DefFunctions.gameObject.GetComponent<MaterialManager>().UpdateP2Materials(CharInt);
            Name.text = AllChars.Names[CharInt];
            // This plain value is always replaced by one of the formatting branches below.
            Atk.text = "" + AllChars.actualAtk[CharInt];
            
            //hp

            if (AllChars.actualHP[CharInt] >= 1000 && AllChars.actualHP[CharInt] < 10000)
            {
                // Values from 1000 to 9999 show one decimal, so 2500 becomes "2.5k". From 10000
                // up, integer division drops the remainder, so 12345 shows "12k".
                Hp.text = "" + ((float)AllChars.actualHP[CharInt] / 1000).ToString("F1") + "k";
            }
            else if (AllChars.actualHP[CharInt] >= 10000)
            {
                Hp.text = "" + AllChars.actualHP[CharInt] / 1000 + "k";
            }

            if (AllChars.actualHP[CharInt] < 1000)
            {
                Hp.text = "" + AllChars.actualHP[CharInt];
            }

            //atk

            if (AllChars.actualAtk[CharInt] >= 1000 && AllChars.actualAtk[CharInt] < 10000)
            {
                Atk.text = "" + ((float)AllChars.actualAtk[CharInt] / 1000).ToString("F1") + "k";
            }
            else if (AllChars.actualAtk[CharInt] >= 10000)
            {
                Atk.text = "" + AllChars.actualAtk[CharInt] / 1000 + "k";
            }

            if (AllChars.actualAtk[CharInt] < 1000)
            {
                Atk.text = "" + AllChars.actualAtk[CharInt];
            }

            // Prestige 1 to 4 maps onto 0 to 1, so prestige 3 fills two thirds. Level 2 to 12 maps
            // the same way over ten steps.
            Prestige.fillAmount = ((float)AllChars.basePrestige[CharInt] - 1) / 3;
            Level.fillAmount = ((float)AllChars.baseLevel[CharInt] - 2) / 10;


            //Model Inst

            InstPos.GetComponent<PrefabDelete>().DeletePrefab();
            GameObject model1;
            model1 = Instantiate(AllChars.Model3D[CharInt]);
            model1.transform.position = InstPos.position;
            model1.transform.SetParent(InstPos);
            // The clone is parented to InstPos, scaled up 56 times and turned 180 degrees about
            // the vertical axis.
            model1.transform.localScale = new Vector3(56, 56, 56);
            model1.transform.eulerAngles = new Vector3(0, 180, 0);

            //Model Materials

            model1.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = Materialz[0];
            // Like the line above, this expects the model's first two children to each carry a
            // SkinnedMeshRenderer.
            model1.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Materialz[1];

            //Exp manager

            ExpSys.CharSelected = CharInt;
            LvlSys.SelectedChar = this.gameObject;

            // Four or more stars counts as maxed. The stored stars, prestige and level are clamped
            // back into AllChars, so the shared data itself changes, and the exp button is
            // disabled.
            if (AllChars.baseStars[CharInt] >= 4)
            {
                AllChars.baseStars[CharInt] = 4;
                AllChars.basePrestige[CharInt] = 4;
                AllChars.baseLevel[CharInt] = 12;

                ExpText.text = "Max";
                ExpBar.fillAmount = 1;
                Star1.sprite = Stars[4];
                Star2.sprite = Stars[4];
                Star3.sprite = Stars[4];
                Prestige.fillAmount = 1;
                Level.fillAmount = 1;
                AddExpButton.GetComponentInChildren<Text>().text = "Character has max level";
                AddExpButton.interactable = false;
            }
            else
            {
                // Each star tier scales the level by its own factor of 100, 500, 1500 or 3000. For
                // 2 stars at level 4, the target is 6000 and the bar shows (6000 + actualExp) /
                // 6000. The star sprite index follows the tier.
                if (AllChars.baseStars[CharInt] == 0)
                {
                    ExpText.text = "" + (AllChars.baseLevel[CharInt] * 100 + AllChars.actualExp[CharInt]) + "/" + (AllChars.baseLevel[CharInt] * 100);
                    ExpBar.fillAmount = ((float)(AllChars.baseLevel[CharInt] * 100 + AllChars.actualExp[CharInt]) / (float)(AllChars.baseLevel[CharInt] * 100));
                    Star1.sprite = Stars[0];
                    Star2.sprite = Stars[0];
                    Star3.sprite = Stars[0];
                }
                if (AllChars.baseStars[CharInt] == 1)
                {
                    ExpText.text = "" + (AllChars.baseLevel[CharInt] * 500 + AllChars.actualExp[CharInt]) + "/" + (AllChars.baseLevel[CharInt] * 500);
                    ExpBar.fillAmount = ((float)(AllChars.baseLevel[CharInt] * 500 + AllChars.actualExp[CharInt]) / (float)(AllChars.baseLevel[CharInt] * 500));
                    Star1.sprite = Stars[1];
                    Star2.sprite = Stars[0];
                    Star3.sprite = Stars[0];
                }
                if (AllChars.baseStars[CharInt] == 2)
                {
                    ExpText.text = "" + (AllChars.baseLevel[CharInt] * 1500 + AllChars.actualExp[CharInt]) + "/" + (AllChars.baseLevel[CharInt] * 1500);
                    ExpBar.fillAmount = ((float)(AllChars.baseLevel[CharInt] * 1500 + AllChars.actualExp[CharInt]) / (float)(AllChars.baseLevel[CharInt] * 1500));
                    Star1.sprite = Stars[2];
                    Star2.sprite = Stars[2];
                    Star3.sprite = Stars[0];
                }
                if (AllChars.baseStars[CharInt] == 3)
                {
                    ExpText.text = "" + (AllChars.baseLevel[CharInt] * 3000 + AllChars.actualExp[CharInt]) + "/" + (AllChars.baseLevel[CharInt] * 3000);
                    ExpBar.fillAmount = ((float)(AllChars.baseLevel[CharInt] * 3000 + AllChars.actualExp[CharInt]) / (float)(AllChars.baseLevel[CharInt] * 3000));
                    Star1.sprite = Stars[3];
                    Star2.sprite = Stars[3];
                    Star3.sprite = Stars[3];
                }
                // The button stays clickable in both cases, and only its label shows whether exp
                // items are selected.
                if (ExpSys.TotalExpSelected > 0)
                {
                    AddExpButton.GetComponentInChildren<Text>().text = "Add exp " + "(+" + ExpSys.TotalExpSelected + ")";
                    AddExpButton.interactable = true;
                }
                else
                {
                    AddExpButton.GetComponentInChildren<Text>().text = "Select Exp Items";
                    AddExpButton.interactable = true;
                }
            }
        }

        //Avatar

        InstPos.GetComponent<CharRotationScript>().AvatarChange(CharInt);

        lastSelected = CharInt;
    }

}
