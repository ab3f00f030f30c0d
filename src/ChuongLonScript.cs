/*
 * A Chuong that plays a selection sound on mouse down when it is not new and holds animals, then
 * defers to the base class.
 */
using UnityEngine;


public class ChuongLonScript : Chuong {

	public override void MouseDown (Vector3 mousePos) {
		if (!IsNew && Animals.Count > 0){
			SoundController.Ins.PlayerEffect(Sounds.ChonChuongLon);
		}
		base.MouseDown (mousePos);
	}

	public override void LoadData (MoveInfor moveInfor)
	{
		Debug.Log ("create cow");
		base.LoadData (moveInfor);
	}
}
