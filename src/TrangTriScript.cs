/*
 * A decoration that, when IsRotate is set, negates its first child's local y scale on Start. On
 * press it logs a message and opens the sell UI for itself before the base handling.
 */
using UnityEngine;


public class TrangTriScript : MoveScript {
	/// <summary>
	/// If rotate Y axie
	/// </summary>
	public bool IsRotate = false;


	public override void Start ()
	{
		base.Start ();
		if (IsRotate) {
			Transform child = transform.GetChild(0);
			Vector3 scale = child.localScale;
			scale.y = - scale.y;
			child.localScale = scale;
		}
	}

	public override void MouseDown (Vector3 pos)
	{
		print ("Click ");

		SellButtonScript.Ins.ShowTrangTri (this);
		base.MouseDown (pos);
	}
}
