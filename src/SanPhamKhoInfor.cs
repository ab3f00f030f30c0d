/*
 * Storage entry on top of SpriteInfor; SoLuong is the count that feeding takes from and harvesting
 * adds to.
 */
using System;
using UnityEngine;

[Serializable]
public class SanPhamKhoInfor : SpriteInfor
{
    public int SoLuong;
    public int KimCuongGia;
    public int Level;
    public int GiaBan;

}
