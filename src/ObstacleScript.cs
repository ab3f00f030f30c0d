/*
 * Fixed grid object. On Start it takes its footprint from Size, finds its cell from its world
 * position, marks those tiles as taken and snaps to the cell. Disabling it frees the tiles and
 * flags MoveInf as removed. A short click that is neither a camera pan nor on UI opens
 * BoardControl above it. Remove either plays an animation, or at once hides the object, spawns an
 * effect and adds 2 to DiemKinhNghiem.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ObstacleScript : MouseBase
{
    public ObstacleTypes ObstacleType;
    public VatDungs VatDung;
    public int Size;
    public List<Coordinate> Pos;
    public virtual void Start()
    {
        Pos = ManagerController.Ins.Cordinate[Size - 1];
        MoveInf.Cell = ManagerController.Ins.PostionToGird(transform.position);
        SetHere(MoveInf.Cell);
        Vector3 pos = Vector3.zero;
        // Same cell-to-position rule as MoveScript: x is staggered by row parity, y drops half a
        // tile height per row, and z comes from y and Size.
        pos.x = ManagerController.TileWidth * MoveInf.Cell.Coll;
        pos.y = -ManagerController.TileHeightDiv2 * MoveInf.Cell.Row;
        if (MoveInf.Cell.Row % 2 != 0)
        {
            pos.x += ManagerController.TileWidthtDiv2;
        }
        pos.z = (pos.y + ManagerController.TileHeightDiv2 * Size) / 100f;
        transform.localPosition = pos;
    }

    private void OnDisable()
    {
        // Any deactivation frees the footprint and flags the object removed, whether it comes from
        // LoadData, Remove or EndAni.
        Reset();
        MoveInf.IsRemoved = true;
    }

    public virtual void Update()
    {

    }

    public override void MouseUp(Vector3 mousePos)
    {
        // Treated as a click only if the camera moved at most 0.01 since DownPos and the pointer
        // is not over a UI element, so a pan opens nothing.
        if (Vector2.Distance(Camera.main.transform.position, DownPos) <= 0.01f
            && !EventSystem.current.IsPointerOverGameObject())
        {
            // BoardControl is placed TileHeightDiv2 times Size above the object, which then pulses
            // from 1 to 1.03 and back over 0.1 s each way.
            BoardControl.Ins.SetPos(transform.position + new Vector3(0, ManagerController.TileHeightDiv2 * Size), gameObject);
            transform.localScale = new Vector3(1f, 1f, 1f);
            transform.DOScale(1.03f, 0.1f).OnComplete(() => transform.DOScale(1f, 0.1f));
        }
    }
    public void SetHere(Coordinate cell)
    {

        foreach (var cord in Pos)
        {
            if (cell.Row % 2 != 0)
            {
                if (cord.Row % 2 != 0)
                {
                    ManagerController.Ins.Tiles[cord.Row + cell.Row, cord.Coll + 1 + cell.Coll].Empty = true;
                }
                else
                {
                    ManagerController.Ins.Tiles[cord.Row + cell.Row, cord.Coll + cell.Coll].Empty = true;
                }
            }
            else
            {
                ManagerController.Ins.Tiles[cord.Row + cell.Row, cord.Coll + cell.Coll].Empty = true;
            }
        }
    }

    /// <summary>
    /// Sets Empty to false over the footprint at MoveInf.Cell, undoing SetHere.
    /// </summary>
    void Reset()
    {
        foreach (var cord in Pos)
        {
            if (MoveInf.Cell.Row % 2 != 0)
            {
                if (cord.Row % 2 != 0)
                {
                    ManagerController.Ins.Tiles[cord.Row + MoveInf.Cell.Row, cord.Coll + 1 + MoveInf.Cell.Coll].Empty = false;
                }
                else
                {
                    ManagerController.Ins.Tiles[cord.Row + MoveInf.Cell.Row, cord.Coll + MoveInf.Cell.Coll].Empty = false;
                }
            }
            else
            {
                ManagerController.Ins.Tiles[cord.Row + MoveInf.Cell.Row, cord.Coll + MoveInf.Cell.Coll].Empty = false;
            }
        }
    }

    public virtual void LoadData(MoveInfor moveInfor)
    {
        // A saved removed state frees the tiles and hides the object, and the deactivation runs
        // OnDisable, which calls Reset again. A state that is not removed changes nothing here.
        if (moveInfor.IsRemoved)
        {
            Reset();
            gameObject.SetActive(false);
        }

    }

    public virtual void Remove()
    {
        // With an Animator, only the Remove state is played here; the hide and the reward happen
        // in the else branch, or in EndAni, which has the same steps.
        var ani = GetComponent<Animator>();
        if (ani != null)
        {
            ani.Play("Remove");
        }
        else
        {
            // Hiding first runs OnDisable, so the tiles are freed before the effect spawns at the
            // local position.
            gameObject.SetActive(false);
            ManagerController.Ins.ThuHoachUp1.Spawn().GetComponent<ThuHoachUpScript>().SetMoveLeft(transform.localPosition);
            ManagerController.Ins.DiemKinhNghiem += 2;
            ManagerController.Ins.UpdateTopBar();
        }
    }

    public void EndAni()
    {
        gameObject.SetActive(false);
        ManagerController.Ins.ThuHoachUp1.Spawn().GetComponent<ThuHoachUpScript>().SetMoveLeft(transform.localPosition);
        ManagerController.Ins.DiemKinhNghiem += 2;
        ManagerController.Ins.UpdateTopBar();
    }
}
