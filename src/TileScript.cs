/*
 * Data for one tile: its transform, a text label for its index, and a flag saying whether the tile
 * is empty.
 */
using UnityEngine;

[System.Serializable]
public class TileScript : MonoBehaviour { 
    public Transform Trans;
    public TextMesh Index;
    public bool Empty;
}
