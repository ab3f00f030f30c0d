/*
 * Pairs a sprite with a LuongThucs value; SpriteInfor2 pairs one with a VatDungs value.
 */
using System;
using UnityEngine;
[Serializable]
public class SpriteInfor
{
    public Sprite Img;
    public LuongThucs Loai;
}

public class SpriteInfor2
{
    public Sprite Img;
    public VatDungs Loai;

}
