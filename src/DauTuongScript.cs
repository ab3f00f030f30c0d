/*
 * Logs a harvest message, then runs the inherited CayTrongScript harvest.
 */
using UnityEngine;

public class DauTuongScript : CayTrongScript
{

    public override void ThuHoach()
    {
        print("Thu hoach dau tuong!");
        base.ThuHoach();
    }
}
