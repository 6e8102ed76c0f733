/*
 * Plays up to three intro clips in sequence when the enemy appears, each with an optional sound
 * and spawned effect. Start begins the first clip and installs its handler, and Update calls the
 * current handler each frame. When the clip passes fMainIdleLenghtTime_01, the handler cross-fades
 * to the next scene if that scene's bUseCurentAnimation is set. Otherwise it stops all animation.
 */
using UnityEngine;

public class Npc_EnemyCutScenes : MonoBehaviour 
{
	
	[System.Serializable]
	public class AnimationCutScenes
	{
		public string s_AnimationName;
		public bool bUseCurentAnimation;
		public AudioClip a_Clip;
		public GameObject m_Sfx;
		public float speedAnimation = 1.0f;
	}
	
	public AnimationCutScenes cut_scene_01;
	public AnimationCutScenes cut_scene_02;
	public AnimationCutScenes cut_scene_03;
	
	public AudioSource CutScenes_FX;
	
	public delegate void AnimationHandle();
	public AnimationHandle animationState = null;
	
	private  Animation m_Animation = null;

	public float fMainIdleLenghtTime_01 = 0.95f;
	public float f_CrossFadeTime =  0.2f;


	void Awake () {
		m_Animation = GetComponent<Animation>();
		// Overwrites any AudioSource assigned in the Inspector with the one on this object, which
		// may be null.
		CutScenes_FX = GetComponent<AudioSource>();
	}

	// Use this for initialization
	void Start () {
		animationState = new AnimationHandle(Cut_scene_01);
		m_Animation[cut_scene_01.s_AnimationName].speed = cut_scene_01.speedAnimation;
		// Play without a name starts the component's default clip, so that clip must be
		// cut_scene_01 for the handler to watch the clip that is actually playing.
		m_Animation.Play ();

		// The first scene plays regardless of its own bUseCurentAnimation flag, and its effect
		// prefab spawns only when a sound clip is also played.
		if(CutScenes_FX != null && cut_scene_01.a_Clip != null)
		{
			CutScenes_FX.volume = GameParameter.instace.fSoundVolume;
			CutScenes_FX.clip  =  cut_scene_01.a_Clip;
			CutScenes_FX.PlayOneShot(CutScenes_FX.clip);

			if( cut_scene_01.m_Sfx != null)
			{
				Instantiate(cut_scene_01.m_Sfx,transform.position,Quaternion.identity);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (animationState != null) {
			animationState();
		}
	}


	public void Cut_scene_01 () 
	{
		if(m_Animation[cut_scene_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) 
		{
			if(cut_scene_02.bUseCurentAnimation)
			{
				animationState = new AnimationHandle(Cut_scene_02);
				m_Animation.CrossFade(cut_scene_02.s_AnimationName,f_CrossFadeTime);
				m_Animation[cut_scene_02.s_AnimationName].speed = cut_scene_02.speedAnimation;

				if(CutScenes_FX != null && cut_scene_02.a_Clip != null)
				{
					CutScenes_FX.volume = GameParameter.instace.fSoundVolume;
					CutScenes_FX.clip  =  cut_scene_02.a_Clip;
					CutScenes_FX.PlayOneShot(CutScenes_FX.clip);

					if( cut_scene_02.m_Sfx != null)
					{
						Instantiate(cut_scene_02.m_Sfx,transform.position,Quaternion.identity);
					}
				}
			}
			else
			{
				m_Animation.Stop();
			}
		}
	}
		
	public void Cut_scene_02() 
	{
		if(m_Animation[cut_scene_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) 
		{
			if(cut_scene_03.bUseCurentAnimation)
			{
				animationState = new AnimationHandle(Cut_scene_03);
				m_Animation.CrossFade(cut_scene_03.s_AnimationName,f_CrossFadeTime);
				m_Animation[cut_scene_03.s_AnimationName].speed = cut_scene_03.speedAnimation;

				if(CutScenes_FX != null && cut_scene_03.a_Clip != null)
				{
					CutScenes_FX.volume = GameParameter.instace.fSoundVolume;
					CutScenes_FX.clip  =  cut_scene_03.a_Clip;
					CutScenes_FX.PlayOneShot(CutScenes_FX.clip);
					}
				// The third scene's effect spawns even when no sound is played, unlike the first
				// two scenes.
				if( cut_scene_03.m_Sfx != null)
				{
					Instantiate(cut_scene_03.m_Sfx,transform.position,Quaternion.identity);
				}
					
			}
			else
			{
				m_Animation.Stop();
			}
		}
	}
	
	public void Cut_scene_03() 
	{
		if(m_Animation[cut_scene_03.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01) 
		{
			m_Animation.Stop();
		}
	}
}
