/*
 * Buys a stock item straight into the supply store. The price decides the currency: above 100 the
 * cost is taken from gold, and at 100 or less from gems. After a purchase it adds one unit to the
 * store slot for Loai, updates the top bar and shows a notice.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopVatPhamScript : MonoBehaviour
{
    public GameObject ItemPrefab;
    public Text ItemPrice;
    public Image ItemImg;
    public Text ItemName;
    public VatDungs Loai;
    public int Price;

    public void OnClick()
    {
        SoundController.Ins.PlayerEffect(Sounds.UIClick);
        // Example: a price of 250 is paid in gold, while a price of 50 (or exactly 100) is paid in
        // gems.
        if (Price > 100) {
            if (Price <= ManagerController.Ins.DiemVang)
            {
                // The count goes up before the balance is reduced. Both happen only after the
                // affordability check passes.
                ManagerController.Ins.BoardKhoThuPham.GetVatPham(Loai).SoLuong++;
                ManagerController.Ins.DiemVang -= Price;
                ManagerController.Ins.UpdateTopBar();
                ManagerController.Ins.ShowUIThongBao("Buy success!");
            }
            else
            {
                ManagerController.Ins.ShowUIThongBao("You are not enough coin!");
            }
        }
        else if (Price <= ManagerController.Ins.DiemKimCuong)
        {
            ManagerController.Ins.BoardKhoThuPham.GetVatPham(Loai).SoLuong++;
            ManagerController.Ins.DiemKimCuong -= Price;
            ManagerController.Ins.UpdateTopBar();
            ManagerController.Ins.ShowUIThongBao("Buy success!");
        }
        else
        {
            ManagerController.Ins.ShowUIThongBao("You are not enough gems!");
        }
    }

    void CanScaleTrue()
    {
        ManagerController.Ins.canScaleShopBuy = true;
    }
    public void BeginDrag()
    {
        print("vao day");
    }
}
