/*
 * Machine type whose harvesting only defers to the shared MayScript behaviour.
 */
using UnityEngine;

public class MayLamBo : MayScript {

    public override void ThuHoach(LuongThucs loai)
    {
        base.ThuHoach(loai);
    }
}
