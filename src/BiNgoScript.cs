/*
 * Logs a harvest message, then runs the inherited CayTrongScript harvest.
 */
using UnityEngine;

public class BiNgoScript : CayTrongScript
{
    public override void ThuHoach()
    {
        print("Thu hoach bi ngo!");
        base.ThuHoach();
    }
}
