/*
 * Has no behaviour: Start and Update are both empty.
 */
using UnityEngine;

public class InteractLight : MonoBehaviour
{
    void Start()
    {
    }


    void Update()
    {
    }
}
