/*
 * Plain component holding hit points and damage for two players.
 */
using UnityEngine;

public class DataForGame : MonoBehaviour {

    public int P1MaxHp, P1CurrHp, P1Damage, P2MaxHp, P2CurrHp, P2Damage;
}
