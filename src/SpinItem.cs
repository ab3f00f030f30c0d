/*
 * One segment of the spin wheel. SetResult shows the result panel with this segment's own sprite
 * and "+SL", then adds SL to the resource selected by Type: 0 DiemVang, 1 DiemKimCuong, 2
 * DiemKinhNghiem, 3 a VatDungs item, 4 a LuongThucs product. Any other Type shows the panel but
 * adds nothing. The top bar is refreshed in every case.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinItem : MonoBehaviour {
    public int Type;
    public int SL;
    public VatDungs LoaiVD;
    public LuongThucs LoaiLT;
    public Transform SpinResult;
    public Image Result;
    public Text text;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetResult()
    {
        SpinResult.gameObject.SetActive(true);
        Result.sprite = gameObject.GetComponent<Image>().sprite;
        text.text = "+" + SL;

        switch(Type)
        {
            case 0:
                ManagerController.Ins.DiemVang += SL;
                break;
            case 1:
                ManagerController.Ins.DiemKimCuong += SL;
                break;
            case 2:
                ManagerController.Ins.DiemKinhNghiem += SL;
                break;
            case 3:
                ManagerController.Ins.BoardKhoThuPham.GetVatPham(LoaiVD).SoLuong += SL;
                break;
            case 4:
                ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(LoaiLT).SoLuong+=SL;
                break;
        }
        ManagerController.Ins.UpdateTopBar();
    }
}
