/*
 * Logs a harvest message, then runs the inherited CayTrongScript harvest.
 */
using UnityEngine;

public class MiaScript : CayTrongScript
{
    public override void ThuHoach()
    {
        print("Thu hoach mia!");
        base.ThuHoach();
    }
}
