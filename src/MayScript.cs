/*
 * Defines recipe data and the machine behaviour used by the production buildings. A MayScript
 * counts the head of its MoveInf.TimeInf queue down once a second; at zero the item moves to
 * MoveInf.HoanThanh and a SanPhamHoanThanh icon is spawned on the machine, placed by how many
 * items are already finished. LoadData replays the seconds spent away before spawning icons, and
 * ThuHoach removes one finished item of a given kind.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class NguyenLieu
{
    public int SoLuong;
    public LuongThucs Loai;
}
[System.Serializable]
public class SanPham
{
    public LuongThucs Loai;
    public int ThoiGian;

    public int DiemKN;
    public List<NguyenLieu> NguyenLieu;
}
public class MayScript : MoveScript {
    public Animator Ani;
    public int Gia;
    public int Level;
    public List<LuongThucs> Loais;



    public List<SanPham> SanPham;
    public List<Sprite> SpriteSanPham;

    /// <summary>
    /// The animator starts paused; within this class only LoadData sets it running.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        Ani.speed = 0;
    }
    public override void Start()
    {
        base.Start();
        InvokeRepeating("UpdateMay",0.001f,1);

    }
    /// <summary>
    /// Runs once a second from Start. Only the queue head counts down, and the next entry starts
    /// after the head is removed. The icon for the third finished item, with a count of 2, sits at
    /// (0.67, 0.33).
    /// </summary>
    void UpdateMay()
    {
        if (MoveInf.TimeInf.Count>0)
        {
            if (MoveInf.TimeInf[0].Time > 0)
            {
                MoveInf.TimeInf[0].Time--;
            }
            else
            {
                SanPhamHoanThanh spht = ManagerController.Ins.SanPhamHoanThanh.Spawn(transform, new Vector3(MoveInf.HoanThanh.Count / 3.0f, MoveInf.HoanThanh.Count / 6.0f, -0.001f)).GetComponent<SanPhamHoanThanh>();
                spht.Img.sprite = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(MoveInf.TimeInf[0].Id).Img;
                spht.Loai = MoveInf.TimeInf[0].Id;
                MoveInf.HoanThanh.Add(MoveInf.TimeInf[0].Id);
                MoveInf.TimeInf.Remove(MoveInf.TimeInf[0]);
                spht.May = this;
                if (BoardControl.Ins.MayChoose==this)
                {
                    BoardControl.Ins.UpdateSanXuatBoard(this);
                }
            }
        }
        else
        {
            Ani.speed = 0;
        }
    }
    public override void MouseUp(Vector3 mousePos)
    {
        if (!IsMove)
        {
            BoardControl.Ins.ShowBoardMayMoc(this);
        }
        base.MouseUp(mousePos);
    }
    /// <summary>
    /// Offline catch-up: with queue times 30 and 20 and 45 seconds away, the first item finishes
    /// with 15 seconds left and the second drops to 5. A time equal to the seconds left also
    /// finishes.
    /// </summary>
    public override void LoadData(MoveInfor moveInfor)
    {
        MoveInf=moveInfor;
        double secondsPassed = SaveGame.Second;
        if (MoveInf.HoanThanh==null)
        {
            MoveInf.HoanThanh=new List<LuongThucs>();
        }
        while (MoveInf.TimeInf.Count>0)
        {
            if (MoveInf.TimeInf[0].Time > secondsPassed)
            {
                MoveInf.TimeInf[0].Time -= (int)secondsPassed;
                break;
            }
            else
            {
                Ani.speed = 1;
                secondsPassed -= MoveInf.TimeInf[0].Time;
                MoveInf.HoanThanh.Add(MoveInf.TimeInf[0].Id);
                MoveInf.TimeInf.Remove(MoveInf.TimeInf[0]);
            }
        }
        for (int i = 0; i < MoveInf.HoanThanh.Count; i++)
        {
            SanPhamHoanThanh spht = ManagerController.Ins.SanPhamHoanThanh.Spawn(transform, new Vector3(i / 3.0f, i / 6.0f, -0.001f)).GetComponent<SanPhamHoanThanh>();
            spht.Img.sprite = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(MoveInf.HoanThanh[i]).Img;
            spht.Loai = MoveInf.HoanThanh[i];
            spht.May = this;
        }
        base.LoadData(moveInfor);
    }
    /// <summary>
    /// Removes only the first matching finished item; with no match nothing changes.
    /// </summary>
    public virtual void ThuHoach(LuongThucs loai)
    {
        for (int i = 0; i < MoveInf.HoanThanh.Count; i++)
        {
            if (MoveInf.HoanThanh[i]==loai)
            {
                MoveInf.HoanThanh.Remove(MoveInf.HoanThanh[i]);
                break;
            }
        }
    }
    /// <summary>
    /// Needs a non-empty queue; setting the head's time to zero and ticking at once finishes that
    /// item now.
    /// </summary>
    public void SXNhanh()
    {
        MoveInf.TimeInf[0].Time = 0;
        UpdateMay();
    }
    /// <summary>
    /// Raises the queue size by one, then ticks once right away.
    /// </summary>
    public void MoRongHangDoi()
    {
        MoveInf.NumOfItem++;
        UpdateMay();
    }
}
