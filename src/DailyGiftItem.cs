/*
 * One day's gift slot: its image, its Id and the VatDungs items it grants.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyGiftItem : MonoBehaviour
{
    public Image Img;
    public int Id;
    public List<VatDungs> Gifts;
}
