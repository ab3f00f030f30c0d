using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the tools that a storage upgrade needs, each as "stock/needed" against the tool storage.
/// </summary>
public class UpgradeBoard : MonoBehaviour
{
    public List<UpgradeInfor> VatDungUpgrade;
    public List<KhoItem> Items;

    public void InitVatDungUpgrade()
    {
        for (int i = 0; i < Items.Count; i++)
        {
            if (i < VatDungUpgrade.Count)
            {
                VatPhamKhoInfor pham = ManagerController.Ins.BoardKhoThuPham.GetVatPham(VatDungUpgrade[i].VatDung);
                Items[i].Img.sprite = pham.Img;
                Items[i].SoLuong.text = pham.SoLuong + "/" + VatDungUpgrade[i].SoLuong;
                Items[i].gameObject.SetActive(true);
            }
            else
            {
                Items[i].gameObject.SetActive(false);
            }
        }
    }
}
