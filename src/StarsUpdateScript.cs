/*
 * Sets the frame sprite, and the name sprite when UpdateMarcoName is on, to entry stars, which
 * must be in range.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsUpdateScript : MonoBehaviour {

    public bool UpdateMarcoName;

    public Image Marco;
    public Image MarcoName;

    public Sprite[] Marcos;
    public Sprite[] MarcosName;

    public void UpdateMyBar(int stars)
    {
        Marco.sprite = Marcos[stars];
        if (UpdateMarcoName)
        {
            MarcoName.sprite = MarcosName[stars];
        }
    }
	
}
