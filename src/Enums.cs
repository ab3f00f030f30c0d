/// <summary>
/// Declares shared game enumerations for obstacle kinds, sound cues, item kinds, move tags, board
/// states and food or resource kinds. Every member here except in JSON tags gets an implicit value
/// counting from zero in declaration order, so inserting or reordering members shifts the integer
/// of each later member and changes the meaning of any value kept as a number.
/// </summary>
public enum ObstacleTypes
{
    CayTo,
    CayNho,
    GoMuc,
    Dato,
    Danho,
    Honuoc,
    Homthu
}

public enum Sounds
{
    LevelUp,
    UIClick,
    ChatCayTo,
    ChatCayNho,
    NoDa,
    OrderFill,
    GieoHat,
    ThuHoach,
    ChonGa,
    ChonLon,
    ChonBo,
    ChonTho,
    ChonCuu,
    ChonDe,
    ChonCay,
    ChonDa,
    SoundBoard,
    ChonChuongGa,
    ChonChuongBo,
    ChonChuongLon,
    ChonChuongTho,
    ChonChuongDe,
    ChonChuongCuu,
}

public enum VatDungs
{
    Xeng,
    Min,
    Ruu,
    BangDinh,
    Bua,
    Dinh,
    Cua,
    GoNho,
    GoTo,
    OcVan,
    Vit,
}

public enum MoveTags
{
    Chuong,
    May,
    None
}

public enum BoardStates
{
    RemoveObstacle,
    GiongCay,
    ThuHoach,
    ThuHoach2,
    /// <summary>
    /// None is not last here, so ThucAn after it has the value 5.
    /// </summary>
    None,
    ThucAn
}

public enum LuongThucs
{
    LuaMi,
    Ngo,
    LuaGao,
    Mia,
    DauTuong,
    CaRot,
    KhoaiTay,
    Bi,
    OaiHuong,
    BanhMi0,
    BanhMi1,
    BanhMi2,
    KemTuoi,
    Bo,
    PhoMai,
    BapRangThuong,
    BapRangBo,
    DuongTrang,
    DuongVang,
    Mat,
    TrungGa,
    SuaBo,
    ThitLon,
    ThitTho,
    LongCuu,
    SuaDe,
    BanhBiNgo,
    BanhNuongThit,
    BanhCarot,
    ThucAnGa,
    ThucAnBo,
    ThucAnLon,
    ThucAnTho,
    ThucAnCuu,
    ThucAnDe
}
