/*
 * Component keeping a layer's sorting order, sorting layer name and opacity.
 */
using UnityEngine;

public class UTiledLayerSettings : MonoBehaviour
{
    public int sortingOrder;
    public string sortingLayerName = "Default";
    public float opacity = 1f;
}
