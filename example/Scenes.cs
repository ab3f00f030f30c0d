// The game's scenes, built in code the way the Unity scenes would hold them: the logo scene, GameScene, and the
// cross-promotion scene that the game leaves for (not part of this code: an empty scene).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// Builds a scene on the engine's request: Logo gets a camera plus the logo and plugin objects,
/// GameScene gets the whole game, and any other name gets only a camera. Game creates
/// ManagerController first and fills its fields with the prefabs from Prefabs.Get, then builds the
/// map, the starting fields, obstacles, buildings, world-space boards and a UI canvas through
/// BuildKho, BuildShop and BuildBoards. Objects are linked by field assignments and button
/// listeners, so each object is created before any field or listener that refers to it.
/// </summary>
static class Scenes
{
    public static void Build(string name)
    {
        if (name == "Logo") Logo();
        else if (name == "GameScene") Game();
        else Camera0(0, 0);
    }

    /// <summary>
    /// Tagged MainCamera, so Camera.main finds it; it sits at z -10 with orthographic size 5, and
    /// GameScene places it at (16, -12).
    /// </summary>
    static Camera Camera0(float x, float y)
    {
        var cam = Go("Main Camera", null, x, y, -10, tag: "MainCamera").AddComponent<Camera>();
        cam.orthographicSize = 5;
        return cam;
    }

    static void Logo()
    {
        Camera0(0, 0);
        Go("Logo").AddComponent<LogoScript>();
        Go("UnityAndroidPlugin").AddComponent<UnityAndroidPlugin>();
    }

    /// <summary>
    /// All VatDungs and LuongThucs values in declaration order; the tool boards, the tool shop and
    /// the storage lists follow this order.
    /// </summary>
    static readonly VatDungs[] Tools = (VatDungs[])System.Enum.GetValues(typeof(VatDungs));
    static readonly LuongThucs[] Products = (LuongThucs[])System.Enum.GetValues(typeof(LuongThucs));

