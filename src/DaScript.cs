/*
 * An obstacle that plays Sounds.NoDa before the base removal and Sounds.ChonDa before the base
 * press handling.
 */
using UnityEngine;
using System.Collections.Generic;

public class DaScript : ObstacleScript
{
    public override void Remove()
    {
        SoundController.Ins.PlayerEffect(Sounds.NoDa);
        base.Remove();
    }

    public override void MouseDown(Vector3 pos)
    {
        SoundController.Ins.PlayerEffect(Sounds.ChonDa);
        base.MouseDown(pos);
    }
}
