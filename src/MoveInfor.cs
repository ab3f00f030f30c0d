/*
 * Serializable save record for a placed object: grid cell, removal flag, name, path, timer
 * records, finished items, index and item count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MoveInfor
{
    public Coordinate Cell;
    public bool IsRemoved=false;
    public string Name;
    public string Path;
    public List<TimeInfor> TimeInf;
    public List<LuongThucs> HoanThanh;
    public int Index = -1;
    public int NumOfItem = 2;

    
}