    static void Game()
    {
        var P = Prefabs.Get();
        // ManagerController comes first: its Awake and Start run before every other script's.
        var m = Go("ManagerController").AddComponent<ManagerController>();
        // EffectRigion, Pos1 and Pos2 are children of the camera, so they move with the view; Pos1
        // and Pos2 sit 7 units left and right of its centre and 4 units up.
        var cam = Camera0(16, -12);
        var effect = Go("EffectRigion", cam.transform, 0, 0, 5).transform;
        m.EffectRigion = effect;
        m.Pos1 = Go("Pos1", cam.transform, -7, 4).transform;
        m.Pos2 = Go("Pos2", cam.transform, 7, 4).transform;
        m.NormalColor = Color.white;
        m.ConflicColor = new Color(1, 0.3f, 0.3f);
        m.ConflicColor2 = new Color(1, 0.6f, 0.6f);
        m.ActiveColor = Color.white;
        m.UnactiveColor = new Color(0.5f, 0.5f, 0.5f);
        m.TilePrefabs = P.Tile;
        m.TileContain = Go("TileContain").transform;
        m.ThongBao = P.ThongBao;
        m.SanPhamHoanThanh = P.SanPhamHoanThanh;
        m.ItemSanPhamPrefab = P.ItemSanPham;
        m.ThuHoachUp1 = P.ThuHoachUp1;
        m.ThuHoachUp2 = P.ThuHoachUp2;
        m.ItemDown = P.ItemDown;
        // Index 0 holds the Ga-side sprite and index 1 the Bo-side one, matching the animal Id and
        // pen IndexThucAn values set in Prefabs.
        m.ItemSanPhamSprite = new List<Sprite> { Spr("TrungGa"), Spr("SuaBo") };
        m.ThucAnSprites = new List<Sprite> { Spr("ThucAnGa"), Spr("ThucAnBo") };

        // The map's 200 x 150 collider is centred at (40, -18.75) and placed at z 100, farther
        // from the camera than the objects at z 0.
        var map = Go("Map", null, 40, -18.75f, 100, tag: "Map");
        Box(map, 200, 150);
        m.Map = map.AddComponent<MouseScript>();
        m.Render = Go("Render").transform;
        m.MayMoc = Go("MayMoc").transform;
        m.Chuong = Go("Chuong").transform;
        for (int i = 0; i < 2; i++)
        {
            // The two fields the game starts with: not bought, and saved under no name (see ManagerController.Start).
            var soil = Object.Instantiate(P.Soil);
            // Names Soild1 and Soild2 keep the two copies apart for Find, and the new MoveInf puts
            // them on row 48 at columns 14 and 15.
            soil.name = "Soild" + (i + 1);
            soil.transform.SetParent(m.Chuong);
            var s = soil.GetComponent<SoildScript>();
            s.MoveInf = Info("", "Chuong", 48, 14 + i);
            s.IsNew = false;
        }
        m.Obstacle = new List<Transform>();
        // Each group lists (prefab name, row, column), and Cell turns the pair into a local
        // position: CayTo at row 44, column 19 lands at (19, -11), and an odd row shifts half a
        // tile right.
        var groups = new[]
        {
            ("Trees", new[] { ("CayTo", 44, 19), ("CayNho", 40, 9), ("GoMuc", 60, 22) }),
            ("Rocks", new[] { ("DaTo", 46, 22), ("DaNho", 52, 8) }),
            ("Others", new[] { ("HoNuoc", 66, 9), ("HomThu", 36, 12) }),
        };
        foreach (var (groupName, items) in groups)
        {
            var group = Go(groupName).transform;
            m.Obstacle.Add(group);
            foreach (var (kind, row, col) in items)
            {
                var o = Object.Instantiate(P.ByName[kind]);
                // The clone is renamed to its prefab name without the "(Clone)" suffix.
                o.name = kind;
                o.transform.SetParent(group);
                o.transform.localPosition = Cell(row, col);
            }
        }
        // The storage buildings use two different scripts and sit at cells (56, 10) and (56, 20).
        Building<KhoLuongThucScript>("KhoLuongThuc", 56, 10);
        Building<KhoThucPhamScript>("KhoVatDung", 56, 20);
        // The lucky-wheel stand is placed by world coordinates, not by a grid cell, with a 1 x 1
        // collider for OpenLoterry.
        var stand = Go("VongQuay", null, 23, -8);
        Render(stand, "wheel");
        Box(stand, 1, 1);
        stand.AddComponent<OpenLoterry>();
        var chest = Go("HomKhoBau");
        Render(chest, "chest");
        Box(chest, 0.6f, 0.6f);
        m.HomKhoBau = chest.AddComponent<HomKhoBau>();

        var markers = Go("MoveMarkers").AddComponent<BoardMoveScript>();
        // Makes four marker sprites 0.2 apart, from x -0.3 to 0.3, each 0.5 above the marker root.
        for (int i = 0; i < 4; i++) Render(Go("Marker" + (i + 1), markers.transform, -0.3f + 0.2f * i, 0.5f), "marker");
        var time = Go("ThoiGian").AddComponent<ThoiGianScript>();
        time.ThoiGian = Mesh("ThoiGianText", time.transform);
        // The decoration sell button sits at z -6, nearer the camera than the map objects at z 0.
        var sellDecoration = Go("ButtonSellTrangTri", null, 0, 0, -6);
        Render(sellDecoration, "sell");
        Box(sellDecoration, 0.5f, 0.5f);
        sellDecoration.AddComponent<SellButtonScript>();
        // Built inactive under EffectRigion, so it stays with the camera; its one particle system
        // is a child named Particles.
        var levelUp = Go("LevelUpEffect", effect, active: false).AddComponent<LevelUpEffect>();
        levelUp.Particles.Add(Go("Particles", levelUp.transform).AddComponent<ParticleSystem>());
        m.LevelUpEffect = levelUp.gameObject;
        Go("AdsController").AddComponent<AdsController>();
        BuildSound();
        BuildBoardControl(P);

        // The UI, far from the map so that its colliders (the lucky wheel) never meet the map's.
        var canvas = Ui("Canvas", null, -1000, 0).transform;
        // These four labels are what the host's Show reads for the top bar: level, XP, gold and
        // gems.
        m.DiemLevel = Label("DiemLevel", canvas);
        m.DiemKinhNghiemView = Label("DiemKinhNghiem", canvas);
        m.DiemVangView = Label("DiemVang", canvas);
        m.DiemKimCuongView = Label("DiemKimCuong", canvas);
        // The message panel starts inactive, with a 1.5 s default Show clip that ends with EndAni.
        var thongBao = Ui("UIThongBao", canvas, active: false);
        m.UIThongBao = thongBao.AddComponent<UIThongBao>();
        m.UIThongBao.Content = Label("ThongBaoContent", thongBao.transform);
        Anim(thongBao, Clip("Show", 1.5f, "EndAni", isDefault: true));
        BuildKho(m, canvas);
        BuildShop(m, canvas, P);
        BuildBoards(m, canvas);
    }

    /// <summary>
    /// Places the building at the world position of grid cell (row, col) and records the same cell
    /// in MoveInf with path Kho, so its position and saved cell agree; IsNew is false and MoveTag
    /// is None.
    /// </summary>
    static void Building<T>(string name, int row, int col) where T : MoveScript
    {
        var go = Go(name, null, Cell(row, col).x, Cell(row, col).y);
        Body(go, name, 2, 1);
        Footprint.Box(go, 2);
        var b = go.AddComponent<T>();
        b.Size = 2; b.MoveTag = MoveTags.None; b.IsNew = false;
        b.MoveInf = Info(name, "Kho", row, col);
    }

