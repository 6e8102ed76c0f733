/*
 * Plays the menu's music, reached through the static instance set in Awake. Start plays the clip of
 * its music source in a loop at GameParameter.instace.fMusicVolume, and Update passes a changed
 * music volume on to the source. PlayMusic takes the music to play and the one to follow it;
 * LEVEL_MUSIK_NULL, the only type, is no music, so it stops the source.
 */
using UnityEngine;

public class LevelMusic : MonoBehaviour {

	public static LevelMusic instance;

	//** Audio source with the menu's music clip
	public AudioSource m_MusicSource;

	//** current music volume
	private float f_MusicVolume;

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		if (m_MusicSource == null)
			m_MusicSource = GetComponent<AudioSource>();

		//* Set volume and play
		f_MusicVolume = GameParameter.instace.fMusicVolume;
		if (m_MusicSource != null)
		{
			m_MusicSource.volume = f_MusicVolume;
			m_MusicSource.loop = true;
			m_MusicSource.Play();
		}
	}

	// Update is called once per frame
	void Update () 
	{
		/* Set Music audio Volume */
		if (f_MusicVolume != GameParameter.instace.fMusicVolume)
		{
			f_MusicVolume = GameParameter.instace.fMusicVolume;
			if (m_MusicSource != null)
				m_MusicSource.volume = f_MusicVolume;
		}
	}

	//** Play the first music, then the second; LEVEL_MUSIK_NULL stops the music
	public void PlayMusic(enumLevelMusikType en_FirstMusik, enumLevelMusikType en_SecondMusik)
	{
		if (en_FirstMusik == enumLevelMusikType.LEVEL_MUSIK_NULL)
		{
			if (m_MusicSource != null)
				m_MusicSource.Stop();
		}
	}
}
