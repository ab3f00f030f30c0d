/*
 * When pressed, it adds 3 units of Loai to the store board if the board is below MaxKhoLuongThuc.
 * It also sends one effect left and one right, tells May about the harvest and recycles itself.
 * Otherwise it shows a Full Store notice.
 */
using UnityEngine;
using DG.Tweening;

public class SanPhamHoanThanh : BaseMouse
{
    public MayScript May;
    public SpriteRenderer Img;

    public LuongThucs Loai;

    public override void MouseDown(Vector3 pos)
    {
        if (ManagerController.Ins.BoardKhoLuongThuc.SoLuongTrongKho < ManagerController.MaxKhoLuongThuc)
        {
            SanPhamKhoInfor sp = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(Loai);
            sp.SoLuong += 3;
            ManagerController.Ins.BoardKhoLuongThuc.SoLuongTrongKho += 3;
            print("Thu hoach");
            ManagerController.Ins.ThuHoachUp1.Spawn().GetComponent<ThuHoachUpScript>().SetMoveLeft(transform.position);
            ThuHoachUpScript temp = ManagerController.Ins.ThuHoachUp2.Spawn().GetComponent<ThuHoachUpScript>();
            // The right-moving effect takes the stored product's sprite, so it shows which item
            // was harvested.
            temp.GetComponent<SpriteRenderer>().sprite = sp.Img;
            temp.SetMoveRight(transform.position);
            May.ThuHoach(Loai);
            gameObject.Recycle();

        }
        else
        {
            ManagerController.Ins.UIThongBao.ThongBao("Full Store");
        }
        base.MouseDown(pos);
    }
}
