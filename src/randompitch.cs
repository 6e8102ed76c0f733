/*
 * Plays the assigned clip once on start, at a random pitch between minpitch and maxpitch.
 */
using UnityEngine;

public class randompitch : MonoBehaviour {

	public AudioSource myaudio;
	public AudioClip clip;
	public float maxpitch=0.8f;
	public float minpitch=0.2f;
	void Start () {
		myaudio.clip=clip;
		myaudio.pitch=Random.Range(minpitch, maxpitch);
		myaudio.Play();
	}
}
