/*
 * Logs a harvest message, then runs the inherited CayTrongScript harvest.
 */
using UnityEngine;

public class KhoaiTayScript : CayTrongScript
{
    public override void ThuHoach()
    {
        print("Thu hoach khoai tay!");
        base.ThuHoach();
    }
}
