/*
 * Production item dragged onto a machine. Pressing shows BoardFollow. Releasing hides it and, if
 * the pointer is over BoardControl.Ins.MayChoose, finds this item's recipe in that machine and
 * checks the ingredients; when the queue has room, it deducts them and queues a timed job. The
 * trigger handlers only log when the chosen machine touches the item, and BoardControl is
 * reactivated after every release.
 */
using UnityEngine;

public class ItemSanXuat : ItemBoard
{
    public SpriteRenderer Img;
    public bool _isOver;
    public LuongThucs Loai;

    public override void TriggerEnter(Collider2D coll)
    {
        base.TriggerEnter(coll);

        if (coll.gameObject == BoardControl.Ins.MayChoose.gameObject)
        {
            print("Chon may: " + coll.name);
        }
    }

    public override void TriggerExit(Collider2D coll)
    {
        if (coll.gameObject == BoardControl.Ins.MayChoose.gameObject)
        {
            print("Chon may: " + coll.name);
        }
        base.TriggerExit(coll);
    }

    public override void MouseDown(Vector3 pos)
    {
        BoardControl.Ins.BoardFollow.Show(transform, Loai);

        base.MouseDown(pos);
    }

    public override void MouseUp(Vector3 mousePos)
    {
        BoardControl.Ins.BoardFollow.gameObject.SetActive(false);

        // Tests each collider under the pointer, in world space, against the chosen machine.
        var cols = Physics2D.OverlapPointAll(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        foreach (var col in cols)
        {
            if (col.gameObject == BoardControl.Ins.MayChoose.gameObject)
            {
                var may = BoardControl.Ins.MayChoose;
                var sanPham = new SanPham();
                foreach (var sp in may.SanPham)
                {
                    if (sp.Loai == Loai)
                    {
                        sanPham = sp;
                        break;
                    }
                }

                // Ingredients are deducted only once CheckNguyenLieu finds every one in stock.
                if (CheckNguyenLieu(sanPham))
                {
                    // The animation resumes even when the queue turns out to be full.
                    may.Ani.speed = 1;
                    // A job is added, and its ingredients taken, only while the queue holds fewer
                    // than NumOfItem entries; otherwise "Full" is shown.
                    if (may.MoveInf.NumOfItem > may.MoveInf.TimeInf.Count)
                    {
                        foreach (var nl in sanPham.NguyenLieu)
                        {
                            ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(nl.Loai).SoLuong -= nl.SoLuong;
                        }
                        // The job starts at full time, with Time and MaxTime both set to ThoiGian.
                        may.MoveInf.TimeInf.Add(new TimeInfor { Time = sanPham.ThoiGian, MaxTime = sanPham.ThoiGian, Id = Loai });
                        BoardControl.Ins.UpdateSanXuatBoard(may);
                    }
                    else
                    {
                        ManagerController.Ins.ShowThongBao(may.transform.position, "Full");
                    }
                    break;
                }
            }
        }

        base.MouseUp(mousePos);
        BoardControl.Ins.gameObject.SetActive(true);
    }

    public bool CheckNguyenLieu(SanPham sanPham)
    {
        foreach (var sp in sanPham.NguyenLieu)
        {
            var info = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(sp.Loai);
            // Stops at the first short ingredient and offers the shortfall: needing 5 with 2 in
            // stock offers 3.
            if (sp.SoLuong > info.SoLuong)
            {
                ManagerController.Ins.WarningBoard.SetWarning(info.Img, string.Empty, info.KimCuongGia, info.Loai, sp.SoLuong - info.SoLuong);
                return false;
            }
        }

        return true;
    }
}
