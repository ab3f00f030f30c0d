/*
 * Tool that removes an obstacle when the dragged object, tagged Obstacle and held in
 * BoardControl.Ins.ObjectFollow, enters its trigger. It spends one VatDung from the store, or
 * opens a diamond purchase warning when none are left.
 */
using UnityEngine;

public class RemoveObstacleScript : ItemBoard {

    public VatDungs VatDung;

    public override void TriggerEnter(Collider2D coll)
    {
        if (coll.tag == "Obstacle" && BoardControl.Ins.ObjectFollow != null && BoardControl.Ins.ObjectFollow.gameObject == coll.gameObject)
        {
            // A full store blocks removal.
            if (ManagerController.Ins.BoardKhoThuPham.SoLuongTrongKho >= ManagerController.MaxKhoThucPham)
            {
                ManagerController.Ins.UIThongBao.ThongBao("Full Store");
            }
            else
            {
                VatPhamKhoInfor pham = ManagerController.Ins.BoardKhoThuPham.GetVatPham(VatDung);
                if (pham.SoLuong > 0)
                {
                    coll.gameObject.GetComponent<ObstacleScript>().Remove();
                    // Uses up one tool and lowers the store count by one.
                    --pham.SoLuong;
                    --ManagerController.Ins.BoardKhoThuPham.SoLuongTrongKho;
                }
                else
                {
                    ManagerController.Ins.WarningBoard.SetWarningVatDung(pham.Img, string.Empty, pham.KimCuongGia, pham.Loai);
                }
            }

            // The board is hidden after every obstacle contact, whatever the outcome.
            BoardControl.Ins.gameObject.SetActive(false);
        }
        base.TriggerEnter(coll);
    }
}
