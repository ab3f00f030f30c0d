/*
 * Tests progress that lasts past a session: levels and their rewards, saving and then catching up
 * on time away at the next start, which fields come back, the daily gift, the treasure chest and
 * the daily limit on ad rewards. Dates set back in PlayerPrefs before Restart() play the part of
 * time passing.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests
{
    static ManagerController M => ManagerController.Ins;
    /// <summary>
    /// Moves the saved day to yesterday, so the next start treats it as a new day for both the
    /// daily gift and the ad count.
    /// </summary>
    static void Yesterday() => PlayerPrefs.SetString("SoLanClickDatetime", DateTime.Now.Date.AddDays(-1).ToLongDateString());
    static int Count(string log, string text) => log.Split('\n').Count(l => l.Contains(text));

    [Fact]
    public void LevelRisesWithItsRewards()
    {
        var play = Play.Started();
        M.BoardKhoThuPham.GetVatPham(VatDungs.Min).SoLuong = 2;
        // Clearing DaTo gives 2 XP: 9 + 2 = 11 passes level 1's 10 and leaves 1 of level 2's 20.
        M.DiemKinhNghiem = 9;
        play.Run("tap DaTo", "wait 0.3", "drag Tool DaTo", "wait 0.1");
        Assert.Contains("top bar: level 2, XP 1/20", play.Show());
        Assert.Contains("message: LEVEL UP!!!", play.Show());
        Assert.True(M.LevelUpEffect.activeSelf);
        Assert.Equal(5, M.BoardKhoLuongThuc.GetSoLuong(LuongThucs.Ngo));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        // A full-screen ad is logged about 3 s after the level-up, and the effect is hidden about
        // 10 s after it.
        int ads = Count(play.Out.ToString(), "ShowFullAds");
        play.Run("wait 3.1");
        Assert.Equal(ads + 1, Count(play.Out.ToString(), "ShowFullAds"));
        play.Run("wait 7");
        Assert.False(M.LevelUpEffect.activeSelf);
    }

    [Fact]
    public void QuitSavesTheFarmAndTheNextStartMovesItOnByTheTimeAway()
    {
        var play = Play.Started().Run("tap Soild1", "wait 0.3", "drag Seed1 Soild1", "wait 0.1",
            "click ButtonShop", "click BuyChuongBo", "wait 0.1", "drag ChuongBo 12 -10", "wait 0.5",
            "click TabVatNuoi", "click BuyBo", "wait 0.1", "drag Bo ChuongBo", "wait 0.5",
            "click TabMay", "click BuyMayTronThucAn", "wait 0.1", "drag MayTronThucAn 14 -12", "wait 0.5",
            "click ButtonShop", "click TabMay", "click BuyMayTronThucAn", "wait 0.1", "drag MayTronThucAn 18 -10", "wait 0.5",
            "tap MayTronThucAn", "wait 0.3", "drag Product1 MayTronThucAn", "wait 0.1", "drag Product1 MayTronThucAn", "wait 0.1",
            "tap Bo", "wait 0.3", "drag Feed Bo", "wait 0.5");
        M.BoardKhoThuPham.GetVatPham(VatDungs.Min).SoLuong = 1;
        play.Run("tap DaTo", "wait 0.3", "drag Tool DaTo", "wait 0.1", "pause");
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(play.Save, "chuong.game")), "pause saves");
        play = play.Restart(() => PlayerPrefs.SetString("TimeSave", DateTime.Now.AddSeconds(-30).ToString(CultureInfo.InvariantCulture)));
        // 3000, less 400 for the barn, 100 for the cow and 150 for each of the two mills, leaves
        // 2200; seeding one field and queuing two Product1 takes the LuaMi from 5 to 2.
        Assert.Contains("top bar: level 1, XP 2/10, gold 2200, gems 15", play.Show());
        Assert.Equal(2, M.BoardKhoLuongThuc.GetSoLuong(LuongThucs.LuaMi));
        // With the save time 30 s back, the crop is ready, the cow still eats with 2 to 9 s left,
        // and the mill has finished one product and is counting down the next.
        Assert.Equal(0, FarmHost.Find("Soild1").GetComponent<SoildScript>().CayTrong.MoveInf.TimeInf[0].Time);
        var cow = FarmHost.Find("Bo").GetComponent<AnimalMove>();
        Assert.Equal(1, cow.State);
        Assert.InRange(cow.MoveInf.TimeInf[0].Time, 2, 9);
        var mill = FarmHost.Find("MayTronThucAn").GetComponent<MayScript>();
        Assert.Single(mill.MoveInf.HoanThanh);
        Assert.InRange(mill.MoveInf.TimeInf[0].Time, 2, 8);
        Assert.NotNull(FarmHost.Find("SanPhamHoanThanh"));
        Assert.Null(FarmHost.Find("DaTo"));
        // The cleared DaTo stays gone, and its tiles stay free after the restart.
        Assert.False(M.Tiles[46, 22].Empty, "a cleared obstacle's tiles stay free");
    }

    [Fact]
    public void SoldStartingFieldsStayGoneAndBoughtFieldsComeBackOnce()
    {
        string[] sell = { "tap Soild1", "wait 0.3", "tap ButtonSellBoard", "click ButtonSell", "wait 0.1" };
        // A sold starting field stays gone: after the restart only the other one, in column 15, is
        // left, and it loads with no exception logged.
        var play = Play.Started().Run(sell).Restart();
        Assert.Equal(1, M.Chuong.childCount);
        Assert.Equal(15, M.Chuong.GetChild(0).GetComponent<MoveScript>().MoveInf.Cell.Coll);
        Assert.DoesNotContain("Exception", play.Out.ToString());
        play = play.Run(sell).Restart();
        Assert.Equal(0, M.Chuong.childCount);
        // A bought field is saved once, so two restarts still give one field.
        play = play.Run("click ButtonShop", "click BuySoild", "wait 0.1", "drag Soild 16 -12", "wait 0.5").Restart().Restart();
        Assert.Equal(1, M.Chuong.childCount);
    }

    [Fact]
    public void DailyGiftComesOnceADayAndMovesToTheNextDay()
    {
        // This game is started without Started(), so the test can check that the gift appears
        // between 2.6 and 3 s after launch.
        var play = new Play().Run("wait 2.6");
        Assert.DoesNotContain("ClaimGift", play.Show());
        play.Run("wait 0.4");
        Assert.Contains("ClaimGift", play.Show());
        Assert.Equal(1, M.BoardKhoThuPham.GetVatPham(VatDungs.Xeng).SoLuong);
        play.Run("click ButtonClaim");
        // Claiming moves DayGift to 2, and a restart on the same day neither shows the gift nor
        // adds a Xeng.
        Assert.Equal(2, PlayerPrefs.GetInt("DayGift"));
        play = play.Restart();
        Assert.DoesNotContain("DailyGift", play.Show());
        Assert.Equal(1, M.BoardKhoThuPham.GetVatPham(VatDungs.Xeng).SoLuong);
        // Once the day changes, the gift gives a Min and moves DayGift to 3.
        play = play.Restart(Yesterday);
        Assert.Contains("ClaimGift", play.Show());
        Assert.Equal(1, M.BoardKhoThuPham.GetVatPham(VatDungs.Min).SoLuong);
        play.Run("click ButtonClaim");
        Assert.Equal(3, PlayerPrefs.GetInt("DayGift"));
    }

    [Fact]
    public void TreasureChestComesMoreThanEightSecondsAfterTheLastStart()
    {
        var play = Play.Started().Restart();
        Assert.Null(FarmHost.Find("HomKhoBau"));
        play = play.Restart(() =>
        {
            // A KhoBauTime 9 s back and a fixed random seed make the chest appear at the same
            // place on every run; a restart straight after the last start gives no chest.
            PlayerPrefs.SetString("KhoBauTime", DateTime.Now.AddSeconds(-9).ToString(CultureInfo.InvariantCulture));
            UnityEngine.Random.InitState(7);
        });
        var chest = FarmHost.Find("HomKhoBau");
        Assert.Equal(chest.transform.position.y / 100f, chest.transform.position.z, 4);
        int tools = M.BoardKhoThuPham.Sprites.Sum(s => s.SoLuong);
        play.Run("tap HomKhoBau", "wait 0.1");
        Assert.Null(FarmHost.Find("HomKhoBau"));
        Assert.Equal(tools + 1, M.BoardKhoThuPham.Sprites.Sum(s => s.SoLuong));
        Assert.Contains("PhanThuongMoHom", play.Show());
        play.Run("wait 1.4");
        Assert.DoesNotContain("PhanThuongMoHom", play.Show());
    }

    [Fact]
    public void AdRewardsGiveThreeGemsThreeTimesADay()
    {
        var play = Play.Started();
        for (int i = 0; i < 4; i++) M.AdsClick("");
        // Starting from 15 gems, three ad rewards of 3 gems give 24 and the fourth gives nothing.
        // A restart on the same day keeps the limit, and a new day lets one more reward through.
        Assert.Equal(24, M.DiemKimCuong);
        Assert.Contains("message: + 3 Ruby", play.Show());
        play = play.Restart();
        M.AdsClick("");
        Assert.Equal(24, M.DiemKimCuong);
        play = play.Restart(Yesterday).Restart();
        M.AdsClick("");
        Assert.Equal(27, M.DiemKimCuong);
    }
}
