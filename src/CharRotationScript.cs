/*
 * Spins the preview model under this transform and lets a one-finger drag turn the whole holder.
 * It also swaps the Animator's avatar when a different character is shown.
 */
using UnityEngine;

public class CharRotationScript : MonoBehaviour {

    public Avatar[] ActualAvatar;
    int lastAv;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (transform.childCount>0)
            transform.GetChild(0).transform.Rotate(Vector3.up * Time.deltaTime * -50);

        if (Input.touchCount == 1)
        {
            transform.Rotate(0, -10 * Input.GetTouch(0).deltaPosition.x, 0);
        }
	}
    public void AvatarChange(int AvNumber)
    {
        if (lastAv != AvNumber)
        {
            GetComponent<Animator>().avatar = ActualAvatar[AvNumber];
            if (AvNumber < 10)
            {
             
                // State names are two digits, so character 7 plays "07" and character 12 plays
                // "12".
                GetComponent<Animator>().Play("0" + AvNumber);
            }
            else
            {
                 
                GetComponent<Animator>().Play("" + AvNumber);
            }
        }
        lastAv  = AvNumber;
    }
}
