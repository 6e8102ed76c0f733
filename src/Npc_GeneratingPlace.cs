/*
 * Hands out random spawn points on a horizontal disc centred on this hidden marker.
 */
using UnityEngine;

public class Npc_GeneratingPlace : MonoBehaviour
{
    public float f_RandomRadius;
    public Vector3 v_RandomDelta;
    public Vector3 v_CurentRandomPos;
    // Use this for initialization
    void Start()
    {
        GetComponent<MeshRenderer>().enabled = false;
        // Half the X scale, so a marker scaled to 10 gives points up to 5 units from its centre.
        f_RandomRadius = transform.localScale.x/2;
    }

    public Vector3 GetPosition()
    {
        // The 2D point is moved onto the X-Z plane, so the spawn height always equals the
        // marker's.
        v_RandomDelta = UnityEngine.Random.insideUnitCircle * f_RandomRadius;
        v_RandomDelta.z = v_RandomDelta.y;
        v_RandomDelta.y = 0;
        v_CurentRandomPos = transform.position;
        v_CurentRandomPos += v_RandomDelta;
        return v_CurentRandomPos;
    }

}
