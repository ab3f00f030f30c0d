/*
 * Holds a list of prefab GameObjects assigned in the Unity inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabsScript : MonoBehaviour
{
    public List<GameObject> ChuongsPrefab;
}
