/*
 * Exercises obstacle clearing, the tool shop, the warning board that sells a missing tool, the
 * storage boards and order delivery, all through Play commands on a started game. Counts are read
 * from BoardKhoThuPham for tools and BoardKhoLuongThuc for produce, and several tests set those
 * counts, or gold and gems, directly to reach edge cases.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolAndStorageTests
{
    /// <summary>
    /// Looks up a tool's row in BoardKhoThuPham by kind; tests both read and set its SoLuong
    /// through it.
    /// </summary>
    static VatPhamKhoInfor Tool(VatDungs loai) => ManagerController.Ins.BoardKhoThuPham.GetVatPham(loai);

    [Fact]
    public void ToolsClearObstaclesAfterTheirClipAndFreeTheirTiles()
    {
        // The starting play has no tool for CayTo, so the count shows 0 and dragging the tool onto
        // it opens WarningBoard instead.
        var play = Play.Started().Run("tap CayTo", "wait 0.3");
        Assert.Contains("ToolCount: 0", play.Show());
        play.Run("drag Tool CayTo", "wait 0.5");
        Assert.Contains("WarningBoard", play.Show());
        Tool(VatDungs.Cua).SoLuong = 1;
        Tool(VatDungs.Min).SoLuong = 1;
        // While the tree stands, Tiles[44, 19].Empty reads true; once the tree is cleared it reads
        // false.
        Assert.True(ManagerController.Ins.Tiles[44, 19].Empty, "the tree takes its tiles");
        // The tree is still present 0.1 s after the drag and gone after another 0.5 s, so removal
        // waits for the clearing clip; one Cua is used (1 to 0).
        play.Run("tap CayTo", "wait 0.3", "drag Tool CayTo", "wait 0.1");
        Assert.NotNull(FarmHost.Find("CayTo"));
        play.Run("wait 0.5");
        Assert.Null(FarmHost.Find("CayTo"));
        Assert.False(ManagerController.Ins.Tiles[44, 19].Empty);
        Assert.Equal(0, Tool(VatDungs.Cua).SoLuong);
        int shed = ManagerController.Ins.BoardKhoThuPham.SoLuongTrongKho;
        // Clearing DaTo uses the Min, so the shed total drops by one. The two clears bring XP to
        // 4/10 and log each obstacle's sound.
        play.Run("tap DaTo", "wait 0.3", "drag Tool DaTo", "wait 0.1");
        Assert.Null(FarmHost.Find("DaTo"));
        Assert.Equal(shed - 1, ManagerController.Ins.BoardKhoThuPham.SoLuongTrongKho);
        Assert.Contains("XP 4/10", play.Show());
        Assert.Contains("Sound ChatCayTo", play.Out.ToString());
        Assert.Contains("Sound NoDa", play.Out.ToString());
        // With the shed total at MaxKhoThucPham, clearing DaNho is refused with Full Store and the
        // stone stays, even though a Min is held.
        ManagerController.Ins.BoardKhoThuPham.SoLuongTrongKho = ManagerController.MaxKhoThucPham;
        Tool(VatDungs.Min).SoLuong = 1;
        play.Run("tap DaNho", "wait 0.3", "drag Tool DaNho", "wait 0.1");
        Assert.Contains("message: Full Store", play.Show());
        Assert.NotNull(FarmHost.Find("DaNho"));
    }

    [Fact]
    public void ToolShopSellsForGoldOverAHundredElseForGems()
    {
        // Buying one Cua costs 150 gold (3000 to 2850), and one Min costs 3 gems (15 to 12).
        var play = Play.Started().Run("click ButtonShop", "click TabVatDung", "click BuyCua", "click BuyMin");
        Assert.Equal(1, Tool(VatDungs.Cua).SoLuong);
        Assert.Equal(1, Tool(VatDungs.Min).SoLuong);
        Assert.Equal(2850, ManagerController.Ins.DiemVang);
        Assert.Equal(12, ManagerController.Ins.DiemKimCuong);
        Assert.Contains("message: Buy success!", play.Show());
        Assert.Contains("gold 2850, gems 12", play.Show());
        // With gold set to 100, Cua is refused; with gems set to 2, Min is refused and its count
        // stays 1.
        ManagerController.Ins.DiemVang = 100;
        play.Run("click BuyCua");
        Assert.Contains("message: You are not enough coin!", play.Show());
        ManagerController.Ins.DiemKimCuong = 2;
        play.Run("click BuyMin");
        Assert.Contains("message: You are not enough gems!", play.Show());
        Assert.Equal(1, Tool(VatDungs.Min).SoLuong);
    }

    [Fact]
    public void WarningBoardOffersOneToolAndBuysWhenTheGemsCoverThePrice()
    {
        // A bought and placed feed mixer rejects Product3, which raises WarningBoard with
        // WarningNumber 2. After closing it, the missing CayTo tool raises the board with 1.
        var play = Play.Started().Run("click ButtonShop", "click TabMay", "click BuyMayTronThucAn", "wait 0.1", "drag MayTronThucAn 18 -10", "wait 0.5",
            "tap MayTronThucAn", "wait 0.3", "drag Product3 MayTronThucAn", "wait 0.5");
        Assert.Contains("WarningNumber: 2", play.Show());
        play.Run("click ButtonWarningClose", "wait 0.5", "tap CayTo", "wait 0.3", "drag Tool CayTo", "wait 0.5");
        Assert.Contains("WarningNumber: 1", play.Show());
        // ButtonWarningKimCuong buys the missing Cua with gems and closes the board.
        play.Run("click ButtonWarningKimCuong", "wait 0.5");
        Assert.Equal(1, Tool(VatDungs.Cua).SoLuong);
        Assert.Contains("gems 13", play.Show());
        // With exactly 2 gems the Min is bought, leaving 0 gems. With 0 gems the Ruu purchase for
        // CayNho does nothing, but the board still closes.
        ManagerController.Ins.DiemKimCuong = 2;
        play.Run("tap DaTo", "wait 0.3", "drag Tool DaTo", "wait 0.5", "click ButtonWarningKimCuong", "wait 0.5");
        Assert.Equal(1, Tool(VatDungs.Min).SoLuong);
        Assert.Equal(0, ManagerController.Ins.DiemKimCuong);
        Assert.DoesNotContain("WarningBoard", play.Show());
        play.Run("tap CayNho", "wait 0.3", "drag Tool CayNho", "wait 0.5", "click ButtonWarningKimCuong", "wait 0.5");
        Assert.Equal(0, Tool(VatDungs.Ruu).SoLuong);
        Assert.DoesNotContain("WarningBoard", play.Show());
    }

    [Fact]
    public void StorageBoardsShowEveryRowOneAtATimeAndClose()
    {
        // Only one storage board is shown at a time: food shows 5/100 with 5 rows, tapping
        // KhoVatDung swaps it for the tool board at 1/100, and closing hides Kho.
        var play = Play.Started().Run("click ButtonKhoLuongThuc", "wait 0.5");
        var screen = play.Show();
        Assert.Contains("BoardKhoLuongThuc", screen);
        Assert.DoesNotContain("BoardKhoVatDung", screen);
        Assert.Contains("TextKhoLuongThuc: 5/100", screen);
        Assert.Contains("KhoCount: 5", screen);
        play.Run("tap KhoVatDung", "wait 0.5");
        Assert.Contains("BoardKhoVatDung", play.Show());
        Assert.DoesNotContain("BoardKhoLuongThuc", play.Show());
        Assert.Contains("TextKhoVatDung: 1/100", play.Show());
        play.Run("click ButtonCloseKho", "wait 0.5");
        Assert.False(MenuScript.Ins.Kho.activeSelf);
    }

    [Fact]
    public void OrdersAreSelectedAndDeliveredWhenTheStockCoversThem()
    {
        // Opening the board selects the first order and marks it with OrderOn. Detail1Count shows
        // the 5 LuaMi in stock over the quantity needed, and TrueObject is active because 5 covers
        // it.
        var play = Play.Started().Run("tap BangDonHang", "wait 0.5");
        Assert.Contains("OrderBoard", play.Show());
        var orders = BoardOrderScript.Ins;
        var first = orders.OrderItems[0];
        Assert.Equal(orders.OrderOn, first.Img.sprite);
        Assert.Contains("Detail1Count: 5/" + first.SanPham[0].SoLuong, play.Show());
        Assert.True(first.TrueObject.activeSelf, "the stock covers the first order");
        // Selecting Order2 moves CurrentOrder and returns the first order's image to OrderOf.
        play.Run("click Order2");
        Assert.Equal(orders.OrderOf, first.Img.sprite);
        Assert.Equal(orders.OrderItems[1], orders.CurrentOrder);
        // Selling adds NumCoin to gold and NumStar to XP, deducts the needed LuaMi, and removes
        // the order from the list.
        play.Run("click Order1", "click ButtonBan");
        Assert.Contains("message: Successed!", play.Show());
        Assert.Equal(3000 + first.NumCoin, ManagerController.Ins.DiemVang);
        Assert.Equal(first.NumStar, ManagerController.Ins.DiemKinhNghiem);
        Assert.Equal(5 - first.SanPham[0].SoLuong, Play.Stock(LuongThucs.LuaMi).SoLuong);
        Assert.DoesNotContain(first, orders.OrderItems);
        ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(LuongThucs.LuaMi).SoLuong = 0;
        play.Run("wait 2", "click Order2", "click ButtonBan");
        Assert.Contains("message: Failed!", play.Show());
        // Two lines of 2 LuaMi against a stock of 3 fail even though each line alone fits, so
        // needs are summed across lines; the stock stays at 3, so nothing is taken on failure.
        var twice = new SanPhamOrder { Loai = LuongThucs.LuaMi, SoLuong = 2 };
        orders.CurrentOrder.SanPham = new List<SanPhamOrder> { twice, twice };
        Play.Stock(LuongThucs.LuaMi).SoLuong = 3;
        play.Run("wait 2", "click ButtonBan");
        Assert.Contains("message: Failed!", play.Show());
        Assert.Equal(3, Play.Stock(LuongThucs.LuaMi).SoLuong);

        // With every product at 99, each remaining order with products sells in turn, leaving the
        // list empty and no Detail rows on screen.
        foreach (var product in ManagerController.Ins.BoardKhoLuongThuc.Sprites) product.SoLuong = 99;
        int drawn = orders.OrderItems.Count(o => o.SanPham.Count > 0);
        for (int i = 0; i < drawn; i++) play.Run("click ButtonBan");
        Assert.Empty(orders.OrderItems);
        Assert.DoesNotContain("Detail", play.Show());
        // Selling with no orders left fails, and reopening the board shows no current order and
        // logs no exception.
        play.Run("click ButtonBan");
        Assert.Contains("message: Failed!", play.Show());
        play.Run("wait 2", "tap BangDonHang", "wait 0.5");
        Assert.Contains("OrderBoard", play.Show());
        Assert.Null(orders.CurrentOrder);
        Assert.DoesNotContain("Detail", play.Show());
        Assert.DoesNotContain("Exception", play.Out.ToString());
    }
}
