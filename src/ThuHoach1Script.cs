/*
 * A harvest tool for crop fields. When it touches an object tagged "Soild", it removes the crop
 * and adds one to the food store, provided the store is below capacity. Otherwise it shows "Full
 * Store".
 */
using UnityEngine;

public class ThuHoach1Script : ItemBoard
{


    public override void TriggerEnter(Collider2D coll)
    {
        if (coll.tag == "Soild") {
            // A strict less-than check: with a maximum of 100, the 100th item is still accepted
            // and the next one is refused.
            if (ManagerController.Ins.BoardKhoLuongThuc.SoLuongTrongKho < ManagerController.MaxKhoLuongThuc)
            {
                SoildScript soild = coll.gameObject.GetComponent<SoildScript>();
                soild.RemoveCay();
                ManagerController.Ins.BoardKhoLuongThuc.SoLuongTrongKho ++;
            }
            else
            {
                ManagerController.Ins.UIThongBao.ThongBao("Full Store");
            }
            // The base handling runs for every "Soild" contact, whether or not anything was
            // harvested.
            base.TriggerEnter(coll);
        }
    }
}
