/*
 * Pushes a rigidbody forward along its own z axis every frame. On its first collision it spawns an
 * unrotated explosion and removes itself; if it hits nothing, it is removed after waitTime.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {
	public GameObject m_Explosion;
	public float speed=100;
	public float waitTime=5;
	void Start () {
	Destroy(gameObject,waitTime);
	GetComponent<Rigidbody>().AddRelativeForce(0,0,speed);
	}
	
	void Update () {
		GetComponent<Rigidbody>().AddRelativeForce(0,0,speed);
	}
	void OnCollisionEnter(){
		
		if(m_Explosion!=null) Instantiate(m_Explosion, transform.position, Quaternion.identity);
		
		Destroy(gameObject);
	}
}