    static void BuildSound()
    {
        var go = Go("SoundController");
        // One AudioSource plays the background clip on awake. The effect source and a third source
        // are both added to ListAudioSource, and every Sounds value gets its own 0.5 s clip named
        // after it.
        var s = go.AddComponent<SoundController>();
        s.MusicOn = Spr("MusicOn"); s.MusicOff = Spr("MusicOff"); s.SoundOn = Spr("SoundOn"); s.SoundOff = Spr("SoundOff");
        s.BackgroundSource = go.AddComponent<AudioSource>();
        s.BackgroundSource.clip = new AudioClip("Music", 100000);
        s.BackgroundSource.playOnAwake = true;
        s.EffectSource = go.AddComponent<AudioSource>();
        s.ListAudioSource.Add(s.EffectSource);
        s.ListAudioSource.Add(go.AddComponent<AudioSource>());
        foreach (Sounds kind in System.Enum.GetValues(typeof(Sounds)))
            s.SoundEffects.Add(new SoundInfor { Type = kind, SoundClip = new AudioClip(kind.ToString(), 0.5f) });
    }

    /// <summary>The board that follows a tapped object: seeds, tool, sickle, feed and basket, machine products and queue.</summary>
    static void BuildBoardControl(Prefabs P)
    {
        // The board root and its Contain child stay active, while each sub-board below is built
        // inactive and tagged Board, so the host's board line lists only the sub-boards that are
        // shown.
        var go = Go("BoardControl");
        var b = go.AddComponent<BoardControl>();
        var contain = Go("Contain", go.transform);
        b.Contain = contain;
        // The sell button sits to the right of the boards, with a 0.4 x 0.4 collider for
        // SellButton.
        b.btnSell = Go("ButtonSellBoard", contain.transform, 1.5f, 0.2f);
        Render(b.btnSell, "sell");
        Box(b.btnSell, 0.4f, 0.4f);
        b.btnSell.AddComponent<SellButton>();
        b.PlusImg = Spr("plus");

        b.GieoGiong = Sub(b, contain, "GieoGiong");
        // Makes three seed slots at x -0.8, 0 and 0.8, each with an index and a count label. The
        // arrows at x -1.5 and 1.5 carry Type 0 for this board, while the machine board's arrows
        // carry Type 1.
        for (int i = 0; i < 3; i++)
        {
            var seed = Item<GiongCayScript>(b.GieoGiong, "Seed" + (i + 1), -0.8f + 0.8f * i);
            seed.Img = seed.GetComponent<SpriteRenderer>();
            seed.Index = i;
            seed.SLuong = Count(seed.gameObject);
            b.Items.Add(seed);
        }
        Arrow<ButtonLeftBoardCayTrong>(b.GieoGiong, "SeedLeft", -1.5f).Type = 0;
        Arrow<ButtonRightBoardCayTrong>(b.GieoGiong, "SeedRight", 1.5f).Type = 0;
        // Sprites follows CropData order, and CayTrongPrefabs is a new list holding the crops in
        // that same order.
        foreach (var c in Prefabs.CropData) b.Sprites.Add(new SpriteInfor { Img = Spr(c.loai.ToString()), Loai = c.loai });
        b.CayTrongPrefabs = P.Crops.ToList();

        b.ObstacleBoard = Sub(b, contain, "ObstacleBoard");
        var tool = Item<RemoveObstacleScript>(b.ObstacleBoard, "Tool", 0);
        b.RemoveObstacleRender = tool.GetComponent<SpriteRenderer>();
        // The obstacle board holds one tool item; its renderer is also kept on BoardControl, and
        // it has a count label.
        tool.SLuong = Count(tool.gameObject);

        b.BoardMove = Sub(b, contain, "BoardMove");
        Render(Go("MoveArrows", b.BoardMove.transform), "arrows");

        b.ThuHoach = Sub(b, contain, "ThuHoach");
        Item<ThuHoach1Script>(b.ThuHoach, "Sickle", 0);

        b.BoardChuong = Sub(b, contain, "BoardChuong");
        b.ThucAn = Item<ThucAnScript1>(b.BoardChuong, "Feed", -0.5f);
        b.ThucAn.Img = b.ThucAn.GetComponent<SpriteRenderer>();
        b.ThucAn.SLuong = Count(b.ThucAn.gameObject);
        Item<ThuHoach2Script>(b.BoardChuong, "Basket", 0.5f);
        b.ThucAnSprites = new List<Sprite> { Spr("ThucAnGa"), Spr("ThucAnBo") };
        // Makes one tool sprite for each VatDungs value, in enum order.
        b.VatDungSprites = Tools.Select(t => Spr(t.ToString())).ToList();

        b.BoardMayMoc = Sub(b, contain, "BoardMayMoc");
        // Makes three product slots at the same x positions as the seed slots.
        for (int i = 0; i < 3; i++)
        {
            var p = Item<ItemSanXuat>(b.BoardMayMoc, "Product" + (i + 1), -0.8f + 0.8f * i);
            p.Img = p.GetComponent<SpriteRenderer>();
            b.ItemsMayMoc.Add(p);
        }
        Arrow<ButtonLeftBoardCayTrong>(b.BoardMayMoc, "ProductLeft", -1.5f).Type = 1;
        Arrow<ButtonRightBoardCayTrong>(b.BoardMayMoc, "ProductRight", 1.5f).Type = 1;
        var queue = Go("Queue", b.BoardMayMoc.transform, 0, -0.6f);
        b.SanXuat = queue.AddComponent<SanXuatController>();
        // Makes four queue slots at x -1.2, -0.4, 0.4 and 1.2, 0.6 below the products, each with a
        // wait text and a gem count that starts at "1".
        for (int i = 0; i < 4; i++)
        {
            var slot = Go("Slot" + (i + 1), queue.transform, -1.2f + 0.8f * i, 0).AddComponent<ItemSanXuatController>();
            slot.Img = Render(slot.gameObject, "slot");
            slot.Wating = Mesh("SlotText" + (i + 1), slot.transform, 0, -0.3f);
            slot.KimCuong = Mesh("SlotGems" + (i + 1), slot.transform, 0.25f, 0.2f);
            slot.KimCuong.text = "1";
            // Slots 1 and 2 get ButtonFinishNow and ButtonFinish2 with ButtonKimCuong; slots 3 and
            // 4 get ButtonExtend3 and ButtonExtend4 with ButtonKimCuong1. All of them point
            // parentBoard at the BoardControl object.
            var button = Go((i == 0 ? "ButtonFinishNow" : i == 1 ? "ButtonFinish2" : "ButtonExtend") + (i > 1 ? (i + 1).ToString() : ""), slot.transform, 0.25f, 0.2f, -0.1f);
            Box(button, 0.25f, 0.25f);
            if (i < 2) button.AddComponent<ButtonKimCuong>().parentBoard = go;
            else button.AddComponent<ButtonKimCuong1>().parentBoard = go;
            slot.BtKimCuong = button;
            b.SanXuat.Items.Add(slot);
        }
        var follow = Go("Ingredients", b.BoardMayMoc.transform);
        b.BoardFollow = follow.AddComponent<InforSanXuatFollow>();
        b.BoardFollow.View = Mesh("IngredientsText", follow.transform);
        // Stacks three ingredient sprites at y 0.3, 0 and -0.3, next to the text mesh.
        for (int i = 0; i < 3; i++) b.BoardFollow.Items.Add(Render(Go("Ingredient" + (i + 1), follow.transform, -0.3f, 0.3f - 0.3f * i), "ingredient"));
    }

