/*
 * Draggable entry on a board. MouseDown records the pointer's world position, clears
 * ManagerController.IsMove and pulls the item forward to z -10. MouseDrag moves it by each change
 * in pointer position. MouseUp snaps it back to the local position saved in Awake and hides
 * BoardControl. Trigger events reach the virtual hooks only while the item is being dragged, so
 * subclasses react to whatever it passes over.
 */
using System;
using UnityEngine;

public class ItemBoard : BaseMouse
{
    #region Fields

    public BoardStates State;
    public int Index;
    private bool _isSelect;
    public Transform Trans;
    
    public Vector3 _defaultPos;
    public Vector3 _oldPos;
    public Vector3 _newPos;
    public SoLuong SLuong;

    #endregion

    public virtual void Awake()
    {
        Trans = transform;
        // This position is captured once, so MouseUp always returns the item to where it was when
        // Awake ran.
        _defaultPos = Trans.localPosition;
    }
    public virtual void Start()
    {

    }
    public override void MouseDown(Vector3 pos)
    {
        ManagerController.IsMove = false;
        _isSelect = true;
        _oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector3 po = transform.localPosition;
        po.z = -10;
        transform.localPosition = po;
    }

    public override void MouseUp(Vector3 mousePos)
    {
        _isSelect = false;
        Trans.localPosition = _defaultPos;
        BoardControl.Ins.gameObject.SetActive(false);
        base.MouseUp(mousePos);
    }
    
    public override void MouseDrag(Vector3 pos)
    {
        _newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Moving by the change in pointer position keeps the gap between pointer and item the
        // same, so the item does not jump to the cursor.
        Trans.position += _newPos - _oldPos;
        _oldPos = _newPos;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (_isSelect)
            TriggerEnter(coll);
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (_isSelect)
            TriggerExit(coll);
    }

    public virtual void TriggerEnter(Collider2D coll)
    {
        
    }
    public virtual void TriggerExit(Collider2D coll)
    {
        
    }
}
