/*
 * Spins the object each fixed step, in degrees per second about the world axes. In local mode it
 * turns only by rot_speed_x, about its own up axis.
 */
using UnityEngine;

public class RotateGameObject : MonoBehaviour {
	public float rot_speed_x;
	public float rot_speed_y;
	public float rot_speed_z;
	public bool local;

	// Use this for initialization
	void Start () {
	
	}


	void FixedUpdate () {
		if(local){
			transform.Rotate(Vector3.up,Time.fixedDeltaTime*rot_speed_x, Space.Self);
		}else{
			transform.Rotate(Time.fixedDeltaTime*new Vector3(rot_speed_x,rot_speed_y,rot_speed_z), Space.World);
		}


	}
}
