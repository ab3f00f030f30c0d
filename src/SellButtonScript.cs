/*
 * A floating sell button tied to one decoration at a time. ShowTrangTri selects the decoration and
 * moves the button to it. A click opens the sell board with the decoration's icon and price.
 * SellItem destroys the decoration and hides the button.
 */
using UnityEngine;

public class SellButtonScript : BaseMouse
{
    TrangTriScript trangTri;
    public static SellButtonScript Ins;

    void Start ()
    {
        // Ins is set before the button hides itself, so other code can still reach it while it is
        // inactive.
        Ins = this;
        gameObject.SetActive (false);
    }

    void Update ()
    {
    }

    public void ShowTrangTri (TrangTriScript tt)
    {
        trangTri = tt;
        gameObject.SetActive (true);
        transform.position = trangTri.transform.position;
    }

    public override void MouseDown (Vector3 pos)
    {
        // The sell board receives the decoration's icon and price and a count of 1.
        SellBoard.Ins.ShowBoard (trangTri.iconSprite, trangTri.Price, 1);
    }

    public void SellItem ()
    {
        GameObject.Destroy (trangTri.gameObject);
        gameObject.SetActive (false);
    }
}
