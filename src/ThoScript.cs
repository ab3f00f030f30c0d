/*
 * AnimalMove variant with nothing added, so presses play no selection sound.
 */
using UnityEngine;
using DG.Tweening;

public class ThoScript : AnimalMove
{
}
