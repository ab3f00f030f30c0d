/*
 * Animal that plays the ChonBo sound before the shared press handling.
 */
using UnityEngine;
using DG.Tweening;
public class BoScript : AnimalMove
{

    public override void MouseDown(Vector3 pos)
    {
        SoundController.Ins.PlayerEffect(Sounds.ChonBo);
        base.MouseDown(pos);
    }
}
