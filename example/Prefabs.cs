// The game's prefabs, built once in code and registered under the Resources paths that the game loads them by.
// The data (prices, times, levels, XP, recipes) is the scene's: plain, small and consistent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static SceneKit;

/// <summary>
/// Builds every prefab that the scenes instantiate, on the first call to Get, and keeps the result
/// in a static for later calls. The constructor makes each object with the SceneKit helpers, fills
/// in the fields of its game script and passes it to Asset, which marks it as an asset and
/// registers it under a Resources path. Placeable prefabs also go into ByName under their name, and
/// the crops go into Crops in CropData order. Pen, Animal, Machine, Decoration and Obstacle each
/// build one family of prefabs from a few parameters.
/// </summary>
class Prefabs
{
    static Prefabs _built;
    /// <summary>
    /// The first call runs the constructor, which registers every Resources path; later calls
    /// return the same instance without building again.
    /// </summary>
    public static Prefabs Get() => _built ?? (_built = new Prefabs());

    public GameObject Tile, Soil, ThongBao, SanPhamHoanThanh, ItemSanPham, ThuHoachUp1, ThuHoachUp2, ItemDown, KhoItem;
    /// <summary>
    /// Maps a prefab name to its prefab. Scenes and the shop tabs look prefabs up here by name, and
    /// a name with no entry throws KeyNotFoundException in those lookups.
    /// </summary>
    public readonly Dictionary<string, GameObject> ByName = new Dictionary<string, GameObject>();
    /// <summary>
    /// Crop prefabs in CropData order; BoardControl later receives a copy of this list.
    /// </summary>
    public readonly List<GameObject> Crops = new List<GameObject>();

    /// <summary>Crops in the seed board's order: product, level, growing seconds, XP.</summary>
    public static readonly (LuongThucs loai, int level, int time, int xp)[] CropData =
    {
        (LuongThucs.LuaMi, 1, 30, 1), (LuongThucs.Ngo, 2, 60, 2), (LuongThucs.LuaGao, 3, 90, 3),
        (LuongThucs.Mia, 5, 120, 4), (LuongThucs.DauTuong, 6, 150, 5), (LuongThucs.CaRot, 8, 180, 6),
        (LuongThucs.KhoaiTay, 9, 200, 7), (LuongThucs.Bi, 10, 240, 8), (LuongThucs.OaiHuong, 11, 300, 9),
    };
    /// <summary>
    /// Matched to CropData by index: the constructor reads both arrays with the same i, so they
    /// must keep the same length and order.
    /// </summary>
    static readonly System.Type[] CropScripts =
    {
        typeof(LuaMiScript), typeof(NgoScript), typeof(LuaGaoScript), typeof(MiaScript), typeof(DauTuongScript),
        typeof(CarotScript), typeof(KhoaiTayScript), typeof(BiNgoScript), typeof(OaiHuongScript),
    };

    /// <summary>
    /// Returns the object it was given, so a call can feed straight into ByName or Crops.
    /// </summary>
    static GameObject Asset(string path, GameObject go)
    {
        Engine.MakeAsset(go);
        Resources.Register(path, go);
        return go;
    }