    /// <summary>
    /// Every sub-board starts inactive and tagged Board, under the Contain object.
    /// </summary>
    static GameObject Sub(BoardControl b, GameObject contain, string name) => Go(name, contain.transform, active: false, tag: "Board");

    /// <summary>
    /// Board items sit 0.8 above the board's origin, with a 0.5 x 0.5 trigger collider and a sprite
    /// named after the item.
    /// </summary>
    static T Item<T>(GameObject board, string name, float x) where T : ItemBoard
    {
        var go = Go(name, board.transform, x, 0.8f);
        Render(go, name, 0.5f, 0.5f);
        Box(go, 0.5f, 0.5f, trigger: true);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The count is a TextMesh child 0.3 to the right of the item and 0.4 below it, named after the
    /// item plus "Count".
    /// </summary>
    static SoLuong Count(GameObject item)
    {
        var s = Go(item.name + "Count", item.transform, 0.3f, -0.4f).AddComponent<SoLuong>();
        s.Text = s.gameObject.AddComponent<TextMesh>();
        return s;
    }

    /// <summary>
    /// Arrows have a 0.3 x 0.3 collider that is not a trigger, unlike the board items.
    /// </summary>
    static T Arrow<T>(GameObject board, string name, float x) where T : BaseMouse
    {
        var go = Go(name, board.transform, x, 0.8f);
        Render(go, name, 0.3f, 0.3f);
        Box(go, 0.3f, 0.3f);
        return go.AddComponent<T>();
    }

    /// <summary>The storage panel (Kho) with the food and tool boards and the order board, and their buttons.</summary>
    static void BuildKho(ManagerController m, Transform canvas)
    {
        var menu = Ui("Menu", canvas).AddComponent<MenuScript>();
        var kho = Ui("Kho", canvas);
        // At scale zero, Kho and everything under it fail the host's Visible check for as long as
        // the scale stays zero.
        kho.transform.localScale = Vector3.zero;
        Anim(kho, Clip("KhoShow", 0.3f), Clip("KhoHide", 0.3f));
        menu.Kho = kho;
        menu.KhoItem = Prefabs.Get().KhoItem;
        Btn("ButtonCloseKho", kho.transform, menu.ButtonCloseBoardKhoClick);

        var food = Ui("BoardKhoLuongThuc", kho.transform, tag: "Board").AddComponent<BoardKhoLuongThuc>();
        food.PannelContain = Ui("LuongThucRows", food.transform).transform;
        food.TextKho = Label("TextKhoLuongThuc", food.transform);
        foreach (var p in Products)
        {
            int i = (int)p;
            // Only LuaMi starts with stock, 5 of it. With i as the enum value, the gem price is 1
            // + i/5, the level 1 + i/3 and the sale price 5 + 2i in integer arithmetic, e.g. i = 7
            // gives 2 gems, level 3 and price 19.
            int stock = p == LuongThucs.LuaMi ? 5 : 0;
            food.Sprites.Add(new SanPhamKhoInfor { Img = Spr(p.ToString()), Loai = p, SoLuong = stock, KimCuongGia = 1 + i / 5, Level = 1 + i / 3, GiaBan = 5 + 2 * i });
        }
        m.BoardKhoLuongThuc = food;
        var tools = Ui("BoardKhoVatDung", kho.transform, tag: "Board").AddComponent<BoardKhoThucPham>();
        tools.PannelContain = Ui("VatDungRows", tools.transform).transform;
        tools.TextKho = Label("TextKhoVatDung", tools.transform);
        // Every tool starts at 0 in storage and costs 2 gems.
        foreach (var t in Tools) tools.Sprites.Add(new VatPhamKhoInfor { Img = Spr(t.ToString()), Loai = t, SoLuong = 0, KimCuongGia = 2 });
        m.BoardKhoThuPham = tools;
        Btn("ButtonKhoLuongThuc", canvas, food.Show);
        Btn("ButtonKhoVatDung", canvas, tools.Show);

        // The order building is a size-3 world object at cell (64, 15), i.e. (15, -16), while its
        // OrderBoard panel is a UI child of Kho.
        var building = Go("BangDonHang", null, Cell(64, 15).x, Cell(64, 15).y);
        Body(building, "BangDonHang", 3, 1.5f);
        Footprint.Box(building, 3);
        var orders = building.AddComponent<BoardOrderScript>();
        orders.Size = 3;
        orders.OrderOn = Spr("OrderOn");
        orders.OrderOf = Spr("OrderOff");
        orders.OrderBoard = Ui("OrderBoard", kho.transform, active: false, tag: "Board");
        orders.ListOrderContaint = Ui("Orders", orders.OrderBoard.transform).transform;
        // Ten order slots are made; each slot's listener captures its own OrderItem o, because o
        // is declared inside the loop, and passes it to BoardOrderScript.Ins when clicked.
        for (int i = 0; i < 10; i++)
        {
            var slot = Ui("Order" + (i + 1), orders.ListOrderContaint);
            var o = slot.AddComponent<OrderItem>();
            o.Img = slot.AddComponent<Image>();
            o.NumStarView = Label("Order" + (i + 1) + "Stars", slot.transform);
            o.NumCoinView = Label("Order" + (i + 1) + "Coins", slot.transform);
            o.TrueObject = Ui("Order" + (i + 1) + "Ready", slot.transform, active: false);
            slot.AddComponent<Button>().onClick.AddListener(() => BoardOrderScript.Ins.SetDonHang(o));
        }
        orders.ListChiTietContaint = Ui("OrderDetails", orders.OrderBoard.transform).transform;
        for (int i = 0; i < 3; i++) Row("Detail" + (i + 1), orders.ListChiTietContaint);
        orders.ButtonBan = Btn("ButtonBan", orders.OrderBoard.transform, orders.ButtonBanClicked).gameObject;

        var upgrade = Ui("UpgradeBoard", kho.transform, active: false, tag: "Board").AddComponent<UpgradeBoard>();
        // The upgrade needs one each of three tools, and one row is made for each.
        foreach (var t in new[] { VatDungs.BangDinh, VatDungs.Dinh, VatDungs.OcVan })
            upgrade.VatDungUpgrade.Add(new UpgradeInfor { VatDung = t, SoLuong = 1 });
        for (int i = 0; i < 3; i++) upgrade.Items.Add(Row("Upgrade" + (i + 1), upgrade.transform));
        m.UpgradeBoard = upgrade;
    }

    /// <summary>The shop: one tab a table under src/Resources/Shop/, and the tool shop.</summary>
    static void BuildShop(ManagerController m, Transform canvas, Prefabs P)
    {
        var shopGo = Ui("Shop", canvas, tag: "Board");
        var shop = shopGo.AddComponent<ShopController>();
        // Both clips last 0.3 s and name the IsShow parameter; only the hide clip ends with an
        // event, EndHideAni.
        shop.Ani = Anim(shopGo, Clip("ShopShow", 0.3f, "", "IsShow", false), Clip("ShopHide", 0.3f, "EndHideAni", "IsShow", true));
        shop.ButtonShop = Btn("ButtonShop", canvas).gameObject;
        m.ShopObject = shopGo;
        var scroll = Ui("ShopScroll", shopGo.transform).AddComponent<ScrollRect>();
        m.ShopScrollRec = scroll;
        // Each tab pairs a path with prefab names, and every name must be a key in Prefabs.ByName
        // or the lookup below throws.
        var tabs = new[]
        {
            ("Dat", new[] { "Soild", "ChuongGa", "ChuongBo" }),
            ("VatNuoi", new[] { "Ga", "Bo" }),
            ("May", new[] { "MayTronThucAn", "LoBanhMi" }),
            ("TrangTri", new[] { "HangRao", "Hoa", "CayTao" }),
        };
        // Only the first tab's panel starts active and becomes the ScrollRect content, and only
        // its tab shows the on sprite and becomes FirstShop.
        bool first = true;
        foreach (var (path, items) in tabs)
        {
            var panel = Ui("Shop" + path, scroll.transform, active: first);
            var prefabs = items.Select(n => P.ByName[n]).ToList();
            var sprites = items.Select(n => Spr(n)).ToList();
            // TrangTri gets TrangTriShopScript1; the other tabs get TrangTriShopScript with the
            // same three fields.
            if (path == "TrangTri")
            {
                var table = panel.AddComponent<TrangTriShopScript1>();
                table.Path = path; table.ItemsPrefab = prefabs; table.Sprites = sprites;
            }
            else
            {
                var table = panel.AddComponent<TrangTriShopScript>();
                table.Path = path; table.ItemsPrefab = prefabs; table.Sprites = sprites;
            }
            // Each buy row has an image, a name label and a price label, and its button calls the
            // row script's OnClick.
            foreach (var name in items)
            {
                var go = Ui("Buy" + name, panel.transform);
                var item = go.AddComponent<ShopItemScript>();
                item.ItemImg = go.AddComponent<Image>();
                item.ItemName = Label("Buy" + name + "Name", go.transform);
                item.ItemPrice = Label("Buy" + name + "Price", go.transform);
                go.AddComponent<Button>().onClick.AddListener(item.OnClick);
            }
            Tab(shopGo.transform, path, panel, first ? shop : null);
            if (first) scroll.content = (RectTransform)panel.transform;
            first = false;
        }
        // The tool shop is one more panel, built inactive, whose tab is added last and is never
        // the first one.
        var toolPanel = Ui("ShopVatDung", scroll.transform, active: false);
        foreach (var t in Tools)
        {
            var go = Ui("Buy" + t, toolPanel.transform);
            var item = go.AddComponent<ShopVatPhamScript>();
            item.Loai = t;
            // Cua and Bua cost 150 and every other tool costs 3; the label shows the same price.
            item.Price = t == VatDungs.Cua || t == VatDungs.Bua ? 150 : 3;
            item.ItemImg = go.AddComponent<Image>();
            item.ItemImg.sprite = Spr(t.ToString());
            item.ItemName = Label("Buy" + t + "Name", go.transform, t.ToString());
            item.ItemPrice = Label("Buy" + t + "Price", go.transform, item.Price.ToString());
            go.AddComponent<Button>().onClick.AddListener(item.OnClick);
        }
        Tab(shopGo.transform, "VatDung", toolPanel, null);
    }

    /// <summary>
    /// A non-null first is passed only for the first tab: it selects the on sprite and makes this
    /// tab the shop's FirstShop.
    /// </summary>
    static void Tab(Transform shop, string path, GameObject panel, ShopController first)
    {
        var go = Ui("Tab" + path, shop);
        var tab = go.AddComponent<ShopTypeScript>();
        tab.Img = go.AddComponent<Image>();
        tab.ImgOn = Spr("TabOn"); tab.ImgOff = Spr("TabOff");
        tab.Img.sprite = first != null ? tab.ImgOn : tab.ImgOff;
        tab.Shop = panel;
        go.AddComponent<Button>().onClick.AddListener(tab.ShopTypeClick);
        if (first != null) first.FirstShop = tab;
    }

    /// <summary>Settings, warning, policy, sell, lucky wheel, tutorial, daily gift and chest reward boards.</summary>
    static void BuildBoards(ManagerController m, Transform canvas)
    {
        var settingGo = Ui("Setting", canvas);
        Anim(settingGo, Clip("SettingShow", 0.3f, "", "IsShow", true), Clip("SettingHide", 0.3f, "EndHideSetting", "IsShow", false));
        var setting = settingGo.AddComponent<SettingController>();
        setting.SettingGroup = Ui("SettingGroup", settingGo.transform, tag: "Board");
        Btn("ButtonSetting", canvas, setting.ButtonSettingClick);
        var music = Btn("ButtonMusic", setting.SettingGroup.transform);
        // Each listener captures its own button and passes that button's Image to the handler when
        // clicked.
        music.onClick.AddListener(() => setting.ButtonMusicClick(music.GetComponent<Image>()));
        var sound = Btn("ButtonSound", setting.SettingGroup.transform);
        sound.onClick.AddListener(() => setting.ButtonSoundClick(sound.GetComponent<Image>()));
        Btn("ButtonRateApp", setting.SettingGroup.transform, setting.ButtonRatClick);
        Btn("ButtonShareApp", setting.SettingGroup.transform, setting.ButtonShareClick);
        Btn("ButtonQuit", setting.SettingGroup.transform, setting.ButtonQuitClick);
        Btn("ButtonRate", canvas).gameObject.AddComponent<ButtonRate>();
        Btn("ButtonShare", canvas).gameObject.AddComponent<ButtonShare>();

        var warning = Ui("WarningBoard", canvas, active: false, tag: "Board");
        var w = warning.AddComponent<WarningBoard>();
        w.ButtonKimCuong = Btn("ButtonWarningKimCuong", warning.transform);
        Label("WarningPrice", w.ButtonKimCuong.transform);
        w.Image = Picture("WarningImage", warning.transform);
        w.Content = Label("WarningContent", warning.transform);
        w.Number = Label("WarningNumber", warning.transform);
        // The close listener hands the warning object to BoardControl.Ins.
        Btn("ButtonWarningClose", warning.transform, () => BoardControl.Ins.WarningButtonClose(warning));
        m.WarningBoard = w;

        var policy = Ui("PolicyBoard", canvas, active: false, tag: "Board");
        var pb = policy.AddComponent<PolicyBoard>();
        pb.ButtonKimCuong = Btn("ButtonPolicy", policy.transform);
        // The policy board reuses the warning board's layout: a button with a text, an image, a
        // content label and a number label.
        Label("PolicyText", pb.ButtonKimCuong.transform, "Policy");
        pb.Image = Picture("PolicyImage", policy.transform);
        pb.Content = Label("PolicyContent", policy.transform);
        pb.Number = Label("PolicyNumber", policy.transform);
        m.PolicyBoard = pb;

        var sellGo = Ui("SellBoard", canvas, tag: "Board");
        var sell = sellGo.AddComponent<SellBoard>();
        sell.SellItem = Picture("SellItem", sellGo.transform);
        sell.txtPrice = Label("SellPrice", sellGo.transform);
        Btn("ButtonSell", sellGo.transform, sell.SellClick);
        Btn("ButtonSellClose", sellGo.transform, sell.CloseClick);

        BuildSpin(m, canvas);

        // All three tutorial pages start inactive; Next starts visible, while Previous and Done
        // start hidden.
        var guide = Ui("HuongDan", canvas, tag: "Board");
        var h = guide.AddComponent<HuongDan2>();
        for (int i = 0; i < 3; i++)
        {
            var page = Ui("HuongDanPage" + (i + 1), guide.transform, active: false);
            page.AddComponent<HuongDanItem>();
            Label("HuongDanText" + (i + 1), page.transform, "Tutorial " + (i + 1) + "/3");
            h.HuongDans.Add(page);
        }
        h.ButtonNext = Btn("ButtonNext", guide.transform).gameObject;
        h.ButtonPrivious = Btn("ButtonPrevious", guide.transform, active: false).gameObject;
        h.ButtonDone = Btn("ButtonDone", guide.transform, active: false).gameObject;

        var giftGo = Ui("DailyGift", canvas, tag: "Board");
        var gift = giftGo.AddComponent<DailyGiftBoard>();
        // Seven days, with the tool list at index i given to day i + 1; each day's check image
        // starts hidden.
        var gifts = new[]
        {
            new[] { VatDungs.Xeng }, new[] { VatDungs.Min }, new[] { VatDungs.Ruu, VatDungs.Xeng }, new[] { VatDungs.BangDinh },
            new[] { VatDungs.Bua, VatDungs.Dinh }, new[] { VatDungs.Cua }, new[] { VatDungs.GoNho, VatDungs.GoTo, VatDungs.OcVan },
        };
        for (int i = 0; i < 7; i++)
        {
            var day = Ui("Day" + (i + 1), giftGo.transform);
            day.AddComponent<Image>().sprite = Spr("gift/gift0");
            var item = day.AddComponent<DailyGiftItem>();
            item.Id = i + 1;
            item.Img = Picture("Day" + (i + 1) + "Check", day.transform, "gift/day" + (i + 1));
            item.Img.gameObject.SetActive(false);
            item.Gifts = gifts[i].ToList();
            gift.items.Add(item);
        }
        Btn("ButtonCloseGift", giftGo.transform, gift.ButtonCloseClick);
        var claim = Ui("ClaimGift", canvas, active: false, tag: "Board");
        var claimBoard = claim.AddComponent<ClaimGiftBoard>();
        claimBoard.Img = Picture("ClaimImage", claim.transform);
        Label("ClaimText", claim.transform, "Daily gift!");
        Btn("ButtonClaim", claim.transform, gift.ButtonCloseClaimClick);
        gift.ClaimBoard = claim.transform;
        // gift.Img and claimBoard.Img are the same Image object, the ClaimImage picture.
        gift.Img = claimBoard.Img;

        var reward = Ui("PhanThuongMoHom", canvas, active: false, tag: "Board");
        m.PhanThuongMoHom = reward.AddComponent<PhanThuongMoHomScript>();
        m.PhanThuongMoHom.Img = Picture("PhanThuongImage", reward.transform);
    }

    /// <summary>The lucky wheel: prizes around the wheel, the arrow at its top.</summary>
    static void BuildSpin(ManagerController m, Transform canvas)
    {
        var panel = Ui("SpinBoard", canvas, active: false, tag: "Board");
        m.SpinBoard = panel;
        var wheelGo = Ui("Wheel", panel.transform);
        var wheel = wheelGo.AddComponent<SpinBoard>();
        wheel.Khung = Picture("Khung", panel.transform, "khung1");
        wheel.sp1 = Spr("khung1"); wheel.sp2 = Spr("khung2"); wheel.sp3 = Spr("khung3");
        wheel.FreeSpin = Btn("ButtonFreeSpin", panel.transform, wheel.SpinClick);
        wheel.GemSpin = Btn("ButtonGemSpin", panel.transform, wheel.GemsSpinClick);
        wheel.Gems = Label("SpinGems", wheel.GemSpin.transform);
        var result = Ui("SpinResult", panel.transform);
        wheel.SpinResult = result.transform;
        var resultImage = Picture("SpinResultImage", result.transform);
        var resultText = Label("SpinResultText", result.transform);
        Btn("ButtonCloseSpin", panel.transform, wheel.CloseClick);
        // Each prize is (type, amount, tool, product). A literal 0 converts to either enum and
        // fills the fields that a prize's type does not use.
        var prizes = new (int type, int sl, VatDungs vd, LuongThucs lt)[]
        {
            (0, 100, 0, 0), (1, 2, 0, 0), (2, 5, 0, 0), (3, 1, VatDungs.Cua, 0),
            (4, 3, 0, LuongThucs.Ngo), (0, 300, 0, 0), (1, 5, 0, 0), (3, 2, VatDungs.Min, 0),
        };
        for (int i = 0; i < prizes.Length; i++)
        {
            // Prizes are 45 degrees apart on a circle of radius 2, starting at the top: prize 1 is
            // at (0, 2) and prize 3 at (2, 0).
            double a = i * System.Math.PI / 4;
            var go = Ui("Prize" + (i + 1), wheelGo.transform, (float)(2 * System.Math.Sin(a)), (float)(2 * System.Math.Cos(a)), tag: "ItemSpin");
            go.AddComponent<Image>().sprite = Spr("prize" + (i + 1));
            // Each prize has a 1.6 x 1.6 trigger box, so the arrow's small trigger at (0, 2.1)
            // lies inside the box of the prize at the top.
            Box(go, 1.6f, 1.6f, trigger: true);
            var item = go.AddComponent<SpinItem>();
            (item.Type, item.SL, item.LoaiVD, item.LoaiLT) = prizes[i];
            item.SpinResult = result.transform; item.Result = resultImage; item.text = resultText;
        }
        var arrow = Ui("Arrow", panel.transform, 0, 2.1f);
        Box(arrow, 0.3f, 0.3f, trigger: true);
        arrow.AddComponent<ArrowScript>();
    }
}
