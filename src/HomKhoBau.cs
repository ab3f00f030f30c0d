/*
 * Shows a pickup on a random tile. Its visibility is limited by a timestamp stored in PlayerPrefs.
 * Start hides the object and saves the current time on first run. On later runs it shows the
 * object only when more than 8 seconds have passed, and then resets the timestamp. Pressing the
 * pickup pulses its scale; releasing it hides it and grants one unit of a random entry from
 * BoardKhoThuPham.
 */
using UnityEngine;
using System;
using System.Globalization;
using DG.Tweening;

public class HomKhoBau : BaseMouse {

    void Start()
    {
        gameObject.SetActive(false);
        string kb = PlayerPrefs.GetString("KhoBauTime");
        if (string.IsNullOrEmpty(kb))
        {
            PlayerPrefs.SetString("KhoBauTime", DateTime.Now.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            TimeSpan ts = DateTime.Now - Convert.ToDateTime(kb, CultureInfo.InvariantCulture);
            if (ts.TotalSeconds > 8)
            {
                gameObject.SetActive(true);
                PlayerPrefs.SetString("KhoBauTime", DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
        }
        Vector3 pos=ManagerController.Ins.Tiles[UnityEngine.Random.Range(0,ManagerController.NumRow),UnityEngine.Random.Range(0, ManagerController.NumCol)].Trans.position;
        // Setting z from y means, for example, that y = 250 gives z = 2.5, so depth follows
        // vertical position on the map.
        pos.z = pos.y/100f;
        transform.position = pos;
    }

    public override void MouseDown(Vector3 pos)
    {
        base.MouseDown(pos);
        transform.localScale = new Vector3(1, 1, 1);
       
        transform.DOScale(1.03f,.1f).OnComplete(()=>{
            transform.DOScale(1f, .1f);
        });
        
    }
    public override void MouseUp(Vector3 mousePos)
    {
        gameObject.SetActive(false);
        // Random.Range with integer bounds excludes the maximum, so any index from 0 to Count - 1
        // can be picked.
        var sp =ManagerController.Ins.BoardKhoThuPham.Sprites[UnityEngine.Random.Range(0,ManagerController.Ins.BoardKhoThuPham.Sprites.Count)];
        sp.SoLuong++;
        ManagerController.Ins.PhanThuongMoHom.Show(sp.Img);
        base.MouseUp(mousePos);
    }
}
