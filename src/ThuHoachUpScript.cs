/*
 * A pooled fly-up effect. It re-parents under the effects region, flies from a start point to one
 * of two fixed targets over one second, and then recycles itself.
 */
using UnityEngine;
using DG.Tweening;

public class ThuHoachUpScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        transform.SetParent(ManagerController.Ins.EffectRigion);
        // The local scale is reset to 1 after re-parenting.
        transform.localScale = new Vector3(1, 1);
    }

    public void SetMoveLeft(Vector3 startPos)
    {
        transform.position = startPos;
        // The move lasts 1 second. When it finishes, MoveComplete returns the object to its pool.
        transform.DOMove(ManagerController.Ins.Pos1.position, 1).OnComplete(MoveComplete);
    }

    public void SetMoveRight(Vector3 startPos)
    {
        transform.position = startPos;
        transform.DOMove(ManagerController.Ins.Pos2.position, 1).OnComplete(MoveComplete);
    }

    private void MoveComplete()
    {
        gameObject.Recycle();
    }
}
