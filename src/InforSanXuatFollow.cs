/*
 * Shows a small label one unit up and right of a followed object, listing the ingredients of one
 * product of the machine held in BoardControl.Ins.MayChoose. Show looks up the product, fills one
 * icon per ingredient, adds its quantity as a text line and hides the unused icons. Update keeps
 * the label offset in local space.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class InforSanXuatFollow : MonoBehaviour {
	public TextMesh View;
	public Transform FollowOf;
	public List<SpriteRenderer> Items;
	void Start () {
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = FollowOf.localPosition + new Vector3(1f, 1f);
	}
	public void SetContent(string content)
	{
		View.text = content;
	}
	//May moc show
	public void Show(Transform trans,  LuongThucs loai)
	{
		View.text = string.Empty;
		print("Loai: " + loai);
		gameObject.SetActive(true);
		FollowOf = trans;
		transform.localPosition = trans.localPosition + new Vector3(1f, 1f);
		var sanXuat = BoardControl.Ins.MayChoose.SanPham.FirstOrDefault(s => s.Loai == loai);
		// When the machine has no such product, the text stays empty and the icons keep their
		// previous state.
		if (sanXuat == null)
		{
			print("NUll");
			return;
		}
		var nguyenLieu = sanXuat.NguyenLieu;
		// Items needs at least as many entries as the product has ingredients.
		for (int i = 0; i < nguyenLieu.Count; i++)
		{
			Items[i].gameObject.SetActive(true);
			Items[i].sprite = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(nguyenLieu[i].Loai).Img;
			View.text += nguyenLieu[i].SoLuong + "\n";
		}
		for (int i = nguyenLieu.Count; i < Items.Count; i++)
		{
			Items[i].gameObject.SetActive(false);
		}
	}
}
