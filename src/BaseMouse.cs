/*
 * Virtual pointer handlers for subclasses; MouseDown stores the camera position at press, not the
 * pointer position passed in.
 */
using UnityEngine;

public class BaseMouse : MonoBehaviour
{
    public Vector3 DownPos;
    public virtual void MouseDown(Vector3 pos)
    {
        DownPos = Camera.main.transform.position;
    }

    public virtual void MouseDrag(Vector3 pos)
    {
    }

    public virtual void MouseUp(Vector3 mousePos)
    {
    }
}
