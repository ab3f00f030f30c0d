/*
 * Inspector references for one production slot: sprite, waiting text, diamond text, button.
 */
using UnityEngine;

public class ItemSanXuatController : MonoBehaviour {
    public SpriteRenderer Img;
    public TextMesh Wating;
    public TextMesh KimCuong;
    public GameObject BtKimCuong;
}
