/*
 * An obstacle with no behaviour of its own; everything comes from ObstacleScript.
 */
using UnityEngine;

public class HoNuocScript : ObstacleScript
{
    
}
