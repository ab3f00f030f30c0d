/*
 * Obstacle that plays the ChatCayTo sound before the base removal; presses go straight to the base
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class BigTreeScript : ObstacleScript
{
   

    public override void Remove()
    {
        SoundController.Ins.PlayerEffect(Sounds.ChatCayTo);
        base.Remove();
    }

    public override void MouseDown(Vector3 pos)
    {
        base.MouseDown(pos);
        
    }

    
}
