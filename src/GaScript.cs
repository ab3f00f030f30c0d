/*
 * Animal that plays the ChonGa sound before the shared press handling.
 */
using UnityEngine;
using DG.Tweening;
public class GaScript : AnimalMove
{

    public override void MouseDown(Vector3 pos)
    {
        SoundController.Ins.PlayerEffect(Sounds.ChonGa);
        base.MouseDown(pos);
    }
}
