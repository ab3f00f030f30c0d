/*
 * A feed tool for animals. When it touches an "Animal", it feeds that animal the food kind in Loai
 * and then runs the base handling.
 */
using UnityEngine;

public class ThucAnScript1 : ItemBoard {
    public SpriteRenderer Img;
    public LuongThucs Loai;

    public override void TriggerEnter(Collider2D coll)
    {
        if (coll.tag == "Animal")
        {
            coll.GetComponent<AnimalMove>().ChoAn(Loai);
            base.TriggerEnter(coll);
        }
    }
}
