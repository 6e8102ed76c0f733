/*
 * Caches this object's own transform so patrol path drawing can read the waypoint's position in
 * the editor.
 */
using UnityEngine;

public class Waypoint_Node : MonoBehaviour {
	public  enum_WayPointType  en_WayPointType;
	public Transform t_Waypoint_Node = null;
	// Use this for initialization
	void  Start () {
		t_Waypoint_Node = transform;
	}
	
	public void getCurentTransform ()
	{
		t_Waypoint_Node = transform;
	}
}
