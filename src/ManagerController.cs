/*
 * Drives the main farm scene as a singleton reached through Ins. Awake measures the tile prefab,
 * builds a staggered diamond grid and footprint tables, and resets the daily ad-click counter on a
 * new date; Start restores the level and respawns saved machines and fields. Update hit-tests the
 * pointer, hands a press to the hit object's BaseMouse and keeps sending it drag and release until
 * the button goes up. PostionToGird maps world points to cells and edge-scrolls the camera inside
 * the bounds CheckCamera tests, while UpdateTopBar, CheckTangLevel and UpLevel keep XP, level and
 * currency current. Saving happens on pause, quit and Escape.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class ManagerController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; MayScript reaches the storage board and the finished-product prefab
    /// through it, so it must be set before any machine ticks.
    /// </summary>
    public static ManagerController Ins;

    public UpgradeBoard UpgradeBoard;
    /// <summary>
    /// Current player level, set in Start to the stored value or 1 if none, raised one step at a
    /// time by UpLevel, which also stores it.
    /// </summary>
    public static int Level;
    /// <summary>
    /// Read from prefs on the first launch of a new day, and set to 1 on a launch with no stored
    /// date.
    /// </summary>
    public static int DayGift;
    /// <summary>
    /// True when Awake finds the app was already opened today, false on the first launch of a day.
    /// </summary>
    public static bool OpenGift;
    public static bool CanCheck;
    public PhanThuongMoHomScript PhanThuongMoHom;
    public GameObject LevelUpEffect;
    public Color ActiveColor;
    public Color UnactiveColor;
    public HomKhoBau HomKhoBau;
    public UIThongBao UIThongBao;
    public Transform Pos1, Pos2;
    public Transform EffectRigion;

    public WarningBoard WarningBoard;
    public PolicyBoard PolicyBoard;
    public BoardKhoThucPham BoardKhoThuPham;
    public BoardKhoLuongThuc BoardKhoLuongThuc;
    public static int LuongThucKhoLevel = 0;
    public static int VatDungKhoLevel = 0;
    public static int MaxKhoLuongThuc;
    public static int MaxKhoThucPham;

    public GameObject SpinBoard;
    public GameObject ThongBao;
    public GameObject SanPhamHoanThanh;
    public GameObject SoLuong;
    public List<Sprite> ItemSanPhamSprite;
    public List<Sprite> ThucAnSprites;

    public GameObject ItemSanPhamPrefab;

    public GameObject ThuHoachUp1;
    public GameObject ThuHoachUp2;

    public Transform Chuong;
    public Transform MayMoc;

    public List<Transform> Obstacle;

    public GameObject ShopBuy;
    public bool canScaleShopBuy = true;
    public static Vector3 Vecter1 = new Vector3(1, 1);
    public static Vector3 VectorUp = new Vector3(0, 0, -200f);

    public MouseScript Map;

    public List<List<Coordinate>> Cordinate;

    public Transform Render;

    /// <summary>
    /// CreateTiles replaces these with 150 rows and 80 columns before the grid is built, so these
    /// starting values are never the grid size.
    /// </summary>
    public static int NumRow = 100;
    public static int NumCol = 50;
    public GameObject ShopObject;
    public GameObject TilePrefabs;

    public Transform TileContain;

    /// <summary>
    /// Indexed [row, column]; filled by CreateTiles and read by PostionToGird to set CurrentTile.
    /// </summary>
    public TileScript[,] Tiles;

    public ScrollRect ShopScrollRec;

    /// <summary>
    /// Tile sizes come from the tile prefab's renderer bounds in Awake; CreateTiles, the camera
    /// bounds and PostionToGird all depend on them, so Awake must set them first.
    /// </summary>
    public static float TileWidth { get; set; }

    public static float TileWidthtDiv2 { get; set; }

    public static float TileHeight { get; set; }

    public static float TileHeightDiv2 { get; set; }

    public Color ConflicColor;

    public Color NormalColor;
    public Color ConflicColor2;

    RaycastHit2D _raycast;
    /// <summary>
    /// Collider pressed on the current press; while it is set, Update skips the raycast and keeps
    /// sending drag and release to that same object.
    /// </summary>
    Collider2D _curObSelect;

    /// <summary>
    /// Set true on every release; a press on a non-Map collider is also sent to the map handler
    /// only while this is true.
    /// </summary>
    public static bool IsMove = false;

    public GameObject ItemDown;

    /// <summary>
    /// Reused each frame to scale EffectRigion with the camera zoom.
    /// </summary>
    public Vector3 Scale = Vector3.zero;

    public Dictionary<string, int> KhoLuongThuc;
    public Dictionary<string, int> KhoThucPham;

    private int _diemKinhNghiem = 0;
    public int DiemVang = 30000;
    public int DiemKimCuong = 150;
    public Text DiemKinhNghiemView;
    public Text DiemVangView;
    public Text DiemKimCuongView;
    public Text DiemLevel;
    public TileScript CurrentTile;
    /// <summary>
    /// Ad rewards claimed today; AdsClick allows three, and Awake zeroes it when the stored date is
    /// not today.
    /// </summary>
    public int _solanclick;

    /// <summary>
    /// Plain wrapper; CheckTangLevel subtracts spent XP through it.
    /// </summary>
    public int DiemKinhNghiem
    {
        get
        {
            return _diemKinhNghiem;
        }

        set
        {
            _diemKinhNghiem = value;
        }
    }

    /// <summary>
    /// Order matters: tile sizes must exist before CreateTiles, and Tiles must be built before
    /// CurrentTile is read from it.
    /// </summary>
    void Awake()
    {
        Ins = this;
        IsMove = true;
        Vector2 tileSize = TilePrefabs.GetComponent<Renderer>().bounds.size;
        TileWidth = tileSize.x;

        TileWidthtDiv2 = tileSize.x / 2f;
        TileHeight = tileSize.y;
        TileHeightDiv2 = tileSize.y / 2f;
        CreateTiles();
        CurrentTile = Tiles[0, 0];
        CreateListCoordinate();
        Scale = EffectRigion.localScale;
        CanCheck = false;
        // Edge scrolling in PostionToGird stays off for the first three seconds.
        Invoke("CanMoveCamera", 3);
        // The stored date decides whether today's ad-click count carries over or starts again.
        _solanclick = PlayerPrefs.GetInt("Solanclick");
        string savedDate = PlayerPrefs.GetString("SoLanClickDatetime");
        if (savedDate != string.Empty)
        {
            DateTime datetime = Convert.ToDateTime(savedDate);
            print(datetime);
            // First launch of a new day: zero and store the counter, store today's date and clear
            // the gift flag.
            if (datetime.Date != DateTime.Now.Date)
            {
                _solanclick = 0;
                PlayerPrefs.SetInt("Solanclick", _solanclick);
                PlayerPrefs.SetString("SoLanClickDatetime", DateTime.Now.Date.ToLongDateString());
                OpenGift = false;
                DayGift = PlayerPrefs.GetInt("DayGift");
            }
            else
            {
                OpenGift = true;
            }
        }
        else
        {
            // No stored date means a first launch: the gift starts at day 1 and the spin count is
            // zeroed.
            _solanclick = 0;
            PlayerPrefs.SetString("SoLanClickDatetime", DateTime.Now.Date.ToLongDateString());
            OpenGift = false;
            DayGift = 1;
            PlayerPrefs.SetInt("NumSpin", 0);
        }
    }

    /// <summary>
    /// Seeds both storage dictionaries with every item key, LuaMi at 5 and the rest at 0; Add
    /// throws on a repeated key, so this can run only once per dictionary.
    /// </summary>
    void CreateSanPhamKho()
    {
        KhoLuongThuc.Add("LuaMi", 5);
        KhoLuongThuc.Add("Ngo", 0);
        KhoLuongThuc.Add("LuaGao", 0);
        KhoLuongThuc.Add("Mia", 0);
        KhoLuongThuc.Add("DauTuong", 0);
        KhoLuongThuc.Add("CaRot", 0);
        KhoLuongThuc.Add("KhoaiTay", 0);
        KhoLuongThuc.Add("Bi", 0);
        KhoLuongThuc.Add("OaiHuong", 0);
        KhoLuongThuc.Add("GangTay", 0);
        KhoLuongThuc.Add("AoLen", 0);
        KhoLuongThuc.Add("MuLen", 0);
        KhoLuongThuc.Add("BanhMi1", 0);
        KhoLuongThuc.Add("BanhMi2", 0);
        KhoLuongThuc.Add("BanhMi3", 0);
        KhoLuongThuc.Add("BanhNgot1", 0);
        KhoLuongThuc.Add("BanhNgot2", 0);
        KhoLuongThuc.Add("BanhNgot3", 0);
        KhoLuongThuc.Add("BapRang1", 0);
        KhoLuongThuc.Add("BapRang2", 0);
        KhoLuongThuc.Add("Bo1", 0);
        KhoLuongThuc.Add("Bo2", 0);
        KhoLuongThuc.Add("Bo3", 0);
        KhoLuongThuc.Add("Duong1", 0);
        KhoLuongThuc.Add("Duong2", 0);
        KhoLuongThuc.Add("Duong3", 0);
        KhoLuongThuc.Add("ThucAn1", 0);
        KhoLuongThuc.Add("ThucAn2", 0);
        KhoLuongThuc.Add("ThucAn3", 0);
        KhoLuongThuc.Add("ThucAn4", 0);
        KhoLuongThuc.Add("ThucAn5", 0);
        KhoLuongThuc.Add("ThucAn6", 0);

        KhoThucPham.Add("Xeng", 0);
        KhoThucPham.Add("ThuocNo", 0);
        KhoThucPham.Add("Riu", 0);
        KhoThucPham.Add("BangDinh", 0);
        KhoThucPham.Add("Bua", 0);
        KhoThucPham.Add("Dinh", 0);
        KhoThucPham.Add("Cua", 0);
        KhoThucPham.Add("GoNho", 0);
        KhoThucPham.Add("GoTo", 0);
        KhoThucPham.Add("BuLong", 0);
        KhoThucPham.Add("OcVit", 0);
    }

    /// <summary>
    /// Invoked by Awake after three seconds to enable edge scrolling.
    /// </summary>
    void CanMoveCamera()
    {
        _canMoveCamera = true;
    }

    /// <summary>
    /// A stored level below 1, as on a first launch, becomes 1, which keeps the _arrLevel[Level -
    /// 1] lookups in UpdateTopBar and CheckTangLevel in range.
    /// </summary>
    void Start()
    {
        int savedLevel = PlayerPrefs.GetInt("Level");
        if (savedLevel < 1)
        {

            Level = 1;
            PlayerPrefs.SetInt("Level", Level);
        }
        else
        {
            Level = savedLevel;
        }
        DiemLevel.text = Level.ToString();
        SaveGame.LoadAll();
        UpdateTopBar();
        // Each saved machine is spawned from Resources at Path/Name, marked as not new, and
        // restored from its record.
        if (SaveGame.ListMayMoc.Count > 0)
        {
            for (int i = 0; i < SaveGame.ListMayMoc.Count; i++)
            {
                string path = SaveGame.ListMayMoc[i].Path + "/" + SaveGame.ListMayMoc[i].Name;
                GameObject go = Resources.Load<GameObject>(path).Spawn();
                MoveScript move = go.GetComponent<MoveScript>();
                move.IsNew = false;
                move.LoadData(SaveGame.ListMayMoc[i]);
            }
        }
        // Once the game has saved (TimeSave), the saved fields stand, even when none was saved.
        if (PlayerPrefs.GetString("TimeSave") != string.Empty)
        {

            // The first two scene children of Chuong take, in order, the saved entries of the
            // starting fields (those with an empty name). Every other scene child, and a starting
            // field that was sold, is destroyed.
            int n = 0;
            for (int i = 0; i < SaveGame.ListSoilds.Count && n < 2; i++)
            {
                if (SaveGame.ListSoilds[i].Name != string.Empty) continue;
                MoveScript move = Chuong.GetChild(n++).GetComponent<MoveScript>();
                move.LoadData(SaveGame.ListSoilds[i]);
            }
            for (int i = n; i < Chuong.childCount; i++)
            {
                MoveScript move = Chuong.GetChild(i).GetComponent<MoveScript>();
                Destroy(move.gameObject);
            }
            Debug.Log("Load" + SaveGame.ListSoilds.Count);
            // Second pass: only named entries are spawned here, from Resources at Path/Name as
            // machines are, since unnamed ones were given to the scene fields above.
            for (int i = 0; i < SaveGame.ListSoilds.Count; i++)
            {

                if (SaveGame.ListSoilds[i].Name != string.Empty)
                {
                    string path = SaveGame.ListSoilds[i].Path + "/" + SaveGame.ListSoilds[i].Name;
                    GameObject go = Resources.Load<GameObject>(path).Spawn();
                    MoveScript move = go.GetComponent<MoveScript>();
                    move.IsNew = false;
                    move.LoadData(SaveGame.ListSoilds[i]);
                }
            }
        }
        // Runs on every start, whether or not a save exists.
        UpgradeBoard.InitVatDungUpgrade();
    }
    /// <summary>
    /// Per frame: keep the effect layer scaled to the zoom, handle Escape, then handle pointer
    /// input only when the pointer is not over UI.
    /// </summary>
    void Update()
    {
        // The effect scale follows the zoom: an orthographic size of 10 gives scale 2, a size of 5
        // gives 1.
        Scale.x = Camera.main.orthographicSize / 5;
        Scale.y = Scale.x;
        EffectRigion.localScale = Scale;
        // Escape saves before the scene switch so progress since the last pause is kept.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SoundController.Ins.PlayerEffect(Sounds.UIClick);
            SaveGame.SaveAll();
            Application.LoadLevel("MoreGameScene");
        }
        // Pointer id for the UI check: -1 is the mouse in the Windows editor, 0 is the first touch
        // elsewhere.
        int pointerId = 0;
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            pointerId = -1;
        }
        if (!EventSystem.current.IsPointerOverGameObject(pointerId))
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // Nothing held: hit-test the point under the pointer with a zero-direction raycast.
            if (_curObSelect == null)
            {
                _raycast = Physics2D.Raycast(mousePosition, Vector2.zero);
                if (_raycast.collider != null)
                {
                    // A press on any non-Map collider while IsMove is set also goes to the map
                    // handler.
                    if (_raycast.collider.tag != "Map" && IsMove)
                    {
                        if (_curObSelect == null)
                        {
                            if (Input.GetMouseButtonDown(0))
                            {
                                Map.MouseDown1(mousePosition);
                            }
                        }
                        else
                        {
                            if (Input.GetMouseButton(0))
                            {
                                Map.MouseDrag1(mousePosition);
                            }
                            if (Input.GetMouseButtonUp(0))
                            {
                                Map.MouseUp1(mousePosition);
                            }
                        }
                        
                    }
                    // Remember the pressed collider so later frames keep routing drag and release
                    // to it, even after the pointer leaves it.
                    if (_curObSelect == null)
                    {
                        if (Input.GetMouseButtonDown(0))
                        {

                            _curObSelect = _raycast.collider;
                            _raycast.collider.GetComponent<BaseMouse>().MouseDown(mousePosition);

                        }
                    }
                    else
                    {
                        if (Input.GetMouseButton(0))
                        {
                            BaseMouse bas = _raycast.collider.GetComponent<BaseMouse>();
                            if (bas != null)
                            {
                                bas.MouseDrag(mousePosition);
                            }
                        }
                        // Release ends the hold: reset the move board, clear the selection and
                        // allow moving again, then let the object handle MouseUp.
                        if (Input.GetMouseButtonUp(0))
                        {
                            BoardMoveScript.Ins.Reset();
                            _curObSelect = null;
                            IsMove = true;
                            BaseMouse bas = _raycast.collider.GetComponent<BaseMouse>();
                            if (bas != null)
                            {
                                bas.MouseUp(mousePosition);
                            }
                        }
                    }
                }






            }
            else
            {
                // Held object: _raycast is not recast here, so it still holds the hit from the
                // press frame and the same collider gets drag and release.
                if (_raycast.collider.tag != "Map" && IsMove)
                {
                    if (_curObSelect == null)
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            Map.MouseDown1(mousePosition);
                        }
                    }
                    else
                    {
                        if (Input.GetMouseButton(0))
                        {
                            Map.MouseDrag1(mousePosition);
                        }
                        if (Input.GetMouseButtonUp(0))
                        {
                            Map.MouseUp1(mousePosition);
                        }
                    }

                }
                if (Input.GetMouseButton(0))
                {
                    BaseMouse bas = _raycast.collider.GetComponent<BaseMouse>();
                    if (bas != null)
                    {
                        bas.MouseDrag(mousePosition);
                    }
                }
                if (Input.GetMouseButtonUp(0))
                {
                    BoardMoveScript.Ins.Reset();
                    _curObSelect = null;
                    IsMove = true;
                    BaseMouse bas = _raycast.collider.GetComponent<BaseMouse>();
                    if (bas != null)
                    {
                        bas.MouseUp(mousePosition);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Spawns the floating-text prefab at a world position and writes the message into its child
    /// TextMesh.
    /// </summary>
    public void ShowThongBao(Vector3 pos, string content)
    {
        GameObject tb = ThongBao.Spawn();
        tb.transform.position = pos;
        tb.GetComponentInChildren<TextMesh>().text = content;
    }
    /// <summary>
    /// Builds a staggered diamond grid: row i sits i half-heights down and odd rows shift right by
    /// half a tile. With a 2 by 1 tile, row 1 column 0 lands at (1, -0.5) and row 2 column 0 at (0,
    /// -1).
    /// </summary>
    void CreateTiles()
    {
        NumRow = 150;
        NumCol = 80;
        // The bounds cover the grid, and CheckCamera keeps the camera view inside them; the bottom
        // uses half heights because rows step down by half a tile.
        BoundLeft = 0;
        BoundTop = 0;
        BoundRight = NumCol * TileWidth;
        BoundBottom = -NumRow * TileHeightDiv2;
        // Children left under TileContain are destroyed before the new grid is created.
        for (int i = 0; i < TileContain.childCount; i++)
        {
            Destroy(TileContain.GetChild(i).gameObject);
        }
        Tiles = new TileScript[NumRow, NumCol];
        Vector2 worldPoint = Vector2.zero;
        for (int i = 0; i < NumRow; i++)
        {
            for (int j = 0; j < NumCol; j++)
            {
                TileScript tile = GameObject.Instantiate(TilePrefabs).GetComponent<TileScript>();
                Tiles[i, j] = tile;
                Tiles[i, j].Trans.parent = TileContain;
                worldPoint.x = j * TileWidth;

                if (i % 2 != 0)
                {
                    worldPoint.x += TileWidthtDiv2;
                }
                worldPoint.y = -i * TileHeightDiv2;
                Tiles[i, j].Trans.position = worldPoint;



            }
        }
    }
    public float BoundLeft;
    public float BoundTop;
    public float BoundRight;
    public float BoundBottom;
    bool _canMoveCamera = false;

    /// <summary>
    /// Measured in screen pixels, against Input.mousePosition.
    /// </summary>
    private int Boundary = 50; // distance from edge scrolling starts

    /// <summary>
    /// Besides mapping a world point to a cell, each call moves the camera half a tile toward any
    /// screen edge the mouse is within Boundary pixels of, once the three-second delay after Awake
    /// has passed.
    /// </summary>
    public Coordinate PostionToGird(Vector2 worldPoint, bool check = true)
    {

        if (_canMoveCamera)
        {
            if (Input.mousePosition.x > Screen.width - Boundary)
            {
                Vector3 pos = Camera.main.transform.position;
                pos += new Vector3(TileWidthtDiv2, 0);
                // A step is taken only when CheckCamera reports that the whole view stays inside
                // the grid bounds.
                if (CheckCamera(pos) == 0)
                    Camera.main.transform.position = pos;
            }
            if (Input.mousePosition.x < 0 + Boundary)
            {

                Vector3 pos = Camera.main.transform.position;
                pos -= new Vector3(TileWidthtDiv2, 0);
                if (CheckCamera(pos) == 0)
                    Camera.main.transform.position = pos;
            }
            if (Input.mousePosition.y > Screen.height - Boundary)
            {
                Vector3 pos = Camera.main.transform.position;
                pos += new Vector3(0, TileHeightDiv2);
                if (CheckCamera(pos) == 0)
                    Camera.main.transform.position = pos;
            }
            if (Input.mousePosition.y < 0 + Boundary)
            {
                Vector3 pos = Camera.main.transform.position;
                pos -= new Vector3(0, TileHeightDiv2);
                if (CheckCamera(pos) == 0)
                    Camera.main.transform.position = pos;
            }

        }
        // The half-tile shift and the y flip below give a downward-positive space where each even
        // row and its neighbours form a band TileHeight tall.
        worldPoint += new Vector2(TileWidthtDiv2, -TileHeightDiv2);
        Coordinate cell = new Coordinate(0, 0);
        float realGridSize = TileHeight / TileWidth;
        Vector2 position = new Vector2(worldPoint.x * TileWidth, -worldPoint.y / realGridSize * TileHeight);
        // Example with a 1 by 0.5 tile: the centre of row 1 column 0, (0.5, -0.25), shifts to (1,
        // -0.5) and gives position (1, 0.5), px 1, pz 2, mx 0, mz 0; the first test, 0.25 > 0,
        // holds, so the cell is row 1, column px - 1 = 0.
        float tileOffset = TileHeightDiv2;

        // px is the column band and pz the even row at the top of the band; mx and mz are the
        // offsets inside that band.
        int px = Mathf.FloorToInt(position.x / TileWidth);
        int pz = Mathf.FloorToInt(position.y / TileHeight) * 2;

        float mx = position.x - px * TileWidth;
        float mz = position.y - pz / 2 * TileHeight;

        // The four tests check the band's corner triangles: top-left and top-right go to row pz -
        // 1, bottom-left and bottom-right to pz + 1, with the neighbour's column set by pz parity;
        // otherwise the point lies in diamond (pz, px).
        if (tileOffset - mx * realGridSize > mz)
        {
            cell.Row = pz - 1;
            if (pz % 2 > 0)
            {
                cell.Coll = px;
            }
            else
            {
                cell.Coll = px - 1;
            }
        }
        else if (-tileOffset + mx * realGridSize > mz)
        {
            cell.Row = pz - 1;
            if (pz % 2 > 0)
            {
                cell.Coll = px + 1;
            }
            else
            {
                cell.Coll = px;
            }

        }
        else if (tileOffset + mx * realGridSize < mz)
        {
            cell.Row = pz + 1;
            if (pz % 2 > 0)
            {
                cell.Coll = px;
            }
            else
            {
                cell.Coll = px - 1;
            }
        }
        else if (tileOffset * 3 - mx * realGridSize < mz)
        {
            cell.Row = pz + 1;
            if (pz % 2 > 0)
            {
                cell.Coll = px + 1;
            }
            else
            {
                cell.Coll = px;
            }
        }

        else
        {
            cell.Coll = px;
            cell.Row = pz;
        }
        // Cells outside the grid, possibly negative, are still returned and leave CurrentTile
        // unchanged, so callers must check the range.
        if (cell.Row >= 0 && cell.Row < NumRow && cell.Coll >= 0 && cell.Coll < NumCol)
        {
            CurrentTile = Tiles[cell.Row, cell.Coll];
        }

        return cell;
    }


    /// <summary>
    /// Tests whether an orthographic view centred at pos fits the bounds, with half-height
    /// orthographicSize and half-width that times aspect. Returns 1 left, 2 right, 3 top, 4 bottom
    /// or 0 inside, and reports horizontal overflow first. With size 5 and aspect 2, x = 8 gives 8
    /// - 10 &lt; 0, so 1.
    /// </summary>
    public int CheckCamera(Vector3 pos)
    {

        Camera myCamera = Camera.main;
        float height = myCamera.orthographicSize;
        float width = height * myCamera.aspect;
        if (pos.x - width < BoundLeft)
        {
            return 1;
        }
        else if (pos.x + width > BoundRight)
        {
            return 2;
        }
        if (pos.y + height > BoundTop)
        {
            return 3;
        }
        else if (pos.y - height < BoundBottom)
        {
            return 4;
        }
        return 0;
    }

    /// <summary>
    /// Footprint tables for sizes 1 to 8 at indexes 0 to 7, and for size 40 at index 8.
    /// </summary>
    void CreateListCoordinate()
    {
        Cordinate = new List<List<Coordinate>>();
        Cordinate.Add(CreateCoordinate(1));
        Cordinate.Add(CreateCoordinate(2));
        Cordinate.Add(CreateCoordinate(3));
        Cordinate.Add(CreateCoordinate(4));
        Cordinate.Add(CreateCoordinate(5));
        Cordinate.Add(CreateCoordinate(6));
        Cordinate.Add(CreateCoordinate(7));
        Cordinate.Add(CreateCoordinate(8));
        Cordinate.Add(CreateCoordinate(40));
    }

    /// <summary>
    /// Lists the relative cells of a size by size diamond footprint on the staggered grid: the
    /// first value runs from 0 to -(2 * size - 2) along a row, the second is the row band, negative
    /// above and zero or more below. Bands shrink by one cell at each end every step, giving size
    /// squared cells.
    /// </summary>
    public List<Coordinate> CreateCoordinate(int size)
    {
        List<Coordinate> cells = new List<Coordinate>();
        int count = (size - 1) * 2;
        int maxInset;
        if (size % 2 != 0)
        {
            maxInset = size - 2;
        }
        else
        {
            maxInset = size;
        }
        // Size 2: count is 2, the upper loop adds (-1, -1) and the lower adds (0, 0), (-1, 0) and
        // (-2, 0), four cells in all.
        int c = 1;
        for (int i = 1; i <= maxInset; i = i + 2)
        {
            for (int j = i; j <= count - i; j++)
            {
                cells.Add(new Coordinate(-j, -c));
            }
            c++;
        }

        // Parity sets how many bands fall on each side: size 3 gets one band above, of 3 cells,
        // and two below, of 5 and 1.
        if (size % 2 != 0)
        {
            maxInset = size;
        }
        else
        {
            maxInset = size - 2;
        }
        c = 0;
        for (int i = 0; i <= maxInset; i = i + 2)
        {
            for (int j = i; j <= count - i; j++)
            {
                cells.Add(new Coordinate(-j, c));
            }
            c++;
        }
        return cells;
    }

    /// <summary>
    /// Saving when the app goes to the background keeps progress if a mobile OS ends it without a
    /// quit event.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            SaveGame.SaveAll();
        }
    }

    void OnApplicationQuit()
    {
        SaveGame.SaveAll();

    }

    /// <summary>
    /// Calls CheckTangLevel first so the shown XP is the value after any level-up. XP is shown
    /// against the current level's threshold, such as "12/35" at level 3; from level 12 on, the
    /// last entry, 500, is used.
    /// </summary>
    public void UpdateTopBar()
    {
        CheckTangLevel();
        DiemKimCuongView.text = DiemKimCuong.ToString();
        if (Level < _arrLevel.Count - 1)
        {
            DiemKinhNghiemView.text = DiemKinhNghiem + "/" + _arrLevel[Level - 1];
        }
        else
        {
            DiemKinhNghiemView.text = DiemKinhNghiem + "/" + _arrLevel[_arrLevel.Count - 1];
        }
        DiemVangView.text = DiemVang.ToString();

    }

    /// <summary>
    /// Hides both storage boards and the order board together.
    /// </summary>
    public void ResetKho()
    {
        BoardKhoLuongThuc.gameObject.SetActive(false);
        BoardKhoThuPham.gameObject.SetActive(false);
        BoardOrderScript.Ins.OrderBoard.SetActive(false);
    }

    public void ShowUIThongBao(string tb)
    {
        UIThongBao.ThongBao(tb);
    }

    public void ShowUIThongBao1()
    {
        UIThongBao.ThongBao("Buy success!");
    }
    /// <summary>
    /// XP needed to leave each level, at index Level - 1, so level 1 needs more than 10.
    /// </summary>
    private List<int> _arrLevel = new List<int>() { 10, 20, 35, 50, 70, 100, 180, 230, 280, 300, 400, 500, 500 };

    /// <summary>
    /// Levels up at most once per call, only when XP is strictly above the threshold, and carries
    /// the surplus over: level 1 with 12 XP becomes level 2 with 2, while exactly 10 does not level
    /// up. Past the table's end the last value, 500, applies.
    /// </summary>
    private void CheckTangLevel()
    {
        if (_arrLevel.Count < Level)
        {
            if (DiemKinhNghiem > _arrLevel[_arrLevel.Count - 1])
            {
                DiemKinhNghiem -= _arrLevel[_arrLevel.Count - 1];
                UpLevel();
            }
        }
        else
        {
            if (DiemKinhNghiem > _arrLevel[Level - 1])
            {
                DiemKinhNghiem -= _arrLevel[Level - 1];
                UpLevel();
            }
        }
    }
    void ShowFull()
    {
        AdsController.Instance.ShowFull();
    }
    /// <summary>
    /// Schedules a full-screen ad three seconds later, stores the new level and gives one-off item
    /// rewards through the storage board entries.
    /// </summary>
    public void UpLevel()
    {
        Invoke("ShowFull", 3);
        LevelUpEffect.SetActive(true);
        Level++;
        DiemLevel.text = Level.ToString();
        UIThongBao.ThongBao("LEVEL UP!!!");
        PlayerPrefs.SetInt("Level", Level);
        // Level 2 gives 5 Ngo, level 3 gives 4 LuaGao, and levels 5, 6, 8, 9, 10 and 11 give 3 of
        // their item; other levels give nothing.
        switch (Level)
        {
            case 2:
                SanPhamKhoInfor sanPham = BoardKhoLuongThuc.GetSanPham(LuongThucs.Ngo);
                sanPham.SoLuong += 5;
                break;
            case 10:
                sanPham = BoardKhoLuongThuc.GetSanPham(LuongThucs.Bi);
                sanPham.SoLuong += 3;
                break;
            case 8:
                sanPham = BoardKhoLuongThuc.GetSanPham(LuongThucs.CaRot);
                sanPham.SoLuong += 3;
                break;
            case 6:
                sanPham = BoardKhoLuongThuc.GetSanPham(LuongThucs.DauTuong);
                sanPham.SoLuong += 3;
                break;
            case 9:
                sanPham = BoardKhoLuongThuc.GetSanPham(LuongThucs.KhoaiTay);
                sanPham.SoLuong += 3;
                break;
            case 3:
                sanPham = BoardKhoLuongThuc.GetSanPham(LuongThucs.LuaGao);
                sanPham.SoLuong += 4;
                break;
            case 5:
                sanPham = BoardKhoLuongThuc.GetSanPham(LuongThucs.Mia);
                sanPham.SoLuong += 3;
                break;
            case 11:
                sanPham = BoardKhoLuongThuc.GetSanPham(LuongThucs.OaiHuong);
                sanPham.SoLuong += 3;
                break;

        }
    }
    /// <summary>
    /// Gives 3 Ruby (DiemKimCuong) per call up to three times a day, storing the count each time;
    /// later calls do nothing until Awake sees a new date.
    /// </summary>
    public void AdsClick(string content)
    {
        if (_solanclick < 3)
        {
            _solanclick++;
            PlayerPrefs.SetInt("Solanclick", _solanclick);
            UIThongBao.ThongBao("+ 3 Ruby");
            DiemKimCuong += 3;
            UpdateTopBar();
        }

    }
}
