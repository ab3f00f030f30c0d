/*
 * Shows a product icon above an animal. The sprite comes from ItemSanPhamSprite or ThucAnSprites,
 * indexed by the animal's Id. The icon is parented to the animal and placed 0.8 units above it.
 */
using UnityEngine;

public class ItemSanPhamScript : MonoBehaviour
{
    #region Fields
    public SpriteRenderer Item;
    #endregion

    public void SetSanPham(AnimalMove animal,bool isNo = true)
    {
        if (isNo)
        {
            // isNo defaults to true, so this list is used unless the caller passes false.
            Item.sprite = ManagerController.Ins.ItemSanPhamSprite[animal.Id];
        }
        else
        {
            Item.sprite = ManagerController.Ins.ThucAnSprites[animal.Id];
        }
        transform.parent = animal.transform;
        transform.localPosition = new Vector3(0,0.8f);
    }
}
