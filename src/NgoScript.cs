/*
 * Harvest override that only runs the inherited CayTrongScript harvest, logging nothing.
 */
using UnityEngine;

public class NgoScript : CayTrongScript {
    
    public override void ThuHoach()
    {
        base.ThuHoach();
    }
}
