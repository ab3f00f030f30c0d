using UnityEngine;

public class SellButton : BaseMouse
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Delegates to BoardControl.SellClick; base MouseUp is not called.
    /// </summary>
    public override void MouseUp(Vector3 mousePos)
    {
        BoardControl.Ins.SellClick();
    }
}
