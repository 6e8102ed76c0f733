/*
 * Launches a rigidbody projectile forward when it spawns, and removes it after waitTime if it hits
 * nothing. In impulse mode it gets one mass-independent kick; otherwise a forward force is added
 * every frame. On its first collision it pushes every rigidbody inside the radius and gives each a
 * damage value that falls off linearly with distance, sent to a component chosen by the object's
 * layer. It then detaches the trailing particles and spawns the explosion effect facing out of the
 * surface it hit.
 */
using UnityEngine;

public class GrenadeGun : MonoBehaviour {
	public UntieParticleList m_UntieParticleList;
	public GameObject m_Explosion;
	public bool bImpulsMode=true;
	public Rigidbody m_Rigidbody;
	public float f_Z_impuls=100.0f;
	public float waitTime=8.0f;
	public float fExplosionRadius=5;
	public float fExplosionPower=100.0f;
	public float fExplosionDemage=400;

	// Use this for initialization
	void Start () {
		m_Rigidbody =  GetComponent<Rigidbody>();
		if(bImpulsMode){
		Vector3 v_imp=new Vector3(0,0,f_Z_impuls);
		// ForceMode.VelocityChange ignores mass, while the else branch uses the default
		// mass-dependent force and keeps pushing in Update.
		m_Rigidbody.AddRelativeForce(v_imp, ForceMode.VelocityChange);
		}else{
		m_Rigidbody.AddRelativeForce(0,0,f_Z_impuls);
		}
		Destroy(gameObject,waitTime);
	}
	
	// Update is called once per frame
	void Update () {
		if(!bImpulsMode){
		m_Rigidbody.AddRelativeForce(0,0,f_Z_impuls);
		}
	}


	void OnCollisionEnter(Collision m_CurentCollision){
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere (explosionPos, fExplosionRadius);
		float fdistance=0;
		foreach (Collider hit in colliders) {
			if (hit.GetComponent<Rigidbody> () != null) {
				
				fdistance =Vector3.Distance(explosionPos,hit.transform.position);
				Debug.Log("Distance");
				Debug.Log(fdistance);
				Rigidbody rb = hit.GetComponent<Rigidbody> ();
				rb.AddExplosionForce (fExplosionPower, explosionPos, fExplosionRadius, 3.0F,ForceMode.Impulse);
				
				// The overlap test uses collider bounds, so an object's centre can lie past the
				// radius; clamping keeps its damage at zero rather than negative.
				if(fdistance>fExplosionRadius){fdistance=fExplosionRadius;}
				float f_Damage=fExplosionDemage/fExplosionRadius;
				
				// Linear falloff: with damage 400 and radius 5, an object 2 units away takes
				// 400/5*(5-2)=240, and one at the centre takes 400.
				f_Damage*=(fExplosionRadius-fdistance);
				
				// Each listed layer expects its own damage component on the hit object;
				// rigidbodies on other layers are only pushed.
				switch(hit.transform.gameObject.layer)
				{
				case 19:
					hit.transform.GetComponent<ExplosionObject>().SetDemage(f_Damage);
					break;
				case 11:
					hit.transform.GetComponent<PlayerDemage>().SetDemage(f_Damage);
					break;
				case 15:
					hit.transform.GetComponent<Npc_EnemyHitBoxes>().GetDamage(f_Damage);
					break;
				default:
					break;
				}

			}
		}



		if(m_UntieParticleList!=null)m_UntieParticleList.UntieParticles();

		// The first contact normal orients the effect away from the struck surface.
		if(m_Explosion!=null) Instantiate(m_Explosion, transform.position, Quaternion.LookRotation(m_CurentCollision.contacts[0].normal));
		Destroy(gameObject);
	}




}
