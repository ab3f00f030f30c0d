/*
 * Handles a click on a buy-in-shop item that places an object in the world. If there is enough
 * gold, it hides the board and spawns the prefab as ManagerController.ShopBuy, marked as new and
 * movable. If an item is already waiting to be placed, it makes that item pulse instead of
 * spawning another. Gold is compared here but not subtracted.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopItemScript : MonoBehaviour {
    public GameObject ItemPrefab;
    public Text ItemPrice;
    public Image ItemImg;
    public Text ItemName;

        public void OnClick()
    {
        SoundController.Ins.PlayerEffect(Sounds.UIClick);
        // The price is parsed from the label text, so that text must be a plain integer or Convert
        // throws a FormatException.
        int price = Convert.ToInt32(ItemPrice.text);
        if (price <= ManagerController.Ins.DiemVang)
        {
            if (ItemPrefab != null)
            {
				
                BoardControl.Ins.gameObject.SetActive(false);
                // Only one bought item can wait for placement at a time. Clicking again while one
                // exists gives the pulse below instead.
                if (ManagerController.Ins.ShopBuy == null)
                {
					Vector3 pos= Camera.main.transform.position;
					// The item spawns at the camera's position, moved one unit further along z.
					pos.z ++;
                    var item = ItemPrefab.Spawn(pos);

                    if (item.GetComponent<MoveScript>() != null)
                    {
                        var itemScript = item.GetComponent<MoveScript>();
                        itemScript.Price = price;
                        // The item's price is stored on its script, and it is flagged as new and
                        // movable so that it can be placed.
                        itemScript.IsMove = true;
                        itemScript.IsNew = true;
                        itemScript.SetColorSprite(ManagerController.Ins.NormalColor);
                    }
                    else if (item.GetComponent<AnimalMove>() != null)
                    {
                        var itemScript = item.GetComponent<AnimalMove>();
                        itemScript.Price = price;
                    }
                    else if (item.GetComponents<CayTrongScript>() != null)
                    {
                        var itemScript = item.GetComponent<CayTrongScript>();
                    }

                    item.transform.parent = ManagerController.Ins.Render;
                    // Recording the item here makes later clicks pulse it instead of spawning
                    // another.
                    ManagerController.Ins.ShopBuy = item;
                }else if (ManagerController.Ins.canScaleShopBuy)
                {
                    // The flag is cleared while the pulse runs so that repeated clicks cannot
                    // stack tweens. The item grows to 1.2 over 0.1 seconds, returns to 1, and the
                    // flag is set again.
                    ManagerController.Ins.canScaleShopBuy = false;
                    ManagerController.Ins.ShopBuy.transform.DOScale(1.2f, 0.1f).OnComplete(
                        ()=> {
                            ManagerController.Ins.ShopBuy.transform.DOScale(1f, 0.1f);
                            ManagerController.Ins.canScaleShopBuy = true;
                        }
                        );
                }
                
            }
        }
        else
        {
            ManagerController.Ins.ShowUIThongBao("You are not enough coin!");
        }
    }

    void CanScaleTrue()
    {
        ManagerController.Ins.canScaleShopBuy = true;
    }
    public void BeginDrag()
    {
        print("vao day");
    }
}
