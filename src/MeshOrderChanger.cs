/*
 * Sets this object's MeshRenderer sorting order once at Start, 1000 by default.
 */
using UnityEngine;

public class MeshOrderChanger : MonoBehaviour
{
    public int order = 1000;

    // Use this for initialization
    void Start()
    {
        GetComponent<MeshRenderer>().sortingOrder = order;

    }
}
