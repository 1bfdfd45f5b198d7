/*
 * Holds per-character data as parallel arrays, all indexed by the same character number the menu
 * scripts use, plus per-character move values.
 */
using UnityEngine;

public class CharactersMainData : MonoBehaviour
{

    public string[] Names;
    public bool[] Unlocked;
    public Sprite[] SmallIcon;
    public Sprite[] BigIcon;
    public string[] Descriptions;
    public int[] baseAtk;
    public int[] baseHp;
    
    public int[] baseStars;
    public int[] basePrestige;
    public int[] baseLevel;

    public int[] baseExp;
    public int[] actualExp;

    public int[] actualAtk;
    public int[] actualHP;

    public CharacterInfo[] CharacterUfeInfo;
    public CharacterInfo[] Players;

    public GameObject[] Model3D;
    public CharMoveContent[] CharactersMovesDamage;

    /// <summary>
    /// Marked serializable so each character's move array appears as a nested list in the
    /// Inspector.
    /// </summary>
    [System.Serializable]
    public class CharMoveContent
    {
        public float[] Moves;
    }
}
