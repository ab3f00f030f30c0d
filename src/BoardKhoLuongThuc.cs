/*
 * Shows the food storage panel. Start spawns one KhoItem row per Sprites entry under
 * PannelContain, fills in its count and icon, then totals the counts. UpdateItem later refreshes
 * only the count texts, matching the nth child of PannelContain to Sprites[n], so the rows must
 * stay in the same order as the list. Show plays a sound, recomputes the total, hides the other
 * storage board and scales the shared Kho container open.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BoardKhoLuongThuc : MonoBehaviour
{ 
    #region Fields

    public Transform PannelContain;
    public List<SanPhamKhoInfor> Sprites;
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
            // index pairs each child with the list entry at the same position, so a child beyond
            // Sprites.Count would index past the list.
            item.SoLuong.text = Sprites[index].SoLuong.ToString();
            index++;
        }
    }

    public void Show()
    {
        SoundController.Ins.PlayerEffect(Sounds.SoundBoard);
        TinhSoLuongTrongKho();
        ManagerController.Ins.ResetKho();
        UpdateItem();
        ManagerController.Ins.BoardKhoThuPham.gameObject.SetActive(false);
        MenuScript.Ins.Kho.gameObject.SetActive(true);
        gameObject.SetActive(true);
        MenuScript.Ins.Kho.transform.DOScale(new Vector3(1, 1), 0.3f).SetEase(Ease.InCubic);
        Animator anim = MenuScript.Ins.Kho.GetComponent<Animator>();
        anim.Play("KhoShow");
    }

    public void TinhSoLuongTrongKho()
    {
        SoLuongTrongKho = 0;
        foreach (var sanPham in Sprites)
        {
            SoLuongTrongKho += sanPham.SoLuong;
        }
        // For example, counts 3 and 5 with a maximum of 20 display "8/20".
        TextKho.text = SoLuongTrongKho + "/" + ManagerController.MaxKhoLuongThuc;
    }

    public int GetSoLuong(LuongThucs loai)
    {
        var kt = Sprites.FirstOrDefault(i => i.Loai == loai);
        if (kt != null) return kt.SoLuong;
        // -1 means the type has no entry, which keeps it apart from a stored count of zero.
        return -1;
    }
    public SanPhamKhoInfor GetSanPham(LuongThucs loai)
    {
        return Sprites.FirstOrDefault(i => i.Loai == loai);
    }

    public void SubSanPham(LuongThucs loai)
    {
        // GetSanPham returns null for a type that is not in Sprites, so callers must pass a listed
        // type.
        var sanPham = GetSanPham(loai);
        sanPham.SoLuong--;
    }
}
