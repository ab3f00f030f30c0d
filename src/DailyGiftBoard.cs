/*
 * Runs the daily gift panel. On Start, unless OpenGift is set, it walks the days up to DayGift.
 * Earlier days are shown as claimed with the gift1 sprite. The current day copies its image to
 * Img, credits each listed VatDungs to the goods store, and opens the claim board 0.3 seconds
 * later. Closing the claim board marks that day, moves DayGift on and saves it to PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyGiftBoard : MonoBehaviour
{
    public List<DailyGiftItem> items;
    public Transform ClaimBoard;
    public Image Img;
    // Use this for initialization
    void Start ()
	{
	    if (!ManagerController.OpenGift)
	    {
	        // DayGift counts from 1. With DayGift 3, items 0 and 1 show as claimed and item 2 is
	        // the current day. A value of 0 or -1 runs no iterations.
	        for (int i = 0; i < ManagerController.DayGift; i++)
	        {
	            DailyGiftItem item = items[i];
	            if (i + 1 == ManagerController.DayGift)
	            {
	                Img.sprite = item.Img.sprite;
	                Invoke("ShowClaim",0.3f);
	                for (int j = 0; j < item.Gifts.Count; j++)
	                {
	                    // Gifts are credited here in Start, before the player closes the claim
	                    // board.
	                    ManagerController.Ins.BoardKhoThuPham.GetVatPham(item.Gifts[j]).SoLuong++;
	                }
	            }
	            else
	            {
	                item.Img.gameObject.SetActive(true);
                    item.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("gift/gift1");
                }
	        }
	    }
	    else
	    {
	        gameObject.SetActive(false);
	    }
	}

    void ShowClaim()
    {
        ClaimBoard.gameObject.SetActive(true);
    }
	// Update is called once per frame
	void Update () {
		
	}

    public void ButtonCloseClick()
    {
        gameObject.SetActive(false);
    }

    public void ButtonCloseClaimClick()
    {
        ClaimBoard.gameObject.SetActive(false);
        if (ManagerController.DayGift == 7)
        {
            items[ManagerController.DayGift-1].Img.gameObject.SetActive(true);
            items[ManagerController.DayGift-1].gameObject.GetComponent<Image>().sprite= Resources.Load<Sprite>("gift/gift4");
            // After the seventh day DayGift is stored as -1, so the loop in Start marks nothing.
            ManagerController.DayGift = -1;
            PlayerPrefs.SetInt("DayGift",ManagerController.DayGift);
        }
        else
        {
            items[ManagerController.DayGift - 1].Img.gameObject.SetActive(true);
            items[ManagerController.DayGift - 1].gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("gift/gift1");
            // For example, day 3 becomes 4 and is saved under "DayGift".
            ManagerController.DayGift++;
            PlayerPrefs.SetInt("DayGift", ManagerController.DayGift);
        }
    }
}
