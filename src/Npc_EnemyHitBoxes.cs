/*
 * Scales incoming damage by the body part this collider stands for and passes the result to the
 * Npc_AI found on this object or a parent. With the default factors, 20 damage becomes 30 on a
 * head box and 10 on a leg. Other types pass unchanged, and without an Npc_AI the damage is
 * dropped.
 */
using UnityEngine;
using UnityEngine.UI;

public class Npc_EnemyHitBoxes : MonoBehaviour {

	public enum_EnemyHitBoxesType en_EnemyHitBoxesType;
	public Npc_AI m_Npc_AI = null ;

	public float fBoodyFactor = 1.0f;
	public float fHeadFactor =  1.5f;
	public float fLegFactor =  0.5f;

	// Use this for initialization
	void Start () {
		m_Npc_AI = GetComponentInParent<Npc_AI>();
	}
	
	public void GetDamage (float fDamage) {

		Debug.Log ("Hit Box GetDamage");
		float fDamageFromHit = fDamage;


		switch (en_EnemyHitBoxesType) 
		{
			case enum_EnemyHitBoxesType.ENEMY_BOODY :
			fDamageFromHit*=fBoodyFactor;
			break;
			case enum_EnemyHitBoxesType.ENEMY_HEAD :
			fDamageFromHit*=fHeadFactor;
			break;
			case enum_EnemyHitBoxesType.ENEMY_LEG :
			fDamageFromHit*=fLegFactor;
			break;
		}


		if (m_Npc_AI != null)
		{
			m_Npc_AI.GetDamage(fDamageFromHit);
		}
	}
}
