/*
 * Plays a randomly chosen sound effect for each enemy action through two audio sources. Start
 * caches the length of every clip array and treats a missing array as empty. Each Play method
 * picks a random clip from its array, sets the source volume from
 * GameParameter.instace.fSoundVolume and fires the clip with PlayOneShot. Hits and footsteps share
 * Enemy_Hit_FX, while every other sound goes to Enemy_Activity_FX.
 */
using UnityEngine;

public class Npc_EnemyAudioFX : MonoBehaviour {

	public AudioSource Enemy_Hit_FX ;
	public AudioSource Enemy_Activity_FX ;

	public AudioClip[] s_Hit_FX;
	public AudioClip[] s_FootSteps_FX;
	public AudioClip[] s_Idle_FX;
	public AudioClip[] s_DigOut_FX;
	public AudioClip[] s_Angry_FX;
	public AudioClip[] s_Attack_FX;
	public AudioClip[] s_FarShot_FX;
	public AudioClip[] s_LashOut_FX;
	public AudioClip[] s_Howl_FX;
	public AudioClip[] s_Death_FX;

	 /// <summary>
	 /// Clip counts filled by Start. A count stays 0 when its array is null, and then the matching
	 /// Play method does nothing.
	 /// </summary>
	 int iNumHitFx  = 0;
	 int iNumFooStepsFx = 0;
	 int iNumIdleFx = 0;
	 int iNumDigOut_FX = 0;
	 int iNumAngry_FX = 0; 
	 int iNumAttack_FX = 0;
	 int iNumFarShot_FX = 0;
	 int iNumLashOut_FX = 0;
	 /// <summary>
	 /// Public, so it shows in the Inspector, but Start overwrites any value set there whenever
	 /// s_Howl_FX is assigned.
	 /// </summary>
	 public  int iNumHowl_FX =  0;
	 int iNumDeath_FX  = 0;
	 /// <summary>
	 /// Scratch index shared by every Play method; it holds only the most recent pick.
	 /// </summary>
	 int iCurentSound = 0;
	 
	  
	// Use this for initialization
	void Start () {
	
		// Counts are read only here, so clips added to or removed from an array after Start are
		// not seen. A Play method called before Start finds a count of 0 and plays nothing.
		if(s_Hit_FX != null)
		{
			iNumHitFx = s_Hit_FX.Length;
		}
		
		if(s_FootSteps_FX != null)
		{
			iNumFooStepsFx = s_FootSteps_FX.Length;
		}
		
		if(s_Idle_FX != null)
		{
			iNumIdleFx = s_Idle_FX.Length;
		}
		
		if(s_DigOut_FX != null)
		{
			iNumDigOut_FX = s_DigOut_FX.Length;
		}
		
		if(s_Angry_FX != null)
		{
			iNumAngry_FX = s_Angry_FX.Length;
		}
		
		if(s_Attack_FX != null)
		{
			iNumAttack_FX = s_Attack_FX.Length;
		}
		
		if(s_FarShot_FX != null)
		{
			iNumFarShot_FX = s_FarShot_FX.Length;
		}
		
		if(s_LashOut_FX != null)
		{
			iNumLashOut_FX = s_LashOut_FX.Length;
		}
		
		if(s_Howl_FX != null)
		{
			iNumHowl_FX = s_Howl_FX.Length;
		}
		
		if(s_Death_FX != null)
		{
			iNumDeath_FX = s_Death_FX.Length;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayHit_FX()
	{
		if(iNumHitFx > 0)
		{
			// Integer Random.Range excludes the upper bound, so with 3 hit clips the index is 0, 1
			// or 2, always inside the array.
			iCurentSound = Random.Range(0, iNumHitFx);
			// Volume is read from the shared settings on every call, so a change to fSoundVolume
			// applies to the next sound played.
			Enemy_Hit_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Hit_FX.clip  =  s_Hit_FX[iCurentSound];
			// PlayOneShot layers this clip over anything already playing on the source instead of
			// cutting it off.
			Enemy_Hit_FX.PlayOneShot(Enemy_Hit_FX.clip);
		}
	}
	
	public void PlayFootSteps_FX()
	{
		if(iNumFooStepsFx > 0)
		{
			iCurentSound = Random.Range(0, iNumFooStepsFx);
			// Footsteps go through the hit source, not the activity source.
			Enemy_Hit_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Hit_FX.clip  =  s_FootSteps_FX[iCurentSound];
			Enemy_Hit_FX.PlayOneShot(Enemy_Hit_FX.clip);
		}
	}
	
	public void PlayIdleSound_FX()
	{
		if(iNumIdleFx > 0)
		{
			iCurentSound = Random.Range(0, iNumIdleFx);
			Enemy_Activity_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Activity_FX.clip  =  s_Idle_FX[iCurentSound];
			Enemy_Activity_FX.PlayOneShot(Enemy_Activity_FX.clip);
		}
	}
	
	public void PlayDigOut_FX()
	{
		if(iNumDigOut_FX > 0)
		{
			iCurentSound = Random.Range(0, iNumDigOut_FX);
			Enemy_Activity_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Activity_FX.clip  =  s_DigOut_FX[iCurentSound];
			Enemy_Activity_FX.PlayOneShot(Enemy_Activity_FX.clip);
		}
	}
	public void PlayAngry_FX()
	{
		if(iNumAngry_FX > 0)
		{
			iCurentSound = Random.Range(0, iNumAngry_FX);
			Enemy_Activity_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Activity_FX.clip  =  s_Angry_FX[iCurentSound];
			Enemy_Activity_FX.PlayOneShot(Enemy_Activity_FX.clip);
		}
	}
	
	public void PlayAtack_FX()
	{
		if(iNumAttack_FX > 0)
		{
			iCurentSound = Random.Range(0, iNumAttack_FX);
			Enemy_Activity_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Activity_FX.clip  =  s_Attack_FX[iCurentSound];
			Enemy_Activity_FX.PlayOneShot(Enemy_Activity_FX.clip);
		}
	}
	
	public void  PlayFarShot_FX()
	{
		if(iNumFarShot_FX > 0)
		{
			iCurentSound = Random.Range(0, iNumFarShot_FX);
			Enemy_Activity_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Activity_FX.clip  =  s_FarShot_FX[iCurentSound];
			Enemy_Activity_FX.PlayOneShot(Enemy_Activity_FX.clip);
		}
	}
	
	public void PlayLashOut_FX()
	{
		if(iNumLashOut_FX > 0)
		{
			iCurentSound = Random.Range(0, iNumLashOut_FX);
			Enemy_Activity_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Activity_FX.clip  =  s_LashOut_FX[iCurentSound];
			Enemy_Activity_FX.PlayOneShot(Enemy_Activity_FX.clip);
		}
	}
	public void PlayHowl_FX()
	{
		if(iNumHowl_FX > 0)
		{
			iCurentSound = Random.Range(0, iNumHowl_FX);
			Enemy_Activity_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Activity_FX.clip  =  s_Howl_FX[iCurentSound];
			Enemy_Activity_FX.PlayOneShot(Enemy_Activity_FX.clip);
			Debug.Log("PlayHowl_FX");
		}
	}
	
	public void PlayDeat_FX()
	{
		if(iNumDeath_FX > 0)
		{
			iCurentSound = Random.Range(0, iNumDeath_FX);
			Enemy_Activity_FX.volume = GameParameter.instace.fSoundVolume;
			Enemy_Activity_FX.clip  =  s_Death_FX[iCurentSound];
			Enemy_Activity_FX.PlayOneShot(Enemy_Activity_FX.clip);
		}
	}

}
