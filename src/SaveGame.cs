/*
 * Persists the farm between sessions. Scene state goes into binary ".game" files under the
 * persistent data path, and scalar values go into PlayerPrefs. SaveAll writes every piece and then
 * stamps a save time. LoadAll reads the top bar first, turns the stamp into elapsed seconds in
 * Second, and then reads the lists back. Fences, machines and obstacles are kept in the static
 * lists here, and the two board loaders write their counts straight into the ManagerController
 * boards. Load returns an empty list when no file exists, and each loader treats empty as "nothing
 * saved".
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using Random = UnityEngine.Random;

public static class SaveGame
{
    /// <summary>
    /// Filled by SaveSoild and LoadSoild. LoadSoild only assigns this list and does not touch scene
    /// objects.
    /// </summary>
    public static List<MoveInfor> ListSoilds;
    public static List<MoveInfor> ListMayMoc;
    public static List<MoveInfor> ListObstacles;
    /// <summary>
    /// Seconds between the last SaveAll and the most recent LoadAll, or 0 when no save time has
    /// been stored.
    /// </summary>
    public static double Second;
    /// <summary>
    /// Save the specified dataSave and fileName.
    /// </summary>
    /// <param name="dataSave">Data save.</param>
    /// <param name="fileName">File name.</param>
    public static void Save<T> (List<T> dataSave, string fileName)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        // The path is persistentDataPath + "/" + fileName + ".game", so "chuong" becomes
        // ".../chuong.game". File.Create overwrites any older file with that name.
        FileStream file = File.Create (Application.persistentDataPath + "/" + fileName + ".game");
        formatter.Serialize (file, dataSave);
        file.Close ();
        Debug.Log ("Save completed: " + dataSave.Count + " item");
    }

    /// <summary>
    /// Load the specified fileName.
    /// </summary>
    /// <param name="fileName">File name.</param>
    public static List<T> Load<T> (string fileName)
    {
        List<T> dataLoad = new List<T> ();
        // A missing file is not an error: the empty list made above is returned, and callers read
        // a count of 0 as "no saved data".
        if (File.Exists (Application.persistentDataPath + "/" + fileName + ".game")) {
            BinaryFormatter formatter = new BinaryFormatter ();
            FileStream file = File.Open (Application.persistentDataPath + "/" + fileName + ".game", FileMode.Open);
            // The finally block closes the stream even when deserialization throws, and the
            // exception still reaches the caller.
            try {
                dataLoad = (List<T>)formatter.Deserialize (file);
            } finally {
                file.Close ();
            }
        }
        Debug.Log ("Load completed: " + dataLoad.Count + " item");
        return dataLoad;
    }
    /// <summary>
    /// Delete the specified fileName.
    /// </summary>
    /// <param name="fileName">File name.</param>
    public static void Delete (string fileName)
    {
        if (File.Exists (Application.persistentDataPath + "/" + fileName + ".game")) {
            File.Delete (Application.persistentDataPath + "/" + fileName + ".game");
        }
    }

    public static void DeleteAll ()
    {
        // These five names match the file names used by the Save calls below.
        Delete ("chuong");
        Delete ("maymoc");
        Delete ("obstacle");
        Delete ("SanPhamKho");
        Delete ("VatPhamKho");
        // This also clears the "First" key, so the next LoadTopBarSaved starts from the new-game
        // defaults.
        PlayerPrefs.DeleteAll ();
        Debug.Log ("Delete all");
    }

    /// <summary>
    /// Saves all.
    /// </summary>
    public static void SaveAll ()
    {
        Debug.Log("gshjfksdghljsghgfd========");
        SaveSoild ();
        SaveObstacle ();
        SaveMayMoc ();
        SaveTopBar ();
        SaveBoardLuongThuc ();
        SaveBoardVatDung ();
        Debug.Log(DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // The time is written with the invariant culture so that LoadAll can parse it with the
        // same culture, whatever the device locale is.
        PlayerPrefs.SetString ("TimeSave",DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Loads all.
    /// </summary>
    public static void LoadAll ()
    {
        // The top bar goes first. LoadTopBarSaved sets "First" on a new game, and that key only
        // exists in PlayerPrefs.
        LoadTopBarSaved ();
        string s = PlayerPrefs.GetString ("TimeSave");
        // GetString returns an empty string when "TimeSave" was never written, which means no
        // previous save.
        if (s == string.Empty) {
            Second = 0;
        } else {
            DateTime d = Convert.ToDateTime (s, System.Globalization.CultureInfo.InvariantCulture);
            // Example: a save at 10:00:00 and a load at 10:05:30 give Second = 330.
            Second = (DateTime.Now - d).TotalSeconds;
        }
            
        LoadSoild ();
        LoadObstacle ();
        LoadMayMoc ();
        ReadBoardLuongThuc ();
        ReadBoardVatDung ();
    }

    /// <summary>
    /// Saves the soild.
    /// </summary>
    public static void SaveSoild ()
    {
        ListSoilds = new List<MoveInfor> ();
        foreach (Transform s in ManagerController.Ins.Chuong) {
            MoveScript script = s.GetComponent<MoveScript> ();
            // UpdateData is called before MoveInf is read, so the saved entry reflects the
            // object's current state.
            script.UpdateData ();
            ListSoilds.Add (script.MoveInf);
        }
        Save<MoveInfor> (ListSoilds, "chuong");
        Debug.Log ("Count===" + ListSoilds.Count);
    }

    public static void LoadSoild ()
    {
        ListSoilds = Load<MoveInfor> ("chuong");
    }

    public static void SaveObstacle ()
    {
        ListObstacles = new List<MoveInfor> ();
        // Obstacles are stored flattened in group-then-child order. LoadObstacle depends on this
        // exact order.
        foreach (Transform g in ManagerController.Ins.Obstacle) {
            foreach (Transform s in g) {
                ListObstacles.Add (s.GetComponent<ObstacleScript> ().MoveInf);
            }
        }
        Save<MoveInfor> (ListObstacles, "obstacle");
    }

    public static void LoadObstacle ()
    {
        ListObstacles = Load<MoveInfor> ("obstacle");
        int i = 0;
        // Saved entries are matched to obstacles by position, so the scene needs the same groups
        // and children in the same order as when it was saved.
        if (ListObstacles.Count > 0) {
            foreach (Transform g in ManagerController.Ins.Obstacle) {
                foreach (Transform s in g) {
                    ObstacleScript om = s.GetComponent<ObstacleScript> ();
                    om.LoadData (ListObstacles [i]);
                    i++;
                }
            }
        }
    }

    public static void SaveMayMoc ()
    {
        ListMayMoc = new List<MoveInfor> ();
        foreach (Transform s in ManagerController.Ins.MayMoc) {
            MoveScript script = s.GetComponent<MoveScript> ();
            script.UpdateData ();
            ListMayMoc.Add (script.MoveInf);
        }
        Save<MoveInfor> (ListMayMoc, "maymoc");
    }

    public static void LoadMayMoc ()
    {
        ListMayMoc = Load<MoveInfor> ("maymoc");
    }

    public static void SaveTopBar ()
    {
        PlayerPrefs.SetInt ("DiemKimCuong", ManagerController.Ins.DiemKimCuong);
        PlayerPrefs.SetInt ("DiemKinhNghiem", ManagerController.Ins.DiemKinhNghiem);
        PlayerPrefs.SetInt ("DiemVang", ManagerController.Ins.DiemVang);
    
        // Marks that a save exists, which LoadTopBarSaved checks.
        PlayerPrefs.SetInt ("First", 1);
        PlayerPrefs.SetInt ("KhoLuongThucLevel", ManagerController.LuongThucKhoLevel);
        PlayerPrefs.SetInt ("KhoVatDungLevel", ManagerController.VatDungKhoLevel);
    }

    public static void LoadTopBarSaved ()
    {
        // A value of 1 means a save exists. Otherwise the defaults below apply: 15 gems, 0
        // experience, 3000 gold and level 1 for both stores.
        if (PlayerPrefs.GetInt ("First") == 1) {
            ManagerController.Ins.DiemKimCuong = PlayerPrefs.GetInt ("DiemKimCuong");
            ManagerController.Ins.DiemKinhNghiem = PlayerPrefs.GetInt ("DiemKinhNghiem");
            ManagerController.Ins.DiemVang = PlayerPrefs.GetInt ("DiemVang");
            ManagerController.LuongThucKhoLevel = PlayerPrefs.GetInt ("KhoLuongThucLevel");
            ManagerController.VatDungKhoLevel = PlayerPrefs.GetInt ("KhoVatDungLevel");
            // A stored level of 0 is raised to 1 so capacity never becomes zero.
            if (ManagerController.LuongThucKhoLevel == 0) {
                ManagerController.LuongThucKhoLevel = 1;
            }
            if (ManagerController.VatDungKhoLevel == 0) {
                ManagerController.VatDungKhoLevel = 1;
            }
            // Capacity is level × 100, so level 3 gives 300. The second maximum comes from the
            // VatDung level.
            ManagerController.MaxKhoLuongThuc = ManagerController.LuongThucKhoLevel * 100;
            ManagerController.MaxKhoThucPham = ManagerController.VatDungKhoLevel * 100;
        } else {
            ManagerController.Ins.DiemKimCuong = 15;
            ManagerController.Ins.DiemKinhNghiem = 0;
            ManagerController.Ins.DiemVang = 3000;
            ManagerController.LuongThucKhoLevel = 1;
            ManagerController.VatDungKhoLevel = 1;
            ManagerController.MaxKhoLuongThuc = ManagerController.LuongThucKhoLevel * 100;
            ManagerController.MaxKhoThucPham = ManagerController.VatDungKhoLevel * 100;
            PlayerPrefs.SetInt ("First", 1);
        }
    }

    public static void SaveBoardLuongThuc ()
    {
        List<int> listSoLuong = new List<int> ();
        // Only the SoLuong count of each slot is saved, in slot order. The slot order defines the
        // mapping on reload.
        for (int i = 0; i < ManagerController.Ins.BoardKhoLuongThuc.Sprites.Count; i++) {
            listSoLuong.Add (ManagerController.Ins.BoardKhoLuongThuc.Sprites [i].SoLuong);
        }
        Save<int> (listSoLuong, "SanPhamKho");
    }

    public static void SaveBoardVatDung ()
    {
        List<int> listSoLuong = new List<int> ();
        for (int i = 0; i < ManagerController.Ins.BoardKhoThuPham.Sprites.Count; i++) {
            listSoLuong.Add (ManagerController.Ins.BoardKhoThuPham.Sprites [i].SoLuong);
        }
        Save<int> (listSoLuong, "VatPhamKho");
    }

    public static void ReadBoardLuongThuc ()
    {
        List<int> listSoLuong = Load<int> ("SanPhamKho");
        if (listSoLuong.Count > 0) {
            // The loop copies up to the shorter of the two lists. With 5 saved counts and 7 slots,
            // the last 2 slots keep their current values.
            for (int i = 0; i < ManagerController.Ins.BoardKhoLuongThuc.Sprites.Count && i < listSoLuong.Count; i++) {
                ManagerController.Ins.BoardKhoLuongThuc.Sprites [i].SoLuong = listSoLuong [i];
            }
        }
    }

    public static void ReadBoardVatDung ()
    {
        List<int> listSoLuong = Load<int> ("VatPhamKho");
        if (listSoLuong.Count > 0) {
            for (int i = 0; i < ManagerController.Ins.BoardKhoThuPham.Sprites.Count && i < listSoLuong.Count; i++) {
                ManagerController.Ins.BoardKhoThuPham.Sprites [i].SoLuong = listSoLuong [i];
            }
        }
    }
}
