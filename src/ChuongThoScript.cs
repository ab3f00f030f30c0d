/*
 * A Chuong whose MouseDown only passes through to the base class, and whose LoadData logs a
 * message before loading.
 */
using UnityEngine;


public class ChuongThoScript : Chuong {

	public override void MouseDown (Vector3 mousePos) {
		if (!IsNew && Animals.Count > 0){
		}
		base.MouseDown (mousePos);
	}

	public override void LoadData (MoveInfor moveInfor)
	{
		Debug.Log ("create cow");
		base.LoadData (moveInfor);
	}
}
