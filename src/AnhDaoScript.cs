/*
 * Logs a harvest message, then runs the inherited CayLauNam harvest.
 */
using UnityEngine;

public class AnhDaoScript : CayLauNam
{
    public override void ThuHoach()
    {
        print("Thu hoach anh dao!");
        base.ThuHoach();
    }
}
