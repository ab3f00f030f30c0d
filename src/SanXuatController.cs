/*
 * Reset deactivates every ItemSanXuatController in Items, hiding all production slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class SanXuatController : MonoBehaviour
{
    public List<ItemSanXuatController> Items;

    public void Reset()
    {
        for (int i = 0; i < Items.Count; i++)
        {
            Items[i].gameObject.SetActive(false);
        }
    }
}
