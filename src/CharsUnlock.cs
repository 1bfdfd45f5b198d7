/*
 * Coroutine that plays the queued characters' animations half a second apart, from the end of the
 * list backwards, emptying the list as it goes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharsUnlock : MonoBehaviour 
{
    public List<Transform> CharsToAnim;
  
    public IEnumerator AnimateChars()
    {
        while (CharsToAnim.Count > 0)
        {
            yield return new WaitForSeconds(.5f);
            CharsToAnim[CharsToAnim.Count - 1].GetComponent<Animation>().Play();
            CharsToAnim.RemoveAt(CharsToAnim.Count - 1);
        }
    }

}
