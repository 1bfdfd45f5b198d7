/*
 * Animates a row of challenge entries laid out in quarter-width columns. Picking an entry raises
 * its image together with a shared marker image (Childs[0]) over that column. A later pick or
 * GoBack lowers the raised pair first. ActivateItem and GoBack only set flags, and FixedUpdate
 * moves both images by animSpeed per physics step until they reach defaultHeight or zero.
 * animForward, oldItem and goingBack carry the phase between steps, so a new pick made while an
 * entry is raised runs down and then up.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallangesScript : MonoBehaviour {

    /// <summary>
    /// Index 0 is the moving marker, and entry n sits at index n+1, matching ActivateItem.
    /// </summary>
    public Image[] Childs;
    public bool goingBack;
    public float defaultWidth;
    public float defaultHeight;
    bool animating;
    bool animForward;
    public float animSpeed;
    /// <summary>
    /// 50 is a sentinel meaning nothing has been picked yet, which GoBack checks.
    /// </summary>
    public int lastItem;
    public int oldItem;

    public Canvas MainCanvas;

	// Use this for initialization
	void Start ()
    {
        lastItem = 50;
        // Each column is a quarter of this panel's width, so a 400-wide panel gives a defaultWidth
        // of 100, and the travel height is the panel's full height.
        defaultWidth = this.GetComponent<RectTransform>().rect.size.x/4;
        defaultHeight = this.GetComponent<RectTransform>().rect.size.y;
        animForward = true;
        Childs[0].GetComponent<RectTransform>().sizeDelta = new Vector2(defaultWidth,0);
	}
    void FixedUpdate()
    {
        if(animating)
        {
            if (animForward)
            {
                Childs[lastItem].GetComponent<RectTransform>().offsetMax = new Vector2(Childs[lastItem].GetComponent<RectTransform>().offsetMax.x, Childs[lastItem].GetComponent<RectTransform>().offsetMax.y + animSpeed);
                Childs[lastItem].GetComponent<RectTransform>().offsetMin = new Vector2(Childs[lastItem].GetComponent<RectTransform>().offsetMin.x, Childs[lastItem].GetComponent<RectTransform>().offsetMin.y + animSpeed);

                // The marker's horizontal edges sit on column lastItem while its vertical edges
                // rise with the entry. For example, ActivateItem(2) gives lastItem 3, and with
                // defaultWidth 100 the edges land at 200 and 300.
                Childs[0].GetComponent<RectTransform>().offsetMax = new Vector2(defaultWidth * lastItem, Childs[0].GetComponent<RectTransform>().offsetMax.y + animSpeed);
                Childs[0].GetComponent<RectTransform>().offsetMin = new Vector2(defaultWidth * (lastItem - 1), Childs[0].GetComponent<RectTransform>().offsetMin.y + animSpeed);

                if (Childs[0].rectTransform.anchoredPosition.y >= defaultHeight)
                {
                    // A GoBack that came while rising lowers the entry straight away.
                    animating = goingBack;
                    // Once at the top, the next phase is lowering, and oldItem remembers which
                    // entry must come down.
                    animForward = false;
                    oldItem = lastItem;


                    // This snaps to exactly defaultHeight, since steps of animSpeed can overshoot
                    // it.
                    Childs[0].GetComponent<RectTransform>().offsetMax = new Vector2(defaultWidth * lastItem, defaultHeight);
                    Childs[0].GetComponent<RectTransform>().offsetMin = new Vector2(defaultWidth * (lastItem - 1), defaultHeight);

                    Childs[lastItem].GetComponent<RectTransform>().offsetMax = new Vector2(Childs[lastItem].GetComponent<RectTransform>().offsetMax.x, defaultHeight);
                    Childs[lastItem].GetComponent<RectTransform>().offsetMin = new Vector2(Childs[lastItem].GetComponent<RectTransform>().offsetMin.x, defaultHeight);
                }
            }
            else
            {
                Childs[oldItem].GetComponent<RectTransform>().offsetMax = new Vector2(Childs[oldItem].GetComponent<RectTransform>().offsetMax.x, Childs[oldItem].GetComponent<RectTransform>().offsetMax.y - animSpeed);
                Childs[oldItem].GetComponent<RectTransform>().offsetMin = new Vector2(Childs[oldItem].GetComponent<RectTransform>().offsetMin.x, Childs[oldItem].GetComponent<RectTransform>().offsetMin.y - animSpeed);

                Childs[0].GetComponent<RectTransform>().offsetMax = new Vector2(defaultWidth * oldItem, Childs[0].GetComponent<RectTransform>().offsetMax.y - animSpeed);
                Childs[0].GetComponent<RectTransform>().offsetMin = new Vector2(defaultWidth * (oldItem - 1), Childs[0].GetComponent<RectTransform>().offsetMin.y - animSpeed);


                if (Childs[0].rectTransform.anchoredPosition.y <= 0)
                {
                    // Without a GoBack, this lowering came from a new pick, so the next steps
                    // raise lastItem. With a GoBack, everything stops.
                    if (goingBack == false)
                    {
                        animForward = true;
                    }
                    else
                    {
                        animating = false;
                        goingBack = false;
                    }

                    // Zeroed offsets return the lowered entry and the marker to their rest layout.
                    Childs[oldItem].GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
                    Childs[oldItem].GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

                    Childs[0].GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
                    Childs[0].GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

                    oldItem = lastItem;
                }
            }
        }
    }
    public void ActivateItem(int itemNumb)
    {
        Childs[0].gameObject.SetActive(true);
        DataSaver.ChallangeNumber = itemNumb;
        animating = true;
        // The index is shifted by one because Childs[0] is the marker. If an entry is already
        // raised, animForward is false, so FixedUpdate first lowers oldItem before raising this
        // one.
        lastItem = itemNumb+1;
    }
    public void GoBack()
    {
        // Nothing is raised before the first ActivateItem.
        if (lastItem == 50)
        {
            return;
        }
        animating = true;
        goingBack = true;
    }
    public void ResetChallanges()
    {
    }
}
