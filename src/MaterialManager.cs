/*
 * Puts face and equipment materials on character models and sets their textures by character
 * index; Start gives every model the enemy pair first.
 */
using UnityEngine;

public class MaterialManager : MonoBehaviour {
	//changes materials for in-game characters
	public Material Face;
	public Material EnemyFace;
	public Texture2D[] Faces;
	public Material Equip;
	public Material EnemyEquip;
	public Texture2D[] Equips;
	public CharactersMainData AllChars;
	public CharacterInfo Player1;
	public GlobalInfo UfeMain;

	/// <summary>
	/// Each model is expected to have its face renderer at child 0 and its equipment renderer at
	/// child 1.
	/// </summary>
	void Start () {
		for (int i = 0; i < AllChars.Model3D.Length; i++) {
			AllChars.Model3D [i].transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = EnemyFace;
			AllChars.Model3D [i].transform.GetChild (1).GetComponent<SkinnedMeshRenderer> ().material = EnemyEquip;
		}
	}

	/// <summary>
	/// CharInt indexes Model3D, Faces and Equips alike, so all three arrays must keep the same
	/// character order.
	/// </summary>
	public void UpdateP2Materials(int CharInt){
		AllChars.Model3D [CharInt].transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = EnemyFace;
		AllChars.Model3D [CharInt].transform.GetChild (1).GetComponent<SkinnedMeshRenderer> ().material = EnemyEquip;
		EnemyFace.mainTexture = Faces [CharInt];
		EnemyEquip.mainTexture = Equips [CharInt];
	}

	public void UpdateP1Materials(int CharInt){
		// Player1 is read again from UfeMain on each call, so the serialized value is replaced.
		Player1 = UfeMain.p1CharStorage;
		Player1.characterPrefab.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = Face;
		Player1.characterPrefab.transform.GetChild (1).GetComponent<SkinnedMeshRenderer> ().material = Equip;
		Face.mainTexture = Faces [CharInt];
		Equip.mainTexture = Equips [CharInt];
	}
	
}
