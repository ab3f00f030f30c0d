/*
 * Holds an order's product lines, image, star and coin rewards, and a TrueObject reference;
 * SetOrder writes the two reward numbers into their Text views.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class SanPhamOrder
{
    public LuongThucs Loai;
    public int SoLuong;
    public int SoLuongKho;
}

public class OrderItem : MonoBehaviour
{
    public List<SanPhamOrder> SanPham;
    public Image Img;
    public int NumStar;
    public int NumCoin;

    public Text NumStarView;
    public Text NumCoinView;
    public GameObject TrueObject;

    public void SetOrder()
    {
        NumStarView.text = NumStar.ToString();
        NumCoinView.text = NumCoin.ToString();
    }
}
