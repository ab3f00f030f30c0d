/*
 * Logs a harvest message, then runs the inherited CayTrongScript harvest.
 */
using UnityEngine;

public class LuaGaoScript : CayTrongScript
{
    public override void ThuHoach()
    {
        print("Thu hoach lua gao!");
        base.ThuHoach();
    }
}
