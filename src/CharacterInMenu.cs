using UnityEngine;

/// <summary>
/// Holds per-character values only. Start and Update are empty.
/// </summary>
public class CharacterInMenu : MonoBehaviour {

    public int CharInt;
    public string Name;
    public Sprite SmallImage;
    public Sprite BigImage;
    public int Atk;
    public int HP;
    public int actualHP;

    public int Ene;
    public int actualEne;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