    Prefabs()
    {
        Tile = Go("Tile");
        Render(Tile, "tile", 1, 0.5f);
        Tile.AddComponent<TileScript>().Trans = Tile.transform;
        Asset("Map/Tile", Tile);

        // Uses a 1 x 0.5 sprite and a size-1 footprint collider; its MoveInf path is Chuong, the
        // same as the pens'.
        Soil = Go("Soild", tag: "Soild");
        Body(Soil, "soild", 1, 0.5f);
        Footprint.Box(Soil, 1);
        var soil = Soil.AddComponent<SoildScript>();
        soil.Price = 50; soil.MoveTag = MoveTags.Chuong; soil.Size = 1; soil.iconSprite = Spr("soild");
        soil.MoveInf = Info("Soild", "Chuong");
        ByName["Soild"] = Asset("Chuong/Soild", Soil);

        for (int i = 0; i < CropData.Length; i++)
        {
            var d = CropData[i];
            // Each crop is named after its product, and its sprites are that name plus growth
            // stage 0, 1 or 2. Its one TimeInfor holds the growing seconds as both Time and
            // MaxTime, e.g. Ngo has 60 s and gives 2 XP.
            var go = Go(d.loai.ToString());
            Body(go, d.loai + "0");
            // AddComponent with a Type returns a plain Component, which is cast here; each type in
            // CropScripts must derive from CayTrongScript or the cast throws.
            var crop = (CayTrongScript)go.AddComponent(CropScripts[i]);
            crop.Loai = d.loai; crop.Level = d.level; crop.KinhNghiem = d.xp; crop.SanPhamTH = d.loai;
            crop.PrefabName = d.loai.ToString(); crop.IconSprite = Spr(d.loai.ToString());
            crop.Sprites = new List<Sprite> { Spr(d.loai + "0"), Spr(d.loai + "1"), Spr(d.loai + "2") };
            crop.MoveInf = Info(d.loai.ToString(), "CayTrong");
            crop.MoveInf.TimeInf.Add(new TimeInfor { Time = d.time, MaxTime = d.time, Id = d.loai });
            Crops.Add(Asset("CayTrong/" + d.loai, go));
        }

        // A pen takes a feed product, that feed's index and the Resources path of its animal
        // prefab. Ga uses index 0 and Bo uses index 1, the order of the feed sprite lists that
        // Scenes sets.
        Pen<ChuongGaScript>("ChuongGa", 200, LuongThucs.ThucAnGa, 0, "VatNuoi/Ga");
        Pen<ChuongBoScript>("ChuongBo", 400, LuongThucs.ThucAnBo, 1, "VatNuoi/Bo");
        // An animal names its pen by the pen prefab's name; its timer is 20 s for Ga and 40 s for
        // Bo, and it yields TrungGa and SuaBo.
        Animal<GaScript>("Ga", 0, 50, "ChuongGa", 20, LuongThucs.TrungGa, 2);
        Animal<BoScript>("Bo", 1, 100, "ChuongBo", 40, LuongThucs.SuaBo, 3);

        // Each product tuple is (product, seconds, XP, ingredients as product and amount pairs);
        // ThucAnBo, for instance, takes 30 s, gives 1 XP and needs one LuaMi and one Ngo.
        Machine<MayTronThucAn>("MayTronThucAn", 300, 1,
            (LuongThucs.ThucAnGa, 20, 1, new[] { (LuongThucs.LuaMi, 1) }),
            (LuongThucs.ThucAnBo, 30, 1, new[] { (LuongThucs.LuaMi, 1), (LuongThucs.Ngo, 1) }),
            (LuongThucs.ThucAnLon, 40, 2, new[] { (LuongThucs.Ngo, 2) }),
            (LuongThucs.ThucAnTho, 40, 2, new[] { (LuongThucs.CaRot, 2) }),
            (LuongThucs.ThucAnCuu, 50, 2, new[] { (LuongThucs.LuaGao, 2) }),
            (LuongThucs.ThucAnDe, 50, 2, new[] { (LuongThucs.Mia, 2) }));
        Machine<LoBanhMi>("LoBanhMi", 500, 2,
            (LuongThucs.BanhMi0, 30, 2, new[] { (LuongThucs.LuaMi, 2) }),
            (LuongThucs.BanhMi1, 45, 3, new[] { (LuongThucs.LuaMi, 1), (LuongThucs.TrungGa, 1) }));

        Decoration<TrangTriScript>("HangRao", 20, false);
        Decoration<TrangTriScript>("Hoa", 30, true);
        Decoration<TaoScript>("CayTao", 100, false);

        Obstacle<BigTreeScript>("CayTo", ObstacleTypes.CayTo, VatDungs.Cua, 2, true);
        Obstacle<SmallTreeScript>("CayNho", ObstacleTypes.CayNho, VatDungs.Ruu, 1, false);
        Obstacle<DaScript>("DaTo", ObstacleTypes.Dato, VatDungs.Min, 2, false);
        Obstacle<DaNhoScript>("DaNho", ObstacleTypes.Danho, VatDungs.Min, 1, false);
        Obstacle<HoNuocScript>("HoNuoc", ObstacleTypes.Honuoc, VatDungs.Xeng, 2, false);
        Obstacle<GoMucScript>("GoMuc", ObstacleTypes.GoMuc, VatDungs.Ruu, 1, true);
        Obstacle<HomThuScript>("HomThu", ObstacleTypes.Homthu, VatDungs.Bua, 1, false);

        // The floating message is a root object with a TextMesh child; the child's default clip
        // lasts 1 s and ends with the EndAni event.
        ThongBao = Go("ThongBao");
        var text = Go("ThongBaoText", ThongBao.transform);
        text.AddComponent<TextMesh>();
        text.AddComponent<ThongBaoScript>();
        Anim(text, Clip("Float", 1f, "EndAni", isDefault: true));
        Asset("Effect/ThongBao", ThongBao);

        SanPhamHoanThanh = Go("SanPhamHoanThanh");
        Box(SanPhamHoanThanh, 0.4f, 0.4f);
        var done = SanPhamHoanThanh.AddComponent<SanPhamHoanThanh>();
        done.Img = Render(SanPhamHoanThanh, "product");
        Asset("Effect/SanPhamHoanThanh", SanPhamHoanThanh);

        ItemSanPham = Go("ItemSanPham");
        ItemSanPham.AddComponent<ItemSanPhamScript>().Item = Render(ItemSanPham, "marker");
        Asset("Effect/ItemSanPham", ItemSanPham);

        ThuHoachUp1 = Go("ThuHoachUp1");
        Render(ThuHoachUp1, "star");
        ThuHoachUp1.AddComponent<ThuHoachUpScript>();
        Asset("Effect/ThuHoachUp1", ThuHoachUp1);
        ThuHoachUp2 = Go("ThuHoachUp2");
        Render(ThuHoachUp2, "product");
        ThuHoachUp2.AddComponent<ThuHoachUpScript>();
        Asset("Effect/ThuHoachUp2", ThuHoachUp2);

        ItemDown = Go("ItemDown");
        Render(ItemDown, "seed");
        Asset("Effect/ItemDown", ItemDown);

        // A UI row with an image and a count label, the same shape that SceneKit.Row builds for
        // rows inside the scenes.
        KhoItem = Ui("KhoItem", null);
        var row = KhoItem.AddComponent<KhoItem>();
        row.Img = KhoItem.AddComponent<UnityEngine.UI.Image>();
        row.SoLuong = Label("KhoCount", KhoItem.transform);
        Asset("UI/KhoItem", KhoItem);
    }

