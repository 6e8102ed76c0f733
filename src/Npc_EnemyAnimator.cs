/*
 * Drives one enemy's legacy Animation component through a small per-frame state machine. Each
 * SetRandom method clears a flag, picks one of two clip variants, cross-fades to it at its set
 * speed and installs a matching handler in animationState. Update calls that handler every frame.
 * Once the clip's normalized time passes fMainIdleLenghtTime_01, the handler either sets the flag
 * back to true or, for idles and the intro, chains to another random idle. SetAnimation plays a
 * clip with no handler, and SetAnimatioHandle lets other code install its own.
 */
using UnityEngine;

public class  Npc_EnemyAnimator : MonoBehaviour   {

	/// <summary>
	/// Names a clip on the Animation component and the playback speed applied whenever that clip is
	/// started.
	/// </summary>
	[System.Serializable]
	public class AnimationSet
	{
		public string s_AnimationName;
		public bool bUseCurentAnimation;
		public float speedAnimation = 1.0f;
	}
	
	public AnimationSet idle_01;
	public AnimationSet idle_02;
	public AnimationSet ability_special_01;
	public AnimationSet look_around;
	public AnimationSet eat_01;
	
	public AnimationSet walk_silent;
	public AnimationSet walk;
	public AnimationSet walk_maimed;
	
	public AnimationSet run;
	public AnimationSet run_fast;
	
	public AnimationSet jump;
	
	public AnimationSet attack_01;
	public AnimationSet attack_02;
	

	public AnimationSet far_attack_01;
	public AnimationSet far_attack_02;
	

	public AnimationSet hit_01;
	public AnimationSet hit_02;


	
	public AnimationSet  death_walk_01;
	public AnimationSet  death_walk_02;
	

	public AnimationSet  show_up;
	public AnimationSet  reset_show_up;

	


	public delegate void AnimationHandle();
	/// <summary>
	/// Per-frame handler run by Update; while it is null nothing changes until a SetRandom method
	/// or SetAnimatioHandle sets it.
	/// </summary>
	public AnimationHandle animationState = null;



	private Animation m_Animation = null;
	
	/// <summary>
	/// Each flag goes false when its SetRandom method starts a clip and back to true only when the
	/// matching handler sees that clip near its end.
	/// </summary>
	public bool bFreeForGetDemage = true;
	public bool bFreeForShowUp = false;
	public bool bEat_01;
	public bool bFreeForAttack = true;
	public bool bFreeForFarAttack = true;
	public bool bFreeForDeath = true;


	/// <summary>
	/// Fraction of a clip after which a handler treats it as finished. normalizedTime already
	/// reflects playback speed, so with 0.95 a 2-second clip at speed 2 is released after about
	/// 0.95 seconds.
	/// </summary>
	public float fMainIdleLenghtTime_01 = 0.95f;

	void Awake () {
		m_Animation = GetComponent<Animation>();
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (animationState != null) {
			animationState();
		}
	}

	public void  Default () {




	}

