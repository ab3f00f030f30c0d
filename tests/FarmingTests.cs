/*
 * Tests fields: the seed board and its paging, planting by dragging a seed across fields, the
 * level and stock checks, a crop's growth stages and timer, and harvesting with the sickle. Each
 * test starts a new game with five LuaMi seeds in stock and the fields Soild1 and Soild2.
 */
using UnityEngine;
using Xunit;
using static Play;

public class FarmingTests
{
    [Fact]
    public void SeedBoardPagesAndPlantsEachFieldUnderTheDragWhileStockLasts()
    {
        var play = Play.Started().Run("tap Soild1", "wait 0.3");
        Assert.Contains("Seed1Count: 5", play.Show());
        play.Run("tap SeedRight");
        Assert.Equal(LuongThucs.Mia, BoardControl.Ins.Items[0].Loai);
        play.Run("tap SeedLeft");
        Assert.Equal(LuongThucs.LuaMi, BoardControl.Ins.Items[0].Loai);
        // Holding Seed1 and passing over two fields plants both, taking one seed each before the
        // release: 5 down to 3.
        play.Run("press Seed1", "move Soild1", "move Soild2");
        Assert.Contains("Seed1Count: 3", play.Show());
        play.Run("release", "wait 0.6");
        Assert.Equal(3, Stock(LuongThucs.LuaMi).SoLuong);
        Assert.NotNull(FarmHost.Find("Soild1").GetComponent<SoildScript>().CayTrong);
        Assert.NotNull(FarmHost.Find("Soild2").GetComponent<SoildScript>().CayTrong);
        Assert.Contains("Sound GieoHat", play.Out.ToString());

        Stock(LuongThucs.Ngo).SoLuong = 2;
        // Seed2 needs level 2, so the new field stays unplanted and the two Ngo set just before
        // are untouched.
        play.Run("click ButtonShop", "click BuySoild", "wait 0.1", "drag Soild 16 -12", "wait 0.5", "tap 16 -12", "wait 0.3", "drag Seed2 16 -12", "wait 0.1");
        Assert.Contains("message: Wait until level 2", play.Show());
        Assert.Equal(2, Stock(LuongThucs.Ngo).SoLuong);
        Stock(LuongThucs.LuaMi).SoLuong = 0;
        play.Run("wait 2", "tap 16 -12", "wait 0.3", "drag Seed1 16 -12", "wait 0.5");
        Assert.Contains("WarningBoard", play.Show());
        // The warning's gem button puts the one missing seed in stock for one gem, 15 down to 14,
        // without planting it.
        play.Run("click ButtonWarningKimCuong", "wait 0.5");
        Assert.Equal(1, Stock(LuongThucs.LuaMi).SoLuong);
        Assert.Contains("gems 14", play.Show());
    }

    [Fact]
    public void CropCountsDownThroughItsStagesAndShowsTheTimeLeft()
    {
        var play = Play.Started().Run("tap Soild1", "wait 0.3", "drag Seed1 Soild1", "wait 0.1");
        var crop = FarmHost.Find("Soild1").GetComponent<SoildScript>().CayTrong;
        var sprite = crop.GetComponentInChildren<SpriteRenderer>();
        play.Run("wait 8");
        Assert.Equal(crop.Sprites[0], sprite.sprite);
        play.Run("tap Soild1", "wait 0.1");
        // After about 8.2 s, 21 s remain, so a crop takes about 30 s, moving from Sprites[0] to
        // [1] and ending on [2] with no time shown.
        Assert.Contains("ThoiGianText: 00:00:21", play.Show());
        play.Run("wait 12");
        Assert.Equal(crop.Sprites[1], sprite.sprite);
        play.Run("wait 10");
        Assert.Equal(0, crop.MoveInf.TimeInf[0].Time);
        Assert.Equal(crop.Sprites[2], sprite.sprite);
        Assert.DoesNotContain("ThoiGianText", play.Show());
    }

    [Fact]
    public void SickleHarvestsEveryReadyFieldUntilTheStoreIsFull()
    {
        var play = Play.Started().Run("tap Soild1", "wait 0.3", "press Seed1", "move Soild1", "move Soild2", "release", "wait 31");
        play.Run("tap Soild1", "wait 0.3", "press Sickle", "move Soild1", "move Soild2", "release", "wait 1.5");
        // Each of the two fields yields 2 LuaMi (3 + 4 = 7) and 1 XP, and the harvested field is
        // left empty.
        Assert.Equal(7, Stock(LuongThucs.LuaMi).SoLuong);
        Assert.Contains("XP 2/10", play.Show());
        Assert.Null(FarmHost.Find("Soild2").GetComponent<SoildScript>().CayTrong);

        play.Run("tap Soild1", "wait 0.3", "drag Seed1 Soild1", "wait 31");
        // With the store full, the sickle is refused with 'Full Store' and the crop stays in its
        // field.
        ManagerController.Ins.BoardKhoLuongThuc.SoLuongTrongKho = ManagerController.MaxKhoLuongThuc;
        play.Run("tap Soild1", "wait 0.3", "drag Sickle Soild1", "wait 0.1");
        Assert.Contains("message: Full Store", play.Show());
        Assert.NotNull(FarmHost.Find("Soild1").GetComponent<SoildScript>().CayTrong);
    }
}
