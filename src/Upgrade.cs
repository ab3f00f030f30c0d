/*
 * Serializable data: UpgradeInfor pairs a VatDungs value with an int, and Coordinate stores a row
 * and a column.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeInfor
{
    public VatDungs VatDung;
 
    public int SoLuong;
}

[System.Serializable]
public class Coordinate
{
    public int Row;
    public int Coll;

    public Coordinate(int r, int c)
    {
        Row = r;
        Coll = c;
    }
}
