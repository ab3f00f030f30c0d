/*
 * Shop tab switching. A static field holds the selected tab, which all tabs share. Clicking a tab
 * turns the previous one off and turns this one on, then points the shop's scroll rect at this
 * tab's panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopTypeScript : MonoBehaviour
{
    public Sprite ImgOn;
    public Sprite ImgOff;
    static ShopTypeScript _current;
    public GameObject Shop;
    public Image Img;

    public void ShopTypeClick()
    {
        SoundController.Ins.PlayerEffect(Sounds.UIClick);
        // Before any tab has been clicked, _current is null. The tab that is visible at start,
        // FirstShop, is turned off instead.
        if (_current != null)
        {
            _current.Img.sprite = _current.ImgOff;
            _current.Shop.gameObject.SetActive(false);
        }
        else
        {
            ShopController.Ins.FirstShop.Img.sprite = ShopController.Ins.FirstShop.ImgOff;
            ShopController.Ins.FirstShop.Shop.gameObject.SetActive(false);
        }
        _current = this;
        Img.sprite = ImgOn;
        Shop.gameObject.SetActive(true);
		// The scroll rect is pointed at the panel that was just shown, so it scrolls the active
		// panel.
		ManagerController.Ins.ShopScrollRec.content = Shop.GetComponent<RectTransform>();
	}
}