	public void Idle_01() {
		// Chains to another random idle near the clip's end, which may pick this same idle again,
		// so the idle loop never ends by itself.
		if(m_Animation[idle_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			SetRandomIdle();
		 }
	}

	public void Idle_02() {
		if(m_Animation[idle_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			 SetRandomIdle();
		 }
	}

	public void Ability_special_01 () {
		if(m_Animation[ability_special_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			SetRandomIdle();
		}
	}

	public void Look_around() {
		
	}

	public void Eat_01 () {
		if(m_Animation[eat_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			SetRandomIdle();
		}
	}

	public void Walk_silent () {
		
	}

	public void Walk () {

	}

	public void Walk_maimed () {

	}

	public void Run () {

	}

	public void Run_fast () {

	}

	public void Jump () {

	}

	public void ShowUp () {
		if(m_Animation[show_up.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			SetRandomIdle();
			// Set after SetRandomIdle has replaced the handler, so this branch runs only once and
			// marks the intro as done.
			bFreeForShowUp = true;
		}
	}

	public void Attack_01 () {

		// Only sets the attack flag; this handler stays installed until another call replaces
		// animationState.
		if(m_Animation[attack_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			bFreeForAttack = true;
		}
		
	}

	public void Attack_02 () {
		if(m_Animation[attack_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			
			bFreeForAttack = true;
		}
	}

	public void Far_attack_01 () {
		if(m_Animation[far_attack_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			bFreeForFarAttack = true;
		}
	}

	public void Far_attack_02 () {

		if(m_Animation[far_attack_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			bFreeForFarAttack = true;
		}
	}

	public void Hit_01 () {
		
		if(m_Animation[hit_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			
			bFreeForGetDemage= true;
		}
		 	
	}

	public void Hit_02 () {
		
		if(m_Animation[hit_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			
			bFreeForGetDemage= true;
		}
	}

	


	public void Death_walk_01 () {
		
		if(m_Animation[death_walk_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			bFreeForDeath= true;
			// Stop halts every clip on the component once the death walk is nearly done.
			m_Animation.Stop();
		}

	}

	public void Death_walk_02 () {

		if(m_Animation[death_walk_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) {
			bFreeForDeath= true;
			m_Animation.Stop();
		}
	}

	public void SetRandomIdle()
	{
		// Random.Range with integer bounds excludes the upper bound, so it returns only 0 or 1 and
		// the default branch is never taken.
		switch (Random.Range (0,2)) 
		{
			
			case 0: 
			
			animationState = new AnimationHandle(Idle_01); 
			m_Animation.CrossFade(idle_01.s_AnimationName,0.2f);
			m_Animation[idle_01.s_AnimationName].speed = idle_01.speedAnimation;
			
			Debug.Log(idle_01.s_AnimationName);
			break;
									
			case 1: 

			animationState = new AnimationHandle(Idle_02);  
			m_Animation.CrossFade(idle_02.s_AnimationName,0.2f);
			m_Animation[idle_02.s_AnimationName].speed = idle_02.speedAnimation;
			

			Debug.Log(idle_02.s_AnimationName);
			break;
			
			default: break;
		}
	}

	public void  SetRandomHit()
	{
		// Stays false until Hit_01 or Hit_02 sees the hit clip near its end.
		bFreeForGetDemage = false;
		
		switch (Random.Range(0,2))
		{
			case 0:
				
				animationState = new AnimationHandle(Hit_01);
				m_Animation.CrossFade (hit_01.s_AnimationName, 0.1f);
				m_Animation[hit_01.s_AnimationName].speed = hit_01.speedAnimation;
				
				break;
			case 1: 
				
				animationState = new AnimationHandle(Hit_02);
				m_Animation.CrossFade (hit_02.s_AnimationName, 0.1f);
				m_Animation[hit_02.s_AnimationName].speed = hit_02.speedAnimation;
				
				break;
			default: break;
		}
		
		
	}


public void  SetRandomAttack()
	{
		bFreeForAttack = false;

		switch (Random.Range(0,2)) {
				
			case 0: 

				m_Animation.CrossFade (attack_01.s_AnimationName, 0.2f);
				animationState = new AnimationHandle(Attack_01);
				m_Animation[attack_01.s_AnimationName].speed = attack_01.speedAnimation;

			break;
			case 1: 

				m_Animation.CrossFade (attack_02.s_AnimationName, 0.2f);
				animationState = new AnimationHandle(Attack_02);
				m_Animation[attack_02.s_AnimationName].speed = attack_02.speedAnimation;

			break;
			default: break;
		}
		
		
	}

	public void  SetRandomFarAttack()
	{
		bFreeForFarAttack = false;
		
		switch (Random.Range(0,2)) {
				
			case 0: 
				
				animationState = new AnimationHandle(Far_attack_01);
				m_Animation.CrossFade (far_attack_01.s_AnimationName, 0.25f);
				m_Animation[far_attack_01.s_AnimationName].speed = far_attack_01.speedAnimation;
				
				break;
			case 1: 
				
				animationState = new AnimationHandle(Far_attack_02);
				m_Animation.CrossFade (far_attack_02.s_AnimationName, 0.25f);
				m_Animation[far_attack_02.s_AnimationName].speed = far_attack_02.speedAnimation;
				
				break;
			default: break;
		}
		
		
	}

	


	public void  SetRandomDeathWalk()
	{
		bFreeForDeath = false;
		
		switch (Random.Range(0,2)) {
				
			case 0: 
				
				animationState = new AnimationHandle(Death_walk_01);
				m_Animation.CrossFade (death_walk_01.s_AnimationName, 0.2f);
				m_Animation[death_walk_01.s_AnimationName].speed = death_walk_01.speedAnimation;
				
				break;
			case 1: 
				
				animationState = new AnimationHandle(Death_walk_02);
				m_Animation.CrossFade (death_walk_02.s_AnimationName, 0.2f);
				m_Animation[death_walk_02.s_AnimationName].speed = death_walk_02.speedAnimation;
				
				break;
			default: break;
		}
		
		
	}

	/// <summary>
	/// Clearing animationState means no flag is set and no idle follows, so the caller must start
	/// the next state itself.
	/// </summary>
	public void SetAnimation(AnimationSet CurAnimSet) 
	{
		
		
		Debug.Log (CurAnimSet.s_AnimationName);
		
		m_Animation.CrossFade(CurAnimSet.s_AnimationName,0.2f);
		
		m_Animation[CurAnimSet.s_AnimationName].speed = CurAnimSet.speedAnimation;
		animationState = null;
		
	}

	public void SetAnimatioHandle(AnimationHandle CurentAnimationState)
	{
		// Replaces the current handler; passing null stops all per-frame checks.
		animationState = CurentAnimationState;
	}
	public void ResetShowUp()
	{
		Debug.Log ("ResetShowUp");
		// Plays the reset clip only when its bUseCurentAnimation flag is set. Play switches at
		// once, without the cross-fade the other methods use.
		if(reset_show_up.bUseCurentAnimation)
		{
			
			m_Animation.Play (reset_show_up.s_AnimationName);
		}
	}
}
