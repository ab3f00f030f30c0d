/*
 * Popup that scales in when shown and, on its button click, opens a web page in the browser, then
 * shrinks and deactivates itself. SetWarningVatDung also records a tool type and a diamond count
 * and shows them on the image and the button label.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PolicyBoard : MonoBehaviour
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
    void Start()
    {
        ButtonKimCuong.onClick.AddListener(ButtonKimCuongClick);
    }

    public void SetWarning()
    {
        gameObject.SetActive(true);
        // Scale isn't reset to zero here, so the tween grows from the current scale.
        transform.DOScale(ManagerController.Vecter1, 0.3f);
    }

    public void SetWarningVatDung(Sprite img, string content, int numKimCuong, VatDungs loai)
    {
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
        Application.OpenURL("http://farmgame.example/policy.html");

        transform.DOScale(Vector2.zero, 0.3f).OnComplete(() => { gameObject.SetActive(false); });
    }
}
