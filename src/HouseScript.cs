/*
 * All three input handlers are overridden with empty bodies, so none of the base MoveScript
 * handling runs.
 */
using UnityEngine;

public class HouseScript : MoveScript {

	public override void MouseDown (Vector3 vector3)
	{
	}

	public override void MouseDrag (Vector3 pos)
	{
	}

	public override void MouseUp (Vector3 mousePos)
	{
	}
}
