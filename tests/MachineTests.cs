/*
 * Tests machines through their board. Products are dragged onto a machine, queue in its slots and
 * count down one after another. Each finished product appears above the machine as
 * SanPhamHoanThanh and is tapped into stock. Both tests build on Machines().
 */
using UnityEngine;
using Xunit;
using static Play;

public class MachineTests
{
    /// <summary>A feed mill and a bakery, with the mill's board open.</summary>
    static Play Machines()
    {
        return Play.Started().Run("click ButtonShop", "click TabMay", "click BuyMayTronThucAn", "wait 0.1", "drag MayTronThucAn 18 -10", "wait 0.5",
            "click BuyLoBanhMi", "wait 0.1", "drag LoBanhMi 12 -10", "wait 0.5", "tap MayTronThucAn", "wait 0.3");
    }

    [Fact]
    public void ProductsQueueWithTheirOwnTimeWhileIngredientsAndSlotsLast()
    {
        var play = Machines();
        // A new mill has two open slots; the third offers Extend.
        Assert.Contains("SlotText1: Empty", play.Show());
        Assert.Contains("SlotText3: Extend", play.Show());
        play.Run("tap ProductRight");
        Assert.Equal(LuongThucs.ThucAnTho, BoardControl.Ins.ItemsMayMoc[0].Loai);
        play.Run("tap ProductLeft", "press Product2");
        // Product2 needs one each of two ingredients, and dropping it brings up a warning that
        // counts one of them missing.
        Assert.Contains("IngredientsText: 1 1", play.Show());
        play.Run("move MayTronThucAn", "release", "wait 0.2");
        Assert.Contains("WarningBoard", play.Show());
        Assert.Contains("WarningNumber: 1", play.Show());
        play.Run("click ButtonWarningKimCuong", "wait 0.5", "tap MayTronThucAn", "wait 0.3",
            "drag Product1 MayTronThucAn", "wait 0.1", "drag Product2 MayTronThucAn", "wait 0.1");
        var mill = FarmHost.Find("MayTronThucAn").GetComponent<MayScript>();
        // The second product in the queue keeps its full 30 s until the first is done; the two
        // products take the LuaMi from 5 to 3.
        Assert.Equal(30, mill.MoveInf.TimeInf[1].Time);
        Assert.Equal(3, Stock(LuongThucs.LuaMi).SoLuong);
        Assert.Contains("SlotText2: Watting...", play.Show());
        // A third product with both slots taken gets 'Full' and changes neither the queue nor the
        // stock.
        play.Run("drag Product1 MayTronThucAn", "wait 0.1");
        Assert.Contains("ThongBaoText: Full", play.Show());
        Assert.Equal(2, mill.MoveInf.TimeInf.Count);
        Assert.Equal(3, Stock(LuongThucs.LuaMi).SoLuong);
        play.Run("wait 1", "tap LoBanhMi", "wait 0.3");
        Assert.Equal(LuongThucs.BanhMi1, BoardControl.Ins.ItemsMayMoc[1].Loai);
        // The bakery's board shows BanhMi1 second and hides its third place, so the board lists
        // only that machine's products.
        Assert.False(BoardControl.Ins.ItemsMayMoc[2].gameObject.activeSelf);
    }

    [Fact]
    public void FinishedProductsAppearOnTheMachineAndAreCollectedByThree()
    {
        var play = Machines();
        // With one Ngo in stock, Product2 is queued without the warning.
        Stock(LuongThucs.Ngo).SoLuong = 1;
        play.Run("drag Product1 MayTronThucAn", "wait 0.1", "drag Product2 MayTronThucAn", "wait 21");
        var mill = FarmHost.Find("MayTronThucAn").GetComponent<MayScript>();
        Assert.NotNull(FarmHost.Find("SanPhamHoanThanh"));
        Assert.Single(mill.MoveInf.TimeInf);
        // After 21 s the first product is done, and the second has only just begun its 30 s.
        Assert.InRange(mill.MoveInf.TimeInf[0].Time, 29, 30);
        play.Run("tap SanPhamHoanThanh", "wait 0.1");
        Assert.Equal(3, Stock(LuongThucs.ThucAnGa).SoLuong);
        Assert.Null(FarmHost.Find("SanPhamHoanThanh"));
        // ButtonFinishNow ends the whole queue at once.
        play.Run("tap MayTronThucAn", "wait 0.3", "tap ButtonFinishNow", "wait 0.1");
        Assert.Empty(mill.MoveInf.TimeInf);
        play.Run("tap SanPhamHoanThanh", "wait 0.1");
        Assert.Equal(3, Stock(LuongThucs.ThucAnBo).SoLuong);
        play.Run("tap MayTronThucAn", "wait 0.3", "drag Product1 MayTronThucAn", "wait 0.1", "tap ButtonFinishNow", "wait 0.1");
        Assert.NotNull(FarmHost.Find("SanPhamHoanThanh"));
        play.Run("tap ButtonExtend3", "wait 1.1");
        Assert.Equal(3, mill.MoveInf.NumOfItem);
        Assert.Contains("SlotText4: Extend", play.Show());
        // With the store full, tapping the product gives 'Full Store' and leaves both the stock
        // and the product as they were.
        ManagerController.Ins.BoardKhoLuongThuc.SoLuongTrongKho = ManagerController.MaxKhoLuongThuc;
        play.Run("tap SanPhamHoanThanh", "wait 0.1");
        Assert.Contains("message: Full Store", play.Show());
        Assert.Equal(3, Stock(LuongThucs.ThucAnGa).SoLuong);
        Assert.NotNull(FarmHost.Find("SanPhamHoanThanh"));
    }
}
