/*
 * Unparents this object so it outlives its parent, then removes it after fTimeAfterUntie seconds.
 */
using UnityEngine;

public class UntieParticleList : MonoBehaviour {
	public ParticleSystem[] m_ObjParticles;
	public float fTimeAfterUntie=2;

	public void UntieParticles(){
		transform.parent=null;
		Destroy(gameObject,fTimeAfterUntie);
	}
}
