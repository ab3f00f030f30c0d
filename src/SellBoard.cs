/*
 * Singleton sell dialog: ShowBoard shows an item sprite with half its price, and SellClick passes
 * the sale to one of two sellers by type, adds that half to the gold, refreshes the top bar and
 * hides.
 */
using UnityEngine;

using DG.Tweening;

using UnityEngine.UI;

public class SellBoard : MonoBehaviour
{
    public Image SellItem;
    public Text txtPrice;
    int type, Price;

    public static SellBoard Ins;

    void Start()
    {
        Ins = this;
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowBoard(Sprite sp, int price, int t)
    {
        // Integer division rounds down, so a price of 25 sells for 12.
        Price = price / 2;
        type = t;
        gameObject.SetActive(true);
        SellItem.sprite = sp;
        txtPrice.text = "= " + Price;
    }

    public void SellClick()
    {
        if (type == 0) BoardControl.Ins.SellItem();
        else if (type == 1) SellButtonScript.Ins.SellItem();

        ManagerController.Ins.DiemVang += Price;
        ManagerController.Ins.UpdateTopBar();
        gameObject.SetActive(false);
    }

    public void CloseClick()
    {
        gameObject.SetActive(false);
    }
}
