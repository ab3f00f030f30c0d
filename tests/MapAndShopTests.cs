/*
 * Tests the map camera's panning, zoom limits and edge scrolling, ZoomCenter on its own, timed
 * messages, leaving with Escape, and the shop: its tabs, placing bought items on free tiles,
 * moving buildings by holding them, and selling. Gold starts at 3000 in each started game, and the
 * worked sums below begin from it.
 */
using UnityEngine;
using Xunit;

public class MapAndShopTests
{
    static Vector3 CameraAt => Camera.main.transform.position;

    [Fact]
    public void CameraPansZoomsStaysInsideTheMapAndScrollsAtTheEdge()
    {
        var play = Play.Started().Run("drag 20 -10 22 -10");
        Assert.Equal(new Vector3(14, -12, -10), CameraAt);
        play.Run("drag 10 -10 40 -10");
        // At orthographicSize 5, half the view's width is 5 × aspect, so after a 30-unit drag this
        // checks that the view's left edge has not passed x 0.
        Assert.True(CameraAt.x - 5 * Camera.main.aspect >= 0, "the view stays inside the map");
        play.Run("scroll -5");
        // The wheel zooms only between sizes 3 and 8: -5 stops at 3 and +5 stops at 8.
        Assert.Equal(3, Camera.main.orthographicSize);
        play.Run("scroll 5");
        Assert.Equal(8, Camera.main.orthographicSize);
        play.Run("scroll -1", "wait 3", "click ButtonShop", "click BuySoild", "wait 0.1");
        float x = CameraAt.x;
        // A point 10 pixels inside the right edge of the screen, at mid height, turned into world
        // coordinates; holding the new field there must scroll the camera right.
        var edge = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - 10, Screen.height / 2));
        play.Run("press Soild", "move " + edge.x + " " + edge.y);
        Assert.True(CameraAt.x > x, "dragging at the screen's edge scrolls the camera");
    }

    [Fact]
    public void ZoomCenterZoomsBetweenItsLimitsAroundThePointer()
    {
        Engine.Reset();
        // A scene holding only a tagged camera with ZoomCenter tests that component by itself.
        Engine.SceneLoader = name =>
        {
            var cam = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            cam.gameObject.AddComponent<ZoomCenter>();
        };
        Engine.LoadScene("Zoom");
        Input.mousePosition = new Vector3(Screen.width, Screen.height);
        var under = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // With the pointer at the top-right corner, a wheel value of 2 gives size 6 and leaves the
        // world point under the pointer where it was.
        Input.scrollWheel = 2;
        Engine.Frame(0.05f);
        Assert.Equal(6, Camera.main.orthographicSize);
        Assert.Equal(under, Camera.main.ScreenToWorldPoint(Input.mousePosition));
        // A wheel value of -100 stops at size 2, below the 3 that the farm's camera allows.
        Input.scrollWheel = -100;
        Engine.Frame(0.05f);
        Input.scrollWheel = 0;
        Assert.Equal(2, Camera.main.orthographicSize);
    }

    [Fact]
    public void MessagesShowAndHideAtTheEndOfTheirClip()
    {
        var play = Play.Started();
        // ShowUIThongBao writes the 'message:' line and ShowThongBao writes ThongBaoText at a
        // world point; both are gone 2 s later.
        ManagerController.Ins.ShowUIThongBao("Hello");
        ManagerController.Ins.ShowThongBao(new Vector3(15, -12), "Floating");
        play.Run("wait 0.5");
        Assert.Contains("message: Hello", play.Show());
        Assert.Contains("ThongBaoText: Floating", play.Show());
        play.Run("wait 1.5");
        Assert.DoesNotContain("Hello", play.Show());
        Assert.DoesNotContain("Floating", play.Show());
    }

    [Fact]
    public void EscapeSavesAndLeavesForTheCrossPromotionScene()
    {
        // Escape after buying a field leads to MoreGameScene, and the gold of 2950 after a restart
        // shows that the purchase was saved.
        var play = Play.Started().Run("click ButtonShop", "click BuySoild", "wait 0.1", "drag Soild 16 -12", "wait 0.5", "key Escape");
        Assert.Contains("scene: MoreGameScene", play.Show());
        Assert.Contains("gold 2950", play.Restart().Show());
    }

    [Fact]
    public void ShopOpensSwitchesTabsAndHidesWhenTheMapIsTapped()
    {
        var play = Play.Started().Run("click ButtonShop");
        var screen = play.Show();
        Assert.Contains("Shop", screen);
        Assert.Null(FarmHost.Find("ButtonShop"));
        Assert.Contains("BuyChuongGaName: Chicken coop", screen);
        Assert.Contains("BuyChuongGaPrice: 200", screen);
        play.Run("click TabVatNuoi");
        Assert.Contains("BuyBoPrice: 100", play.Show());
        Assert.DoesNotContain("BuySoildName", play.Show());
        // Switching tabs points the ScrollRect's content at that tab's list.
        Assert.Equal(FarmHost.Find("ShopVatNuoi").transform, ManagerController.Ins.ShopScrollRec.content);
        play.Run("tap 20 -8", "wait 0.5");
        Assert.DoesNotContain("Shop", play.Show().Split('\n')[3]);
        Assert.NotNull(FarmHost.Find("ButtonShop"));
    }

    [Fact]
    public void BuyingPlacesOnFreeTilesOnlyAndChargesOnlyThen()
    {
        var play = Play.Started().Run("click ButtonShop", "click BuySoild", "wait 0.1", "click BuyChuongGa", "wait 0.05");
        Assert.Equal(1.2f, ManagerController.Ins.ShopBuy.transform.localScale.x, 2);
        play.Run("wait 0.3", "press Soild", "move Soild1");
        var sprite = FarmHost.Find("Soild").GetComponentInChildren<SpriteRenderer>();
        // The held field turns ConflicColor over a taken tile and NormalColor over a free one.
        Assert.Equal(ManagerController.Ins.ConflicColor, sprite.color);
        play.Run("move 17 -12");
        Assert.Equal(ManagerController.Ins.NormalColor, sprite.color);
        play.Run("release", "click BuyChuongGa", "wait 0.1", "drag ChuongGa 18 -10", "wait 0.5");
        // 3000, less 50 for the field and 200 for the coop; Chuong now holds the two starting
        // fields, the new field and the coop.
        Assert.Contains("gold 2750", play.Show());
        Assert.Equal(4, ManagerController.Ins.Chuong.childCount);
        // In these tests Empty reads true for a taken tile.
        Assert.True(ManagerController.Ins.Tiles[48, 17].Empty, "the field's tile is taken");
        play.Run("click BuyChuongBo", "wait 0.1", "drag ChuongBo Soild1", "wait 0.5");
        Assert.Contains("gold 2750", play.Show());
        Assert.Null(FarmHost.Find("ChuongBo"));
        // With 100 gold the barn can't be bought: a message shows and no shop item is made.
        ManagerController.Ins.DiemVang = 100;
        play.Run("click ButtonShop", "click BuyChuongBo", "wait 0.1");
        Assert.Contains("message: You are not enough coin!", play.Show());
        Assert.Null(ManagerController.Ins.ShopBuy);
    }

    [Fact]
    public void HoldingABuildingMovesItToFreeTilesButATapDoesNot()
    {
        var play = Play.Started().Run("press Soild1", "hold 0.4");
        // After a 0.4 s hold only the first markers show; after 1 s in all the field can be moved
        // to the free tile in column 17.
        Assert.True(FarmHost.Find("Marker2") != null && FarmHost.Find("Marker4") == null, "markers show one by one");
        play.Run("hold 0.6", "move 17 -12", "release", "wait 0.5");
        var field = FarmHost.Find("Soild1").GetComponent<SoildScript>();
        Assert.Equal(17, field.MoveInf.Cell.Coll);
        // Dropping on Soild2's taken tile, or moving after only a 0.2 s hold, leaves the field in
        // column 17.
        play.Run("press Soild1", "hold 1", "move Soild2", "release", "wait 0.5");
        Assert.Equal(17, field.MoveInf.Cell.Coll);
        play.Run("press Soild1", "hold 0.2", "move 20 -12", "release", "wait 0.5");
        Assert.Equal(17, field.MoveInf.Cell.Coll);
    }

    [Fact]
    public void SellingPaysHalfThePrice()
    {
        var play = Play.Started().Run("click ButtonShop", "click BuyChuongBo", "wait 0.1", "drag ChuongBo 18 -10", "wait 0.5",
            "click TabTrangTri", "click BuyHangRao", "wait 0.1", "drag HangRao 17 -13", "wait 0.5");
        Assert.Contains("gold 2580", play.Show());
        play.Run("tap ChuongBo", "wait 0.3", "tap ButtonSellBoard");
        // Each sale pays half the price: 200 for the 400 barn, then 10 for the 20 HangRao and 25
        // for a 50 field.
        Assert.Contains("SellPrice: = 200", play.Show());
        play.Run("click ButtonSell", "wait 0.1");
        Assert.Contains("gold 2780", play.Show());
        Assert.Null(FarmHost.Find("ChuongBo"));
        play.Run("tap HangRao", "tap ButtonSellTrangTri", "click ButtonSell", "wait 0.1");
        Assert.Contains("gold 2790", play.Show());
        Assert.Null(FarmHost.Find("HangRao"));
        play.Run("tap Soild1", "wait 0.3", "tap ButtonSellBoard", "click ButtonSell", "wait 0.1");
        Assert.Contains("gold 2815", play.Show());
        Assert.Null(FarmHost.Find("Soild1"));
    }
}
