/*
 * Applies the saved music and sound volumes to the level's music, ambient and effect sources, and
 * sets the far clip distance of the camera object named MainCamera. Update then runs each GUI
 * setup flag once and copies any volume change from GameParameter to the sources. It also plays a
 * random clip from SoundClip at random intervals. When the profile asks for help info, the level
 * clears pause and starts play half a second after the HUD is set.
 */
using UnityEngine;

public class LevelSettings : MonoBehaviour {

//**Sets Gui for level, Set AudioSorce controll, music, ambient, sound gx 
	
	
	
	
	//** Data abut level 
	public bool b_SetMenuGUI = false;
	public bool b_SetFinGUI = false;
	public bool b_SetLevelGUI = true;
	public float f_FarClipPlane = 100.0f;
	
	//** Audio source controll
	public AudioSource m_LevelMusicSource;
	public AudioSource m_LevelAmbientSource;
	public AudioSource m_LevelSoundFxSource;
	
	//** Optional sfx sound
	public AudioClip[] SoundClip;
	public bool b_UseLevelSoundSfx = false;
	
	//** Start lenvel delay
	private float f_StartDelay=0.5f;
	private bool b_UseStartDelay = false;
	
	//** level sfx sound private var
	private int i_Leinght;
	private float f_NextSoundSfxTime;
	
	//** current level volume
	private float f_MusicVolume;
	private float f_SoundVolume;
	
	// Use this for initialization
	void Start () 
	{
		//* Set volume
	    f_MusicVolume = GameParameter.instace.fMusicVolume;
	    f_SoundVolume = GameParameter.instace.fSoundVolume;
			
		//* Set audio sorce
		if (m_LevelMusicSource != null)
			m_LevelMusicSource.volume = f_MusicVolume;
		
		if (m_LevelAmbientSource != null)
			m_LevelAmbientSource.volume = f_SoundVolume;
		
		if (m_LevelSoundFxSource != null)
			m_LevelSoundFxSource.volume = f_SoundVolume;
		
		
		//* Level Sfx sound
		i_Leinght = SoundClip.Length;
		if (i_Leinght > 0)
			b_UseLevelSoundSfx = true;

		// Integer Random.Range excludes its maximum, so the first effect plays 4 to 8 seconds in.
		f_NextSoundSfxTime = 4.0f + Random.Range(0,5);
		
		
        Camera m_TrackCamera = null;
        // The camera is found by the exact object name "MainCamera", not by tag.
        GameObject m_cameraObject = GameObject.Find("MainCamera");

        if (m_cameraObject != null)
        {
            m_TrackCamera = m_cameraObject.GetComponent<Camera>();
        }

		//	* Set camera visibility distance
		if (m_TrackCamera != null)
			m_TrackCamera.farClipPlane=f_FarClipPlane;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(b_UseStartDelay)
		{
			// Counts down the 0.5 seconds frame by frame, then starts play once and clears its own
			// flag.
			f_StartDelay-=Time.deltaTime;
			if (f_StartDelay<0.0f)
			{
				b_UseStartDelay=false;
				GameParameter.instace.pause = false;
				GameParameter.instace.isPlaying = true;
			}
		}
		
		
	
		/* Set level gui of hud*/
		if (b_SetLevelGUI)
		{
			/* Check show help level info or no*/
			if (ProFile.str_PlayerData.iShowHelp == 1)
				b_UseStartDelay = true;
			
			
			GameBarManager.instance.SetHudData();
			
			// Each GUI flag is cleared after its call, so each setup runs once per flag.
			b_SetLevelGUI = false;
		}
		
		/* Set main menu gui */
		if (b_SetMenuGUI)
		{
			GameBarManager.instance.SetMainMenu();
			b_SetMenuGUI = false;
		}
		
		/* Set fin menu */
		if (b_SetFinGUI)
		{
			GameBarManager.instance.SetFinPanel();
			b_SetFinGUI = false;
		}


		/* level audio settings */
		
		/* Set Music audio Volume */
		if (f_MusicVolume != GameParameter.instace.fMusicVolume)
		{
			f_MusicVolume = GameParameter.instace.fMusicVolume;
			if (m_LevelMusicSource != null)
				m_LevelMusicSource.volume = f_MusicVolume;		
		}	
		
		/* Set Sound audio Volume */
		if (f_SoundVolume != GameParameter.instace.fSoundVolume)
		{
			f_SoundVolume = GameParameter.instace.fSoundVolume;
			if (m_LevelAmbientSource != null)
				m_LevelAmbientSource.volume = f_SoundVolume;
			
			if (m_LevelSoundFxSource != null)
				m_LevelSoundFxSource.volume = f_SoundVolume;
		}

		/* Level sound sfx */
		if (b_UseLevelSoundSfx)
		{
			f_NextSoundSfxTime -= Time.deltaTime;
			if(f_NextSoundSfxTime < 0.0f)
			{
				//** Play some custom audio clip
				int m_ClipNumber=Random.Range(0,i_Leinght);
				if (SoundClip[m_ClipNumber] != null && m_LevelSoundFxSource != null)
				{
					m_LevelSoundFxSource.volume=GameParameter.instace.fSoundVolume;	
					m_LevelSoundFxSource.clip=SoundClip[m_ClipNumber];
					m_LevelSoundFxSource.PlayOneShot(m_LevelSoundFxSource.clip);
				}
				
				//** Set new delay
				f_NextSoundSfxTime=3.0f + Random.Range(0,5);
			}
		}
	}
}
