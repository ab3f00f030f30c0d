/*
 * Logs a harvest message, then runs the inherited CayLauNam harvest.
 */
using UnityEngine;

public class MamXoiScript : CayLauNam
{
    public override void ThuHoach()
    {
        print("Thu hoach mam xoi!");
        base.ThuHoach();
    }
}
