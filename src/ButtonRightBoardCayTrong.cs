/*
 * On mouse down, passes 3 to SetStateGiongCay when Type is 0, or to SetStateMayMoc when Type is 1.
 * Any other Type does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonRightBoardCayTrong : BaseMouse
{
    public int Type;//0: giong cay ; 1: may moc vitamin
    
    public override void MouseDown(Vector3 pos)
    {
        if (Type == 0)
            BoardControl.Ins.SetStateGiongCay(3);
        else if (Type == 1)
        {
            BoardControl.Ins.SetStateMayMoc(3);
        }
    }
}
