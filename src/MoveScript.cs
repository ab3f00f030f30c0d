/*
 * Places a bought or saved object on a staggered tile grid and lets it be dragged to a new cell.
 * Awake gathers the child sprites. Start runs Init to get the footprint offsets for Size and the
 * current cell. It then either snaps a placed object to MoveInf.Cell and marks its tiles, or lifts
 * a new one to z -200. A press on a placed object unmarks its own tiles so that it does not
 * collide with itself. Dragging snaps to the cell under the cursor and tints by CheckValid.
 * Release either commits the cell and marks the tiles, or rolls back: a new object is recycled,
 * and a placed one returns to _oldPos. LoadData replaces the state from a saved MoveInfor.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;

[Serializable]
public class MoveScript : MouseBase
{
    public Sprite iconSprite;
    public int Price;
    public MoveTags MoveTag;
    public int Size;
    public Transform Trans;
    public List<Coordinate> Pos;

    /// <summary>
    /// Pointer offset from the object's position at press time; subtracting it while dragging keeps
    /// the grab point under the cursor instead of jumping the object's origin to it.
    /// </summary>
    Vector2 _deviation;
    Vector3 _pos, _newPos;
    private bool _isMoving;  //Có đang di chuyển hay không 
    private bool _isChoosed; //Có đang dc  chọn hay không 
    private Vector2 _mousePos; //Vị trí mouse 

    public Coordinate TemCell; //Tọa độ tạm thời
    /// <summary>
    /// Every SpriteRenderer below this object, filled once in Awake and tinted by SetColorSprite.
    /// </summary>
    List<SpriteRenderer> _sprites;
    public Vector3 _oldPos; //vị trí ban đầu của vật
    public bool IsNew; //vật được mua chưa
    public bool IsMove; //có thể di chuyển hay không

    public virtual void Awake()
    {
        Trans = transform;
        _newPos = Trans.position;
        _sprites = new List<SpriteRenderer>();
        GetSprite(transform);

    }

    /// <summary>
    /// Depth first: it recurses into each child before checking that child, so renderers on all
    /// descendants are collected; tran's own renderer is not, since the loop starts at its
    /// children.
    /// </summary>
    public void GetSprite(Transform tran)
    {
        foreach (Transform tran2 in tran)
        {
            GetSprite(tran2);
            SpriteRenderer spri = tran2.GetComponent<SpriteRenderer>();
            if (spri != null)
            {
                _sprites.Add(spri);
            }
        }
    }

    public virtual void Start()
    {
        IsMove = true;
        // Init runs first because the branch below relies on Pos and MoveInf.Cell being set.
        Init();
        if (!IsNew)
        {
            if (MoveTag == MoveTags.Chuong)
            {
                transform.parent = ManagerController.Ins.Chuong;
            }
            else if (MoveTag == MoveTags.May)
            {
                transform.parent = ManagerController.Ins.MayMoc;
            }

            IsMove = false;
            Vector3 pos = Vector3.zero;
            // Cell to world: x = TileWidth times Coll and y = -TileHeightDiv2 times Row, and odd
            // rows shift right by half a tile. For example, Row 3, Coll 2 gives x = 2 TileWidth +
            // TileWidthtDiv2 and y = -3 TileHeightDiv2.
            pos.x = ManagerController.TileWidth * MoveInf.Cell.Coll;
            pos.y = -ManagerController.TileHeightDiv2 * MoveInf.Cell.Row;
            if (MoveInf.Cell.Row % 2 != 0)
            {
                pos.x += ManagerController.TileWidthtDiv2;
            }
            // z is (y + TileHeightDiv2 times Size) / 100, so objects further down the grid get a
            // smaller z; Row 4 with Size 2 gives -2 TileHeightDiv2 / 100.
            pos.z = (pos.y + ManagerController.TileHeightDiv2 * Size) / 100f;
            Trans.position = pos;
            SetHere(MoveInf.Cell);
        }
        else
        {
            // A new, unplaced object is pushed to z -200 and marks no tiles until MouseUp accepts
            // a cell.
            _pos = Trans.position;
            _pos.z = -200;
            Trans.position = _pos;
        }

        print(IsNew + ":" + IsMove);
    }

    // A live object is not removed, also when the pool hands it out again; disabling it flags it as removed.
    private void OnEnable()
    {
        MoveInf.IsRemoved = false;
    }

    private void OnDisable()
    {
        MoveInf.IsRemoved = true;
    }

    public void Init()
    {
        // A Cell with Row 0 is treated as unset and is replaced by the cell under the current
        // world position.
        if (MoveInf.Cell.Row == 0)
        {
            MoveInf.Cell = ManagerController.Ins.PostionToGird(Trans.position);
        }
        TemCell = ManagerController.Ins.PostionToGird(Trans.position);
        // Cordinate is indexed by Size - 1, so Size must be at least 1; Pos holds the footprint as
        // offsets from the anchor cell.
        Pos = ManagerController.Ins.Cordinate[Size - 1];
        _oldPos = Trans.position;
    }

    public override void MouseDrag(Vector3 pos)
    {
        if (IsMove)
        {
            // Reads the live mouse position rather than the pos argument and subtracts _deviation.
            // It then snaps that point to a cell and the cell back to its world position, so the
            // object moves in whole tiles.
            _mousePos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - _deviation;
            TemCell = ManagerController.Ins.PostionToGird(_mousePos);
            _pos.x = ManagerController.TileWidth * TemCell.Coll;
            _pos.y = -ManagerController.TileHeightDiv2 * TemCell.Row;
            if (TemCell.Row % 2 != 0)
            {
                _pos.x += ManagerController.TileWidthtDiv2;
            }
            _newPos = _pos;

            Move();
        }
        base.MouseDrag(pos);
    }

    public override void MouseDown(Vector3 mousePos)
    {
        BoardControl.Ins.gameObject.SetActive(false);
        // TemCell starts at the committed cell, so a release without any drag puts the object back
        // where it was.
        TemCell = MoveInf.Cell;
        _deviation = -Trans.position + mousePos;
        _isChoosed = true;
        if (!IsNew)
        {
            BoardMoveScript.Ins.Show(this);
            // Unmarking its own tiles here lets CheckValid accept the current cell or an
            // overlapping one during the drag; for a placed object, both paths of MouseUp mark
            // tiles again.
            Reset();
        }
        else
        {
            ManagerController.IsMove = false;
        }

        base.MouseDown(mousePos);
    }
    public override void MouseUp(Vector3 mousePos)
    {
        // IsMove is cleared on every release, so later drags do not move the object until IsMove
        // is set again.
        IsMove = false;
        _pos.x = ManagerController.TileWidth * TemCell.Coll;
        _pos.y = -ManagerController.TileHeightDiv2 * TemCell.Row;
        if (TemCell.Row % 2 != 0)
        {
            _pos.x += ManagerController.TileWidthtDiv2;
        }
        _newPos = _pos;
        _isChoosed = false;
        _newPos.z = (_newPos.y + ManagerController.TileHeightDiv2 * Size) / 100f;
        Trans.position = _newPos;

        // On success, TemCell becomes the committed cell and _oldPos becomes the new rollback
        // point. A bought object has its Price taken from DiemVang here, and only then is it moved
        // under its group parent.
        if (CheckValid())
        {
            MoveInf.Cell = TemCell;
            _oldPos = Trans.position;
            SetHere(MoveInf.Cell);
            ManagerController.Ins.ShopBuy = null;
            if (!IsNew)
            {
                Trans.localScale = new Vector3(1f, 1f, 1f);
                // Pulse: the scale goes from 1 to 1.03 and back, taking 0.1 s each way.
                transform.DOScale(1.03f, 0.1f).OnComplete(() => transform.DOScale(1f, 0.1f));
            }
            else
            {
                ManagerController.Ins.DiemVang -= Price;
                ManagerController.Ins.UpdateTopBar();
                ShopController.Ins.ShowShop();
                if (MoveTag == MoveTags.Chuong)
                {
                    transform.parent = ManagerController.Ins.Chuong;
                }
                else if (MoveTag == MoveTags.May)
                {
                    transform.parent = ManagerController.Ins.MayMoc;

                }
            }
            IsNew = false;
        }
        else
        {
            // A rejected new object is recycled and ShopBuy is cleared, so nothing is charged. A
            // placed object gets its normal tint, goes back to _oldPos and re-marks the tiles of
            // MoveInf.Cell that were unmarked in MouseDown.
            if (IsNew)
            {
                gameObject.Recycle();
                ManagerController.Ins.ShopBuy = null;
            }
            else
            {
                SetColorSprite(ManagerController.Ins.NormalColor);
                Trans.position = _oldPos;
                SetHere(MoveInf.Cell);
            }

        }
        base.MouseUp(mousePos);
    }

    /// <summary>
    /// Sets Empty to false over the footprint at MoveInf.Cell, mirroring SetHere; in this code
    /// Empty true means a tile is taken, since CheckValid rejects such tiles.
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
    void Move()
    {
        _pos = Trans.position;
        _pos.z = -200;
        Trans.position = _pos;
        // Shows the snapped position and tints the sprites by CheckValid: NormalColor when the
        // cell fits, ConflicColor when it does not.
        if (!_isChoosed)
        {
            _newPos.z = _newPos.y;
        }
        Trans.position = _newPos;
        if (CheckValid())
        {
            SetColorSprite(ManagerController.Ins.NormalColor);
        }
        else
        {
            SetColorSprite(ManagerController.Ins.ConflicColor);
        }
        print("di chuyen");
    }

    /// <summary>
    /// True only if every footprint tile at TemCell lies in bounds and is not taken; any exception
    /// also counts as invalid.
    /// </summary>
    private bool CheckValid()
    {
        try
        {
            foreach (var cord in Pos)
            {
                // On an odd anchor row, offsets with an odd row land one column further right. For
                // example, anchor (3, 5) with offset (1, 0) checks tile (4, 6), and offset (2, 0)
                // checks tile (5, 5).
                if (TemCell.Row % 2 != 0)
                {
                    if (cord.Row % 2 != 0)
                    {
                        int row = cord.Row + TemCell.Row;
                        int coll = cord.Coll + TemCell.Coll + 1;
                        // Accepted indices are 0 to NumRow - 2 and 0 to NumCol - 2; a tile that is
                        // already taken also fails.
                        if (row < 0 || coll < 0 || row >= ManagerController.NumRow - 1
                            || coll >= ManagerController.NumCol - 1 || ManagerController.Ins.Tiles[row, coll].Empty)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        int row = cord.Row + TemCell.Row;
                        int coll = cord.Coll + TemCell.Coll;
                        if (row < 0 || coll < 0 || row >=ManagerController.NumRow - 1
                            || coll >= ManagerController.NumCol - 1 || ManagerController.Ins.Tiles[row, coll].Empty)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    int row = cord.Row + TemCell.Row;
                    int coll = cord.Coll + TemCell.Coll;
                    if (row < 0 || coll < 0 || row >= ManagerController.NumRow - 1
                        || coll >= ManagerController.NumCol - 1 || ManagerController.Ins.Tiles[row, coll].Empty)
                    {
                        return false;
                    }
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Marks the footprint at cell as taken, using the same odd-row column shift as CheckValid; it
    /// does no bounds check, so cell must already be in range.
    /// </summary>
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

    public void SetColorSprite(Color color)
    {
        foreach (var spriteRenderer in _sprites)
        {
            spriteRenderer.color = color;
        }
    }

    public virtual void LoadData(MoveInfor moveInfor)
    {

        // Reset runs before MoveInf is replaced, so it clears the tiles of the previous cell. A
        // removed entry recycles the object; otherwise the object snaps to the saved cell and
        // marks it, using Start's placement math.
        Reset();
        if (moveInfor.IsRemoved)
        {
            gameObject.Recycle();

        }
        else
        {
            MoveInf = moveInfor;
            Vector3 pos = Vector3.zero;
            pos.x = ManagerController.TileWidth * MoveInf.Cell.Coll;
            pos.y = -ManagerController.TileHeightDiv2 * MoveInf.Cell.Row;
            if (MoveInf.Cell.Row % 2 != 0)
            {
                pos.x += ManagerController.TileWidthtDiv2;
            }
            pos.z = (pos.y + ManagerController.TileHeightDiv2 * Size) / 100f;
            Trans.position = pos;
            SetHere(MoveInf.Cell);
        }
    }

    public virtual void UpdateData()
    {
    }
}
