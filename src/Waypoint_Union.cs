/*
 * Collects the waypoint of each direct child, in hierarchy order, into one patrol path and draws
 * it in the editor. Each waypoint gets a green sphere, and each pair of neighbours is joined by a
 * line. The line turns red when a physics collider lies between the two points. The list is
 * rebuilt on every gizmo draw, so adding or reordering children shows up at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Waypoint_Union : MonoBehaviour {

	Transform t_CurentTransform = null;
	public bool drawWaypoints = true;
	
	public List <Waypoint_Node> WayPointsList = new List<Waypoint_Node>();

	void Start () 
	{
		t_CurentTransform = transform;
		WayPointsList.Clear ();
		
		for (int i=0; i<t_CurentTransform.childCount; i++) 
		{
			// Each child adds exactly one entry; a child without a Waypoint_Node adds null, which
			// keeps list index equal to child index.
			WayPointsList.Add (t_CurentTransform.GetChild(i).GetComponentInChildren<Waypoint_Node>()) ;
		}
	}
	

	void Update () 
	{
	
	}

	void OnDrawGizmos() 
	{
		if (drawWaypoints)
		{
			t_CurentTransform = transform;
			WayPointsList.Clear ();
			
			for (int i=0; i<t_CurentTransform.childCount; i++) 
			{
				WayPointsList.Add (t_CurentTransform.GetChild(i).GetComponentInChildren<Waypoint_Node>()) ;
				if(WayPointsList[i] != null)
				{
					WayPointsList[i].getCurentTransform ();
				}
			}
			

			
			if(WayPointsList != null)
			{
				if(WayPointsList.Count > 0)
				{
					for (int i=0; i<WayPointsList.Count; i++) 
					{
						if(WayPointsList[i] != null)
						{
							Gizmos.color = Color.green;
							Gizmos.DrawWireSphere (WayPointsList[i].t_Waypoint_Node.position, 0.3f);
							
							if(i != WayPointsList.Count - 1)
							{
								if(WayPointsList[i+1] != null && WayPointsList.Count > 1 )
								{
									
									// Linecast returns true when any collider lies between the two
									// points, so a wall between waypoints 2 and 3 draws that
									// segment red.
									if (Physics.Linecast (WayPointsList[i].t_Waypoint_Node.position, WayPointsList[i + 1].t_Waypoint_Node.position))
									{
										Gizmos.color = Color.red;
										Gizmos.DrawLine (WayPointsList[i].t_Waypoint_Node.position, WayPointsList[i + 1].t_Waypoint_Node.position);
									}
									else
									{
										Gizmos.color = Color.green;
										Gizmos.DrawLine (WayPointsList[i].t_Waypoint_Node.position, WayPointsList[i + 1].t_Waypoint_Node.position);
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
