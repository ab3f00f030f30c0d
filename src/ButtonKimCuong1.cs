/*
 * On mouse-up, logs the click and calls MoRongHangDoi on the BoardControl attached to parentBoard.
 */
using UnityEngine;

public class ButtonKimCuong1 : MouseBase {
    #region Fields
    public GameObject parentBoard;
    #endregion
    public override void MouseUp(Vector3 mousePos)
    {
        print("Click");
        parentBoard.GetComponent<BoardControl>().MoRongHangDoi();
    }
}
