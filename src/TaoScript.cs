/*
 * Logs a harvest message, then runs the inherited CayLauNam harvest.
 */
using UnityEngine;

public class TaoScript : CayLauNam
{
    public override void ThuHoach()
    {
        print("Thu hoach tao!");
        base.ThuHoach();
    }
}
