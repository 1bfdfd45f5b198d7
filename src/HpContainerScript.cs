/*
 * Moves a health bar rect left by the share of its width that current health is of maximum health.
 */
using UnityEngine;

public class HpContainerScript : MonoBehaviour {

	public RectTransform HpBar;

	public void UpdateMyBar(float currhp, float maxhp){
		float totalBarSize = HpBar.rect.width;
		HpBar.offsetMax = new Vector2(((currhp *totalBarSize /maxhp)*-1), 0);
		HpBar.offsetMin = new Vector2(((currhp *totalBarSize /maxhp)*-1), 0);
	}
}
