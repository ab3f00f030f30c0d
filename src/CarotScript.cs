/*
 * Logs a harvest message, then runs the inherited CayTrongScript harvest.
 */
using UnityEngine;

public class CarotScript : CayTrongScript
{
    public override void ThuHoach()
    {
        print("Thu hoach ca rot!");
        base.ThuHoach();
    }
}
