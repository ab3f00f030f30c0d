/*
 * Fills a shop page from a JSON array loaded from Resources under "Shop/" + Path. Entry i sets up
 * child i: FIELD1 becomes the name, FIELD2 the price text, and the sprite and prefab come from
 * Sprites and ItemsPrefab at the same index.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class TrangTriShopScript : MonoBehaviour {
    public string Path;
    public List<GameObject> ItemsPrefab;
    public List<Sprite> Sprites;
    public List<ShopItemScript> Items;
    public Transform Trans;
    // Use this for initialization

    void Start () {
        Trans = transform;
		string json = Resources.Load<TextAsset>("Shop/" + Path).text;
        JSONNode root = JSON.Parse(json);
        JSONArray arr = root.AsArray;
        // The JSON count drives the loop, so the page needs at least that many children, sprites
        // and prefabs.
        for (int i = 0; i < arr.Count; i++)
        {
            Items.Add(Trans.GetChild(i).GetComponent<ShopItemScript>());
            Items[i].ItemImg.sprite = Sprites[i];
            Items[i].ItemName.text = arr[i]["FIELD1"].Value;
            // This price text is parsed as an integer when the item is clicked, so FIELD2 must
            // hold a whole number.
            Items[i].ItemPrice.text = arr[i]["FIELD2"].Value;
            Items[i].ItemPrefab = ItemsPrefab[i];
        }
    }
}
