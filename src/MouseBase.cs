/*
 * Extends BaseMouse with a MoveInfor, an int and a LuongThucs value, adding no logic.
 */
using UnityEngine;

public class MouseBase : BaseMouse {

	public MoveInfor MoveInf;

	public int KinhNghiem;

	public LuongThucs SanPhamTH;

}
