/*
 * Tests animals on a farm built through the host's command lines: placing bought chickens and cows
 * in pens, feeding them, letting time pass in play and while the game is closed, and collecting
 * their products. Each test builds on Farm(), whose gold, stock and pens the first test pins down.
 * In these tests State 0 waits for feed, 1 counts down after feeding and 2 has a product to
 * collect.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class AnimalTests
{
    /// <summary>A chicken coop with two chickens, the first in slot 0, and a cow barn with one cow.</summary>
    static Play Farm()
    {
        var play = Play.Started().Run("click ButtonShop", "click BuyChuongGa", "wait 0.1", "drag ChuongGa 18 -10", "wait 0.5",
            "click BuyChuongBo", "wait 0.1", "drag ChuongBo 12 -10", "wait 0.5", "click TabVatNuoi", "click BuyGa", "wait 0.1");
        // Seeds Unity's random generator before the chickens are dropped, so the slot each one
        // takes is the same on every run; the first test relies on the first chicken being in slot
        // 0.
        UnityEngine.Random.InitState(1);
        return play.Run("drag Ga ChuongGa", "wait 0.5", "click BuyGa", "wait 0.1", "drag Ga#2 ChuongGa", "wait 0.5",
            "click BuyBo", "wait 0.1", "drag Bo ChuongBo", "wait 0.5");
    }

    [Fact]
    public void AnimalsJoinAPenOfTheirKindUpToThree()
    {
        var play = Farm();
        // Gold starts at 3000; less 200 for the coop, 400 for the barn, 50 for each chicken and
        // 100 for the cow, that leaves 2200.
        Assert.Contains("gold 2200", play.Show());
        var coop = FarmHost.Find("ChuongGa").GetComponent<Chuong>();
        Assert.Equal(2, coop.Animals.Count);
        Assert.Single(FarmHost.Find("ChuongBo").GetComponent<Chuong>().Animals);
        Assert.Equal(2, Stock(LuongThucs.ThucAnGa).SoLuong);
        Assert.Equal(1, Stock(LuongThucs.ThucAnBo).SoLuong);
        var chicken = FarmHost.Find("Ga").transform;
        Assert.Contains(coop.ListPos, p => p.transform.localPosition.Equals(chicken.localPosition));
        Assert.Equal(0, coop.Animals[0].CurIndex);
        Assert.All(coop.Animals, a => Assert.False(coop.ListPos[a.CurIndex].None, "each chicken keeps its slot"));

        // A cow dropped on open ground, and then on the chicken coop, is refused both times with
        // 'not valid'.
        play.Run("click BuyBo", "wait 0.1", "drag Bo#2 20 -14", "wait 0.1");
        Assert.Contains("ThongBaoText: not valid", play.Show());
        play.Run("wait 1", "click ButtonShop", "click BuyBo", "wait 0.1", "drag Bo#2 ChuongGa", "wait 0.1");
        Assert.Contains("ThongBaoText: not valid", play.Show());
        // The third chicken fills the coop and the fourth is refused with 'Full stall'. Gold falls
        // only by the 50 for the chicken that joined, so refused placements cost nothing.
        play.Run("wait 1", "click ButtonShop", "click BuyGa", "wait 0.1", "drag Ga#3 ChuongGa", "wait 0.5", "click BuyGa", "wait 0.1", "drag Ga#4 ChuongGa", "wait 0.1");
        Assert.Contains("ThongBaoText: Full stall", play.Show());
        Assert.Equal(3, coop.Animals.Count);
        Assert.Contains("gold 2150", play.Show());
    }

    [Fact]
    public void FeedingUsesOneFeedAndStartsTheCountdown()
    {
        var play = Farm().Run("tap Bo", "wait 0.3");
        Assert.Contains("FeedCount: 1", play.Show());
        play.Run("drag Feed Bo", "wait 0.5");
        var cow = FarmHost.Find("Bo").GetComponent<AnimalMove>();
        Assert.Equal(1, cow.State);
        Assert.Equal(0, Stock(LuongThucs.ThucAnBo).SoLuong);
        play.Run("wait 5");
        // About 5.5 s after feeding, 33 to 35 s remain, so a cow's countdown starts near 40 s; the
        // later tests wait 41 s for it to end.
        Assert.InRange(cow.MoveInf.TimeInf[0].Time, 33, 35);
        Assert.False(cow.Chuong.ListPos[cow.CurIndex].None, "the cow holds the slot it walked to");
        Stock(LuongThucs.ThucAnGa).SoLuong = 0;
        play.Run("tap Ga", "wait 0.3", "drag Feed Ga", "wait 0.5");
        Assert.Contains("WarningBoard", play.Show());
        Assert.Equal(0, FarmHost.Find("Ga").GetComponent<AnimalMove>().State);
    }

    [Fact]
    public void TimeAwayMovesOnAnEatingAnimalButAHungryOneStillWaits()
    {
        var play = Farm();
        Stock(LuongThucs.ThucAnGa).SoLuong = 1;
        play.Run("tap Ga", "wait 0.3", "drag Feed Ga", "wait 0.5", "tap Bo", "wait 0.3", "drag Feed Bo", "wait 21");
        // Only one chicken was fed. After 21 s in play and a save time set 60 s back, the cow and
        // the fed chicken have finished counting down and reach state 2, while the unfed chicken
        // still waits at 0.
        play = play.Restart(() => PlayerPrefs.SetString("TimeSave", DateTime.Now.AddSeconds(-60).ToString(CultureInfo.InvariantCulture)));
        var chickens = FarmHost.Find("ChuongGa").GetComponent<Chuong>().Animals;
        Assert.Equal(new[] { 0, 2 }, chickens.Select(a => a.State).OrderBy(s => s));
        Assert.Equal(2, FarmHost.Find("Bo").GetComponent<AnimalMove>().State);
        Assert.All(chickens, a => Assert.True(a.ItemSanPham.gameObject.activeInHierarchy));
    }

    [Fact]
    public void FedAnimalsProduceAgainAndAgainUntilTheStoreIsFull()
    {
        var play = Farm();
        var cow = FarmHost.Find("Bo").GetComponent<AnimalMove>();
        for (int cycle = 1; cycle <= 2; cycle++)
        {
            Stock(LuongThucs.ThucAnBo).SoLuong = 1;
            // Tapping the cow while it counts down shows its time left, and that time text must be
            // gone once the 41 s are over.
            play.Run("tap Bo", "wait 0.3", "drag Feed Bo", "wait 0.5", "tap Bo", "wait 41");
            Assert.DoesNotContain("ThoiGianText", play.Show());
            Assert.Equal(2, cow.State);
            Assert.Equal(ManagerController.Ins.ItemSanPhamSprite[1], cow.ItemSanPham.Item.sprite);
            play.Run("tap Bo", "wait 0.3", "drag Basket Bo", "wait 1.5");
            Assert.Equal(0, cow.State);
            Assert.Equal(cycle, Stock(LuongThucs.SuaBo).SoLuong);
            // Each collection adds one SuaBo and 3 XP toward level 1's 10: 3/10, then 6/10.
            Assert.Contains("XP " + 3 * cycle + "/10", play.Show());
        }
        Stock(LuongThucs.ThucAnBo).SoLuong = 1;
        play.Run("tap Bo", "wait 0.3", "drag Feed Bo", "wait 41");
        // With the store at its limit, the basket is refused with 'Full Store' and the cow keeps
        // its product in state 2.
        ManagerController.Ins.BoardKhoLuongThuc.SoLuongTrongKho = ManagerController.MaxKhoLuongThuc;
        play.Run("tap Bo", "wait 0.3", "drag Basket Bo", "wait 0.1");
        Assert.Contains("message: Full Store", play.Show());
        Assert.Equal(2, cow.State);
    }
}
