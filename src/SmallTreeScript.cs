/*
 * An obstacle that plays Sounds.ChatCayNho before the base removal runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmallTreeScript : ObstacleScript
{
    public override void Remove()
    {
        SoundController.Ins.PlayerEffect(Sounds.ChatCayNho);
        base.Remove();
    }
}
