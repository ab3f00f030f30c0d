/*
 * Holds references to a Text and an Image for one UI item.
 */
using UnityEngine;
using UnityEngine.UI;

public class KhoItem : MonoBehaviour {
	public Text SoLuong;

	public Image Img;
}
