/*
 * Purchase popup that sells missing goods for diamonds. SetWarning prepares a food purchase and
 * SetWarningVatDung a single tool. Each stores the price, the item type and _check, which picks
 * the store the purchase credits. Both scale the popup in from zero; the button click buys if the
 * diamond balance covers the price, then shrinks and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WarningBoard : MonoBehaviour
{
    public Button ButtonKimCuong;
    public Image Image;
    public Text Content;
    public Text Number;

    int _numKimCuong;
    LuongThucs _loai;
    VatDungs _loaiVatDung;
    bool _check;
    int _soLuong = 1;


	// Use this for initialization
	void Start () {
        ButtonKimCuong.onClick.AddListener(ButtonKimCuongClick);
	}

    /// <summary>
    /// The price scales with the amount: unit price 4 and number 3 show 12 diamonds and, once paid,
    /// add 3 units.
    /// </summary>
    public void SetWarning(Sprite img, string content, int numKimCuong, LuongThucs loai, int number = 1)
    {
        _soLuong = number;
        numKimCuong *= number;

        _check = false;
        _loai = loai;

        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
        transform.DOScale(ManagerController.Vecter1, 0.3f);

        _numKimCuong = numKimCuong;
        Image.sprite = img;
        ButtonKimCuong.GetComponentInChildren<Text>().text = numKimCuong.ToString();
        Number.text=number.ToString();

        // BoardControl is hidden while the food warning is up.
        BoardControl.Ins.gameObject.SetActive(false);
    }

    public void SetWarningVatDung(Sprite img, string content, int numKimCuong, VatDungs loai)
    {
        // A tool warning offers one tool.
        _soLuong = 1;
        Number.text = _soLuong.ToString();
        _check = true;
        _loaiVatDung = loai;

        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
        transform.DOScale(ManagerController.Vecter1, 0.3f);

        _numKimCuong = numKimCuong;
        Image.sprite = img;
        ButtonKimCuong.GetComponentInChildren<Text>().text = numKimCuong.ToString();
    }

    void ButtonKimCuongClick()
    {
        // A balance that covers the price buys.
        if (ManagerController.Ins.DiemKimCuong >= _numKimCuong)
        {
            ManagerController.Ins.DiemKimCuong -= _numKimCuong;
            if (!_check)
            {
                ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(_loai).SoLuong += _soLuong;
            }
            else
            {
                ManagerController.Ins.BoardKhoThuPham.GetVatPham(_loaiVatDung).SoLuong += _soLuong;
            }

            ManagerController.Ins.UpdateTopBar();
        }

        // Closes whether or not the purchase went through; a short balance shows no message.
        transform.DOScale(Vector2.zero, 0.3f).OnComplete(() => { gameObject.SetActive(false); });
    }
}
