/*
 * A harvest tool for animals. When it touches an "Animal", it harvests the animal and adds one to
 * the food store while the store is under capacity. Otherwise it shows "Full Store".
 */
using UnityEngine;

public class ThuHoach2Script : ItemBoard
{


	public override void TriggerEnter(Collider2D coll)
    {
		if (coll.tag == "Animal") {
            if (ManagerController.Ins.BoardKhoLuongThuc.SoLuongTrongKho < ManagerController.MaxKhoLuongThuc)
            {
                coll.GetComponent<AnimalMove>().ThuHoach();
                ManagerController.Ins.BoardKhoLuongThuc.SoLuongTrongKho++;
            }
            else
            {
                ManagerController.Ins.UIThongBao.ThongBao("Full Store");
            }
            // The base handling runs for every "Animal" contact, even when the store is full.
            base.TriggerEnter(coll);
        }
    }
}
