using System;
[Serializable]
public class TimeInfor
{
    /// <summary>
    /// Seconds left. TimeTick lowers it by one each second, starting from MaxTime.
    /// </summary>
    public int Time;
    public int MaxTime;
    /// <summary>
    /// 0-la ko an
    /// 1-la an
    /// 2-la hoan thanh
    /// </summary>
    public int State;

    public LuongThucs Id;

    
}
