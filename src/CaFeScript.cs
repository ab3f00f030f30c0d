/*
 * Logs a harvest message, then runs the inherited CayLauNam harvest.
 */
using UnityEngine;

public class CaFeScript : CayLauNam
{
    public override void ThuHoach()
    {
        print("Thu hoach cafe!");
        base.ThuHoach();
    }
}