    void Pen<T>(string name, int price, LuongThucs feed, int feedIndex, string animalPath) where T : Chuong
    {
        var go = Go(name, tag: "Chuong");
        Body(go, name, 2, 1);
        Footprint.Box(go, 2);
        var pen = go.AddComponent<T>();
        pen.Price = price; pen.MoveTag = MoveTags.Chuong; pen.Size = 2; pen.iconSprite = Spr(name);
        pen.Loai = feed; pen.IndexThucAn = feedIndex; pen.VatNuoiPrefabPath = animalPath; pen.MaxVatNuoi = 3;
        pen.MoveInf = Info(name, "Chuong");
        // Makes four PosInfor children at x = -0.6 + 0.4i (-0.6, -0.2, 0.2, 0.6), with y
        // alternating between 0.1 and 0.3 and a small negative z.
        for (int i = 0; i < 4; i++)
            pen.ListPos.Add(Go("Pos" + (i + 1), go.transform, -0.6f + 0.4f * i, 0.1f + 0.2f * (i % 2), -0.01f).AddComponent<PosInfor>());
        ByName[name] = Asset("Chuong/" + name, go);
    }

    /// <summary>
    /// Gives the animal a trigger collider and an Animator; Sprite points at the Body child's
    /// transform, not at the root.
    /// </summary>
    void Animal<T>(string name, int id, int price, string pen, int time, LuongThucs product, int xp) where T : AnimalMove
    {
        var go = Go(name, tag: "Animal");
        Box(go, 0.5f, 0.5f, trigger: true);
        var animal = go.AddComponent<T>();
        animal.Sprite = Body(go, name).transform;
        animal.Ani = go.AddComponent<Animator>();
        animal.Id = id; animal.Price = price; animal.NameChuong = pen; animal.IconSprite = Spr(name);
        animal.KinhNghiem = xp; animal.SanPhamTH = product; animal.IsNew = true;
        animal.MoveInf = Info(name, "VatNuoi");
        animal.MoveInf.TimeInf.Add(new TimeInfor { Time = time, MaxTime = time, Id = product });
        ByName[name] = Asset("VatNuoi/" + name, go);
    }

