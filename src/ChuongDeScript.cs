/*
 * Pen that plays ChonChuongDe on press when it isn't new and holds animals, logs on LoadData, and
 * defers to Chuong.
 */
using UnityEngine;
using DG.Tweening;

public class ChuongDeScript : Chuong
{
    public override void MouseDown(Vector3 mousePos)
    {
        if (!IsNew && Animals.Count > 0)
        {
            SoundController.Ins.PlayerEffect(Sounds.ChonChuongDe);
        }
        base.MouseDown(mousePos);
    }

    public override void LoadData(MoveInfor moveInfor)
    {
        Debug.Log("create cow");
        base.LoadData(moveInfor);
    }
}
