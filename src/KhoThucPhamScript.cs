using UnityEngine;
using System.Collections.Generic;

public class KhoLuongThucScript : KhoScript {


	/// <summary>
	/// Opens the food storage board only when the release did not end a move.
	/// </summary>
	public override void MouseUp (Vector3 mousePos)
	{
		if (!IsMove) {
			ManagerController.Ins.BoardKhoLuongThuc.Show();
		}
		base.MouseUp (mousePos);
	}
}

/// <summary>
/// Goods storage building; opening works like the food storage one but shows a different board.
/// </summary>
public class KhoThucPhamScript : KhoScript {

	public override void MouseUp (Vector3 mousePos)
	{
		if (!IsMove) {
			ManagerController.Ins.BoardKhoThuPham.Show();
		}
		base.MouseUp (mousePos);
	}
}

[System.Serializable]
public class Chuong : MoveScript {

	/// <summary>
	/// Loại cỏ dành cho vật nuôi
	/// </summary>
	public LuongThucs Loai;

	/// <summary>
	/// Chỉ số truy xuất lấy loại lúa để nuôi vật nuôi
	/// </summary>
	public int IndexThucAn;

	/// <summary>
	/// đường dẫn đến vật nuôi load vào
	/// </summary>
	public string VatNuoiPrefabPath;

	/// <summary>
	/// Chứa vị trí có thể đặt vật nuôi
	/// </summary>
	public List<PosInfor> ListPos;

	/// <summary>
	/// Danh sách vat nuôi trong chuồng
	/// </summary>
	public List<AnimalMove> Animals;

	/// <summary>
	/// số lượng vật nuôi tối đa được nuôi 3 con
	/// </summary>
	public int MaxVatNuoi = 3;

	/// <summary>
	/// Thêm gia súc vào chuồng
	/// </summary>
	public void AddToChuong(AnimalMove vatnuoi){
		// Animals and MoveInf.TimeInf grow together, so each animal's timer sits at the same index
		// as the animal; UpdateData rebuilds the list in that order.
		Animals.Add(vatnuoi);
		MoveInf.TimeInf.Add(vatnuoi.MoveInf.TimeInf[0]);
	}

	public override void LoadData (MoveInfor moveInfor)
	{
		base.LoadData (moveInfor);

		// One animal is spawned for every saved timer, so the number of timers decides how many
		// animals come back.
		GameObject vatnuoiPrefab = Resources.Load<GameObject> (VatNuoiPrefabPath);
		if (MoveInf.TimeInf != null) {
			for (int i = 0; i < MoveInf.TimeInf.Count; i++) {
				TimeInfor timeInf = MoveInf.TimeInf [i];
				AnimalMove vatnuoi = vatnuoiPrefab.Spawn().GetComponent<AnimalMove> ();
				Animals.Add (vatnuoi);
				vatnuoi.IsNew = false;
				vatnuoi.transform.SetParent (Trans);
				vatnuoi.transform.localPosition = Vector2.zero;
				vatnuoi.Chuong = this;
				// GetPos has to pick CurIndex before the animal is placed at that slot in ListPos.
				vatnuoi.GetPos();
				vatnuoi.transform.localPosition = ListPos [vatnuoi.CurIndex].transform.localPosition;

				// The saved timer replaces the prefab's default one before VatNuoiLoad runs, so
				// the load works from the saved state.
				vatnuoi.MoveInf.TimeInf[0] = timeInf;
				vatnuoi.VatNuoiLoad();
			}
	
		}
	}
	public override void UpdateData ()
	{
		// Rebuilt from the live animals rather than appended to, so animals that were removed do
		// not leave stale timers behind.
		MoveInf.TimeInf.Clear();
		foreach (var vatnuoi in Animals) {
			MoveInf.TimeInf.Add(vatnuoi.MoveInf.TimeInf[0]);
		}
		base.UpdateData ();
	}
	public override void MouseUp (Vector3 mousePos)
	{
		if (!IsMove) {
			BoardControl.Ins.ShowBoardChuong(transform.position, this);
		}
		base.MouseUp (mousePos);
	}
}

/// <summary>
/// Chest building that stores timers only; AddToChuong adds a timer and keeps no list of animals.
/// </summary>
[System.Serializable]
public class Ruong : MoveScript {
	
	/// <summary>
	/// đường dẫn đến vật nuôi load vào
	/// </summary>
	public string VatNuoiPrefabPath;

	public void AddToChuong(AnimalMove vatnuoi){
		MoveInf.TimeInf.Add(vatnuoi.MoveInf.TimeInf[0]);
	}

    public override void LoadData(MoveInfor moveInfor)
    {
        base.LoadData(moveInfor);
      
    }
}
