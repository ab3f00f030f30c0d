/*
 * Logs a harvest message, then runs the inherited CayLauNam harvest.
 */
using UnityEngine;

public class CaCaoScript : CayLauNam
{
    public override void ThuHoach()
    {
        print("Thu hoach ca cao!");
        base.ThuHoach();
    }
}
