/*
 * Pen that plays ChonChuongGa on press when it isn't new and holds animals, logs on LoadData, and
 * defers to Chuong.
 */
using UnityEngine;
using DG.Tweening;

public class ChuongGaScript : Chuong
{
    public override void LoadData(MoveInfor moveInfor)
    {
        Debug.Log("create chicken");
        base.LoadData(moveInfor);
    }

    public override void MouseDown(Vector3 mousePos)
    {
        if (!IsNew && Animals.Count > 0)
        {
            SoundController.Ins.PlayerEffect(Sounds.ChonChuongGa);
        }
        base.MouseDown(mousePos);
    }
}
