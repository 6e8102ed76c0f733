/*
 * Every fReScanTime seconds, casts a short ray along the player's forward axis against the Pickup
 * and Interact layers. While something is hit, the aim sprite becomes a hand; when the target is
 * lost, it goes back to a cross. Pressing use collects the pickup or uses the interact object.
 * bFound and bOldFound carry the previous scan's result, so prompt text shows only on the first
 * scan that finds a target.
 */
using UnityEngine;

public class PlayerInteract : MonoBehaviour {


	public bool bFound=false;
	public bool bOldFound=false;
	
	
	public float fScanRange=2.0f;
	public float fReScanTime=0.1f;
	private float fCurentReScanTime;
	private RaycastHit m_Hit;
	public int layer_mask;

	// Use this for initialization
	void Start () {
		fCurentReScanTime=Time.time;
		fCurentReScanTime+=fReScanTime;
		layer_mask =LayerMask.GetMask("Pickup","Interact");
		// The mask is rebuilt bit by bit from the two layer names.
		layer_mask=0;
		layer_mask |=1<<LayerMask.NameToLayer("Pickup");
		layer_mask |=1<<LayerMask.NameToLayer("Interact");
	}
	
	void Update () {

		if(FPS_PlayerInput.instace.bUse){
			// Pressing use puts the timer in the past so a scan runs this frame instead of waiting
			// out the interval.
			fCurentReScanTime=Time.time-0.1f;
			}


		if(	fCurentReScanTime<Time.time) {

			fCurentReScanTime=Time.time;
			fCurentReScanTime+=fReScanTime;

			bOldFound=bFound;

			bFound=false;

			Ray ray=new Ray(transform.position,transform.forward);
			
			if(Physics.Raycast(ray,out m_Hit, fScanRange,layer_mask)){

				bFound=true;
				
				print (m_Hit.transform.gameObject.layer);
				print (layer_mask);

				switch(m_Hit.transform.gameObject.layer)
				{
				case 18:
					Debug.Log("FPS_Layer.Pickup");


					GameBarManager.instance.SetAimSprite(enumAimSprite.AIM_HAND);

					if(bOldFound==false){
						GameBarManager.instance.SetPopUpText(enumPopUpText.TEXT_PRESS_TO_GET,true,4);
					}

					if(FPS_PlayerInput.instace.bUse && FPS_PlayerInput.instace.bUseEnable){

						// Clearing bUseEnable stops one held press from acting again on later
						// scans.
						FPS_PlayerInput.instace.bUseEnable=false;

						PickUpObject m_PickUpObject=m_Hit.transform.GetComponent<PickUpObject>();

						if(m_PickUpObject!=null)m_PickUpObject.GetObject();
					}

					break;
				case 21:

					Debug.Log("FPS_Layer.Interact");
					GameBarManager.instance.SetAimSprite(enumAimSprite.AIM_HAND);
					
					InteractObject m_InteractObject=m_Hit.transform.GetComponent<InteractObject>();

					// ObjectSelect repeats on every scan that hits the object, unless b_HideLock
					// is set.
					if(m_InteractObject!=null &&!m_InteractObject.b_HideLock)m_InteractObject.ObjectSelect();
					if(bOldFound==false && m_InteractObject!=null){
						m_InteractObject.SetActivateText();
					}


					if(FPS_PlayerInput.instace.bUse && FPS_PlayerInput.instace.bUseEnable){
						
						FPS_PlayerInput.instace.bUseEnable=false;

						if(m_InteractObject!=null)m_InteractObject.UseObject();
					
					}


					break;
				default:
					break;
				}
				

				

			}
			
			// Only the change from found to not found resets the crosshair.
			if(bOldFound==true && bFound==false){
				GameBarManager.instance.SetAimSprite(enumAimSprite.AIM_CROSS);
			}
			

		}
		
		
		
		
	}
}
