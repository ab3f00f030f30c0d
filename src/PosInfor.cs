/*
 * Pen slot marker: None is true while free, and AnimalMove clears it when an animal claims the
 * slot.
 */
using UnityEngine;

public class PosInfor : MonoBehaviour {

    
    public bool None = true;

    
}
