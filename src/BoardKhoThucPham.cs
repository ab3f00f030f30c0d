/*
 * Shows the goods storage panel in the same way as the food board, using VatPhamKhoInfor entries
 * and the MaxKhoThucPham limit. Start builds one KhoItem row per entry. Show refreshes the rows
 * and the total, then hides BoardKhoLuongThuc. Because each board hides the other, only one of
 * them shows inside the shared Kho container.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BoardKhoThucPham : MonoBehaviour
{
    #region Fields

    public List<VatPhamKhoInfor> Sprites;
    public Transform PannelContain;
    public Text TextKho;
    public int SoLuongTrongKho;

    #endregion
    // Use this for initialization
    void Start () {
        Vector3 scale = new Vector3(1f,1f);
        for (int i = 0; i < Sprites.Count; i++)
        {
            var item = MenuScript.Ins.KhoItem.Spawn().GetComponent<KhoItem>();
            item.transform.SetParent(PannelContain);
            item.transform.localScale = scale;
            item.SoLuong.text = Sprites[i].SoLuong.ToString();
            item.Img.sprite = Sprites[i].Img;
        }
        TinhSoLuongTrongKho();
    }

    public void UpdateItem()
    {
        int index = 0;
        foreach (Transform child in PannelContain)
        {
            var item = child.GetComponent<KhoItem>();
            // Rows are matched to entries by child order, so PannelContain must hold no more
            // children than Sprites has entries.
            item.SoLuong.text = Sprites[index].SoLuong.ToString();
            index++;
        }
    }
    public void Show()
    {
        UpdateItem();
        SoundController.Ins.PlayerEffect(Sounds.SoundBoard);
        TinhSoLuongTrongKho();
        ManagerController.Ins.ResetKho();
        ManagerController.Ins.BoardKhoLuongThuc.gameObject.SetActive(false);
        MenuScript.Ins.Kho.gameObject.SetActive(true);
        gameObject.SetActive(true);
        MenuScript.Ins.Kho.transform.DOScale( new Vector3(1,1),0.3f).SetEase(Ease.InOutSine);
        Animator anim = MenuScript.Ins.Kho.GetComponent<Animator>();
        anim.Play("KhoShow");
    }

    public void TinhSoLuongTrongKho()
    {
        SoLuongTrongKho = 0;
        foreach (var vatPham in Sprites)
        {
            SoLuongTrongKho += vatPham.SoLuong;
        }
        // For example, counts 2, 4 and 1 with a limit of 30 display "7/30".
        TextKho.text = SoLuongTrongKho + "/" + ManagerController.MaxKhoThucPham;
    }

    public VatPhamKhoInfor GetVatPham(VatDungs loai)
    {
        // Returns null when no entry has this type. DailyGiftBoard changes SoLuong directly on the
        // entry returned here.
        return Sprites.FirstOrDefault(i => i.Loai == loai);
    }
}
