/*
 * Removes its game object f_time seconds after it starts, for short-lived effects.
 */
using UnityEngine;
public class DestroyEffect : MonoBehaviour {

	public float f_time=2.5f;

	void Start () {
	Destroy(gameObject,f_time);
	}
}
