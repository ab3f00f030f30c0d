/*
 * Menu buttons: one saves the whole game and then switches to the more-games scene; the other
 * shrinks the storage board to nothing and plays its hide animation, then deactivates the board
 * once the tween ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuScript : MonoBehaviour {
    public static MenuScript Ins;
    public GameObject Kho;
    public GameObject KhoItem;

    void Awake ()
    {
        Ins = this;
    }

    public void ButtonQuitClick ()
    {
        SaveGame.SaveAll ();
        Application.LoadLevel ("MoreGameScene");
    }

    public void ButtonCloseBoardKhoClick() {
        // The board scales to zero over 0.3 seconds with an InQuint ease, and BoardHide runs when
        // that tween completes.
        Kho.transform.DOScale (Vector2.zero,0.3f).OnStepComplete(BoardHide).SetEase(Ease.InQuint);
        Kho.GetComponent<Animator> ().Play ("KhoHide");
    }

    void BoardHide ()
    {
        Kho.gameObject.SetActive (false);
    }
}
