/*
 * Holds a sorting order number and a layer name set in the inspector.
 */
using UnityEngine;

public class MySortingOrder : MonoBehaviour
{
    public int Order;
    public string OrderLayerName;
}
