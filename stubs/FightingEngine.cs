// Stand-in for the fighting engine's data assets (GlobalInfo, CharacterInfo, StageOptions): plain data the menu writes for the fight scene.
using UnityEngine;

public class GlobalInfo
{
	public CharacterInfo p1CharStorage;
	public CharacterInfo p2CharStorage;
	public bool p2CPUControl;
	public StageOptions[] stages;
}

public class StageOptions
{
	public float leftBoundary;
	public float rightBoundary;
}

public class CharacterInfo
{
	public GameObject characterPrefab;
	public float lifePoints;
	public Sprite profilePictureSmall;
	public string characterName;
	public object[] moves;
	public Avatar avatar;
	public bool applyRootMotion;
}
