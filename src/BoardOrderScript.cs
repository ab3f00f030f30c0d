/*
 * Runs the order board that stands on the tile grid. Awake gathers the OrderItem and KhoItem
 * children of two containers. Start generates random orders from the food store, places the board
 * and marks its footprint tiles, and clicking the board opens the order panel with the stock view.
 * SetDonHang highlights one order and lists its products against stock, and ButtonBanClicked pays
 * for the covered current order, deducts its products and drops it. OrderItems is the shared
 * state: CreateOrder trims it to the filled slots and each sale removes one, so later code checks
 * its Count before indexing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class BoardOrderScript : MouseBase
{
    /// <summary>
    /// Set to this instance in Awake, so it points at the last instance whose Awake ran.
    /// </summary>
    public static BoardOrderScript Ins;
    public GameObject OrderBoard;
    /// <summary>
    /// Footprint cell offsets, copied from ManagerController.Ins.Cordinate[Size - 1] in Start and
    /// added to the anchor cell by SetHere.
    /// </summary>
    public List<Coordinate> Pos;
    /// <summary>
    /// Footprint size; it picks the Cordinate entry and lifts z by TileHeightDiv2 * Size / 100.
    /// </summary>
    public int Size = 3;
    public Sprite OrderOn;
    public Sprite OrderOf;
    public Transform ListOrderContaint;
    public Transform ListChiTietContaint;
    public OrderItem CurrentOrder;

    /// <summary>
    /// Filled in Awake from ListOrderContaint's children in hierarchy order; CreateOrder needs at
    /// least 9 entries, since rand.Next(3, Count - 6) throws when Count - 6 is below 3.
    /// </summary>
    public List<OrderItem> OrderItems;
    /// <summary>
    /// Detail rows in ListChiTietContaint order; SetDonHang needs at least as many rows as the
    /// selected order has products.
    /// </summary>
    public List<KhoItem> ChitietOrders;
    public GameObject ButtonBan;

    private System.Random rand = new System.Random();

    void Awake()
    {
        Ins = this;

        foreach (Transform t in ListOrderContaint)
        {
            OrderItems.Add(t.GetComponent<OrderItem>());
        }
        foreach (Transform t in ListChiTietContaint)
        {
            ChitietOrders.Add(t.GetComponent<KhoItem>());
        }
    }

    public void Start()
    {
        CreateOrder();
        // A row of 0 counts as unset, so the cell is derived from the scene position.
        if (MoveInf.Cell.Row == 0)
        {
            MoveInf.Cell = ManagerController.Ins.PostionToGird(transform.position, true);
        }
        // Pos must be set before SetHere reads it below.
        Pos = ManagerController.Ins.Cordinate[Size - 1];
        Vector3 v3 = Vector3.zero;
        v3.x = ManagerController.TileWidth * MoveInf.Cell.Coll;
        v3.y = -ManagerController.TileHeightDiv2 * MoveInf.Cell.Row;
        // Odd rows shift half a tile right to stagger the grid: Row 3, Coll 2 gives x = 2 *
        // TileWidth + TileWidthtDiv2 and y = -3 * TileHeightDiv2.
        if (MoveInf.Cell.Row % 2 != 0)
        {
            v3.x += ManagerController.TileWidthtDiv2;
        }
        // z follows y, so a board lower on screen gets a smaller z; for Row 4 and Size 3, z = (-4
        // + 3) * TileHeightDiv2 / 100.
        v3.z = (v3.y + ManagerController.TileHeightDiv2 * Size) / 100;
        transform.position = v3;

        SetHere(MoveInf.Cell);
        // CreateOrder always leaves at least 9 orders, so index 0 exists here.
        SetDonHang(OrderItems[0]);
    }

    public void CreateOrder()
    {
        //1 sp
        var filled = 0;
        for (int i = 0; i < 1; i++)
        {
            var order = OrderItems[i];
            order.NumCoin = 0;
            // rand.Next(1, 2) always returns 1, so this loop adds exactly one product.
            for (int j = 0; j < rand.Next(1, 2); j++)
            {
                // rand.Next(0, 1) is always 0, so slot 0 always asks for Sprites[0].
                var sp = ManagerController.Ins.BoardKhoLuongThuc.Sprites[rand.Next(0, 1)];
                var spOrder = new SanPhamOrder
                {
                    Loai = sp.Loai,
                    SoLuong = rand.Next(1, 4),
                    SoLuongKho = sp.SoLuong
                };
                // Coins are GiaBan times the 1 to 3 units drawn; NumStar is 5 to 9 and the last
                // draw wins.
                order.NumCoin += sp.GiaBan * spOrder.SoLuong;
                order.NumStar = rand.Next(5, 10);

                order.SanPham.Add(spOrder);

                order.SetOrder();
            }
            // TrueObject shows whether current stock already covers the order.
            order.TrueObject.gameObject.SetActive(Check(order));
            filled++;
        }

        //2SP
        for (int i = 0; i < 2; i++)
        {
            // Slots 1 and 2 hold one product each, drawn from Sprites[0] to Sprites[2].
            var order = OrderItems[i + 1];
            order.NumCoin = 0;
            for (int j = 0; j < rand.Next(1, 2); j++)
            {
                var sp = ManagerController.Ins.BoardKhoLuongThuc.Sprites[rand.Next(0, 3)];
                var spOrder = new SanPhamOrder
                {
                    Loai = sp.Loai,
                    SoLuong = rand.Next(1, 4),
                    SoLuongKho = sp.SoLuong
                };
                order.NumCoin += sp.GiaBan * spOrder.SoLuong;
                order.NumStar = rand.Next(5, 10);

                order.SanPham.Add(spOrder);

                order.SetOrder();
            }
            order.TrueObject.gameObject.SetActive(Check(order));
            filled++;
        }

        //3 SP
        for (int i = 0; i < 3; i++)
        {
            // Slots 3 to 5 draw from Sprites[0] to Sprites[4].
            var order = OrderItems[i + 3];
            order.NumCoin = 0;
            // The bound is redrawn on every check, so the first pass always runs and a second runs
            // with even odds, giving one or two products.
            for (int j = 0; j < rand.Next(1, 3); j++)
            {
                var sp = ManagerController.Ins.BoardKhoLuongThuc.Sprites[rand.Next(0, 5)];
                var spOrder = new SanPhamOrder
                {
                    Loai = sp.Loai,
                    SoLuong = rand.Next(1, 4),
                    SoLuongKho = sp.SoLuong
                };
                // With two products, amounts 2 and 3 priced 10 and 20 give 2 * 10 + 3 * 20 = 80
                // coins.
                order.NumCoin += sp.GiaBan * spOrder.SoLuong;
                order.NumStar = rand.Next(5, 10);

                order.SanPham.Add(spOrder);

                order.SetOrder();
            }
            order.TrueObject.gameObject.SetActive(Check(order));
            filled++;
        }

        //Rand
        for (int i = 0; i < rand.Next(3, OrderItems.Count - 6); i++)
        {
            // The loop bound is redrawn on each check and lies in 3 to Count - 7, so slots 6 to 8
            // are always filled and the index never passes Count - 2.
            var order = OrderItems[i + 6];
            order.NumCoin = 0;
            for (int j = 0; j < rand.Next(1, 3); j++)
            {
                // Any sprite in the store can be drawn here.
                var sp = ManagerController.Ins.BoardKhoLuongThuc.Sprites[rand.Next(0, ManagerController.Ins.BoardKhoLuongThuc.Sprites.Count)];
                var spOrder = new SanPhamOrder
                {
                    Loai = sp.Loai,
                    SoLuong = rand.Next(1, 4),
                    SoLuongKho = sp.SoLuong
                };
                order.NumCoin += sp.GiaBan * spOrder.SoLuong;
                order.NumStar = rand.Next(5, 10);

                order.SanPham.Add(spOrder);

                order.SetOrder();
            }
            order.TrueObject.gameObject.SetActive(Check(order));
            filled++;
        }

        // filled counts the slots filled above; every later slot is hidden and leaves OrderItems.
        for (int i = filled; i < OrderItems.Count; i++)
        {
            OrderItems[i].gameObject.SetActive(false);
        }
        OrderItems.RemoveRange(filled, OrderItems.Count - filled);
    }


    public override void MouseDown(Vector3 pos)
    {
        // Scale is reset first so rapid clicks don't compound the pulse, which grows to 1.03 and
        // back over 0.2 s.
        transform.localScale = new Vector3(1, 1, 1);
        transform.DOScale(1.03f, 0.1f).OnComplete(() =>
        {
            transform.DOScale(1, 0.1f);
        });
        base.MouseDown(pos);
    }

    public override void MouseUp(Vector3 mousePos)
    {
        Show();

        base.MouseUp(mousePos);
    }

    public void Show()
    {
        // Refreshes the ready markers against current stock, then selects the first order, if any.
        UpdateOrder();
        if (OrderItems.Count > 0)
        {
            SetDonHang(OrderItems[0]);
        }
        SoundController.Ins.PlayerEffect(Sounds.SoundBoard);
        ManagerController.Ins.ResetKho();
        OrderBoard.SetActive(true);

        MenuScript.Ins.Kho.gameObject.SetActive(true);
        // The stock panel eases to full size over 0.3 s from whatever scale it had, while the
        // KhoShow animation plays.
        MenuScript.Ins.Kho.transform.DOScale(new Vector3(1, 1), 0.3f).SetEase(Ease.InOutSine);
        Animator anim = MenuScript.Ins.Kho.GetComponent<Animator>();
        anim.Play("KhoShow");
    }

    void UpdateOrder()
    {
        foreach (var order in OrderItems)
        {
            // Same result as SetActive(Check(order)) for each remaining order.
            if (Check(order))
            {
                order.TrueObject.SetActive(true);
            }
            else
            {
                order.TrueObject.SetActive(false);
            }
        }
    }

    public void SetDonHang(OrderItem orderItem)
    {
        // The previous highlight is cleared only when an order is selected; ButtonBanClicked nulls
        // CurrentOrder first so the sold item is skipped.
        if (CurrentOrder != null)
            CurrentOrder.Img.sprite = OrderOf;
        CurrentOrder = orderItem;
        orderItem.Img.sprite = OrderOn;
        for (int i = 0; i < orderItem.SanPham.Count; i++)
        {
            SanPhamKhoInfor pham = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(orderItem.SanPham[i].Loai);
            ChitietOrders[i].Img.sprite = pham.Img;
            // Shows stock over amount wanted, as 2/3 for 2 in stock of 3 wanted; a product listed
            // twice gets two rows, each with the full stock count.
            ChitietOrders[i].SoLuong.text = pham.SoLuong + "/" + orderItem.SanPham[i].SoLuong;
            ChitietOrders[i].gameObject.SetActive(true);
        }
        // Rows past the product count are hidden so rows from an earlier selection don't linger.
        for (int i = orderItem.SanPham.Count; i < ChitietOrders.Count; i++)
        {
            ChitietOrders[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// True when stock covers every product, a product drawn twice counting both amounts; an
    /// order without products counts as covered.
    /// </summary>
    public bool Check(OrderItem orderItem)
    {
        for (int i = 0; i < orderItem.SanPham.Count; i++)
        {
            SanPhamKhoInfor pham = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(orderItem.SanPham[i].Loai);
            // Example: two entries of one Loai asking 2 and 2 against stock 3 sum to 4 > 3, so the
            // result is false even though each alone fits.
            if (orderItem.SanPham.Where(s => s.Loai == orderItem.SanPham[i].Loai).Sum(s => s.SoLuong) > pham.SoLuong)
                return false;
        }

        return true;
    }

    public void SetHere(Coordinate cell)
    {
        foreach (var coord in Pos)
        {
            // On an odd anchor row, odd offset rows shift one column right to follow the stagger:
            // anchor (5, 2) with offset (1, 0) sets tile [6, 3], and offset (2, 0) sets [7, 2].
            if (cell.Row % 2 != 0)
            {
                if (coord.Row % 2 != 0)
                {
                    ManagerController.Ins.Tiles[coord.Row + cell.Row, coord.Coll + 1 + cell.Coll].Empty = true;
                }
                else
                {
                    ManagerController.Ins.Tiles[coord.Row + cell.Row, coord.Coll + cell.Coll].Empty = true;
                }
            }
            else
            {
                ManagerController.Ins.Tiles[coord.Row + cell.Row, coord.Coll + cell.Coll].Empty = true;
            }
        }
    }

    /// <summary>
    /// Pays only if the current order is covered, and takes its products from stock. The paid
    /// order leaves OrderItems and the new first order, if any, is selected; when none is left,
    /// every detail row hides.
    /// </summary>
    public void ButtonBanClicked()
    {
        if (CurrentOrder != null && Check(CurrentOrder))
        {
            ManagerController.Ins.UIThongBao.ThongBao("Successed!");
            ManagerController.Ins.DiemVang += CurrentOrder.NumCoin;
            ManagerController.Ins.DiemKinhNghiem += CurrentOrder.NumStar;
            ManagerController.Ins.UpdateTopBar();
            // Each entry is deducted separately, so a product listed twice loses both amounts, as
            // Check counted them.
            foreach (var sp in CurrentOrder.SanPham)
            {
                ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(sp.Loai).SoLuong -= sp.SoLuong;
            }
            CurrentOrder.gameObject.SetActive(false);
            OrderItems.Remove(CurrentOrder);
            // Cleared before SetDonHang so it doesn't restyle the hidden, removed order.
            CurrentOrder = null;
            if (OrderItems.Count > 0)
            {
                SetDonHang(OrderItems[0]);
            }
            else
            {
                ChitietOrders.ForEach(c => c.gameObject.SetActive(false));
            }
        }
        else
        {
            ManagerController.Ins.UIThongBao.ThongBao("Failed!");
        }
    }
}
