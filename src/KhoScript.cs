/*
 * KhoInfor pairs an int count with a name string, and KhoScript carries a list of them.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class KhoInfor{
	public int SoLuong;

	public string TenSanPham;
}

public class KhoScript : MoveScript {


	public List<KhoInfor> Items;
}
