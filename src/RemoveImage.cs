/*
 * On start, destroys the first child under each direct child.
 */
using UnityEngine;

public class RemoveImage : MonoBehaviour {

	void Start () {
        foreach (Transform child in transform)
        {
            Destroy(child.GetChild(0).gameObject);
        }
    }
}
