/*
 * A MayScript whose ThuHoach override only forwards to the base method.
 */
using UnityEngine;

public class XeBapRang : MayScript
{
    public override void ThuHoach(LuongThucs loai)
    {
        base.ThuHoach(loai);
    }
}
