using System;
/// <summary>
/// Holds only the time the state was saved.
/// </summary>
[Serializable]
public class CayTrongInfor
{
    public DateTime TimeSave;//Thoi gian luu
    
}
