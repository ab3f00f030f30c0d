/*
 * Stock entry for a VatDungs item: sprite and type from SpriteInfor2, plus count and KimCuongGia.
 */
using System;

[Serializable]
public class VatPhamKhoInfor : SpriteInfor2
{
    public int SoLuong;
    public int KimCuongGia;
}
