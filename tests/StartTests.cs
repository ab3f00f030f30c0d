/*
 * Checks a first start. The logo shows for the first two seconds, then the farm opens with the
 * starting top bar, tutorial and gift. MainActivity.Load is called exactly once, ads are
 * requested, and no exception is logged. The grid size, storage row counts, first order, upgrade
 * text and the one starting Xeng match the new-game setup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartShowsTheLogoThenTheFarm()
    {
        var play = new Play().Run("wait 2");
        Assert.Contains("scene: Logo", play.Show());
        play.Run("wait 1");
        var screen = play.Show();
        Assert.Contains("scene: GameScene", screen);
        Assert.Contains("top bar: level 1, XP 0/10, gold 3000, gems 15", screen);
        Assert.Contains("HuongDan", screen);
        Assert.Contains("ClaimGift", screen);
        var log = play.Out.ToString();
        Assert.Single(log.Split('\n'), l => l.Contains("MainActivity.Load()"));
        Assert.Contains("ShowFullAds", log);
        Assert.Contains("ShowBannerAds", log);
        Assert.DoesNotContain("Exception", log);
        var m = ManagerController.Ins;
        Assert.Equal(150, m.Tiles.GetLength(0));
        Assert.Equal(80, m.Tiles.GetLength(1));
        Assert.Equal(35, m.BoardKhoLuongThuc.PannelContain.childCount);
        Assert.Equal(11, m.BoardKhoThuPham.PannelContain.childCount);
        Assert.NotEmpty(BoardOrderScript.Ins.OrderItems[0].SanPham);
        Assert.Equal("0/1", m.UpgradeBoard.Items[0].SoLuong.text);
        Assert.Equal(1, m.BoardKhoThuPham.GetVatPham(VatDungs.Xeng).SoLuong);
    }
}
