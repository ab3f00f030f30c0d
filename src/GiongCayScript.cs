using UnityEngine;
using UnityEngine.UI;

public class GiongCayScript : ItemBoard {
	/// <summary>
	///item img
	/// </summary>
	public SpriteRenderer Img;

	/// <summary>
	/// Loai cây lúa ngô
	/// </summary>
	public LuongThucs Loai;

	public override void TriggerEnter (Collider2D coll)
	{
		base.TriggerEnter (coll);
		// Only a drop onto a plot tagged "Soild" does anything.
		if (coll.tag == "Soild") {
			SoildScript sd = coll.gameObject.GetComponent<SoildScript>();
            int sl = ManagerController.Ins.BoardKhoLuongThuc.GetSoLuong(Loai);
			// The storage count is passed along; seeds are subtracted and the sound played only
			// when planting succeeds.
			if (sd.AddCay(Index, sl)){
				SoundController.Ins.PlayerEffect(Sounds.GieoHat);
				ManagerController.Ins.BoardKhoLuongThuc.SubSanPham(Loai);
			}
			// Shows the count left after planting.
			SLuong.Text.text = ManagerController.Ins.BoardKhoLuongThuc.GetSoLuong(Loai).ToString();
		}

	}
}