    /// <summary>
    /// Sets both Price and Gia to the price. Loais, SpriteSanPham and SanPham are filled in step,
    /// one entry per product, so index i means the same product in all three lists.
    /// </summary>
    void Machine<T>(string name, int price, int level, params (LuongThucs loai, int time, int xp, (LuongThucs, int)[] needs)[] products) where T : MayScript
    {
        var go = Go(name);
        Body(go, name, 2, 1);
        Footprint.Box(go, 2);
        var may = go.AddComponent<T>();
        may.Ani = go.AddComponent<Animator>();
        may.Price = price; may.Gia = price; may.Level = level; may.MoveTag = MoveTags.May; may.Size = 2; may.iconSprite = Spr(name);
        may.MoveInf = Info(name, "May");
        foreach (var p in products)
        {
            may.Loais.Add(p.loai);
            may.SpriteSanPham.Add(Spr(p.loai.ToString()));
            may.SanPham.Add(new SanPham { Loai = p.loai, ThoiGian = p.time, DiemKN = p.xp,
                NguyenLieu = p.needs.Select(n => new NguyenLieu { Loai = n.Item1, SoLuong = n.Item2 }).ToList() });
        }
        ByName[name] = Asset("May/" + name, go);
    }

    /// <summary>
    /// Decorations get MoveTag None and a size-1 footprint; IsRotate is set only when the added
    /// script is a TrangTriScript, so a TaoScript decoration does not use the rotate flag.
    /// </summary>
    void Decoration<T>(string name, int price, bool rotate) where T : MoveScript
    {
        var go = Go(name);
        Body(go, name, 1, 0.5f);
        Footprint.Box(go, 1);
        var d = go.AddComponent<T>();
        d.Price = price; d.MoveTag = MoveTags.None; d.Size = 1; d.iconSprite = Spr(name);
        d.MoveInf = Info(name, "TrangTri");
        if (d is TrangTriScript t) t.IsRotate = rotate;
        ByName[name] = Asset("TrangTri/" + name, go);
    }

    /// <summary>
    /// The sprite and collider scale with size, e.g. size 2 gives a 2 x 1 sprite and a 1.2 x 0.6
    /// collider raised 0.25. Only the obstacles flagged with removeClip get a 0.5 s Remove clip
    /// that ends with EndAni.
    /// </summary>
    void Obstacle<T>(string name, ObstacleTypes type, VatDungs tool, int size, bool removeClip) where T : ObstacleScript
    {
        var go = Go(name, tag: "Obstacle");
        Body(go, name, size, 0.5f * size);
        Footprint.Box(go, size);
        var o = go.AddComponent<T>();
        o.ObstacleType = type; o.VatDung = tool; o.Size = size;
        if (removeClip) Anim(go, Clip("Remove", 0.5f, "EndAni"));
        ByName[name] = Asset("Obstacle/" + name, go);
    }
}
