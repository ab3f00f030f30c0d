/*
 * An animal bought from the shop and kept in a pen (Chuong) runs a cycle driven by State and the
 * first MoveInf.TimeInf entry. The cycle is waiting for food (0), eating while a once-per-second
 * countdown runs (1), then product ready (2), and harvesting returns it to 0. While eating it
 * wanders between free pen slots (ListPos) with DOTween, resting between moves. While IsNew it is
 * dragged in from the shop, and the trigger handlers track which matching pen lies under it until
 * MouseUp places it or recycles it.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class AnimalMove : MouseBase
{

    /// <summary>
    /// Indexes BoardControl.Ins.ThucAnSprites to pick the falling food icon in ChoAn.
    /// </summary>
    public int Id;
    /// <summary>
    /// Taken from ManagerController.Ins.DiemVang when the animal is placed in a pen.
    /// </summary>
    public int Price;
    public ItemSanPhamScript ItemSanPham;
    /// <summary>
    /// A pen is accepted by the trigger only if its MoveInf.Name equals this.
    /// </summary>
    public string NameChuong;

    /// <summary>
    /// While IsNew it is set and cleared by the triggers, and null on drop means an invalid spot.
    /// </summary>
    public Chuong Chuong;
    /// <summary>
    /// Index into Chuong.ListPos of the slot this animal holds; -1 means none.
    /// </summary>
    public int CurIndex;

    /// <summary>
    /// Update adjusts sprite depth only while this is true and State is 1.
    /// </summary>
    private bool _isMove;

    public Sprite IconSprite;
    public Transform Sprite;

    

    /// <summary>
    /// 0-waiting for food
    /// 1-eating
    /// 2-done
    /// </summary>
    public int State;
    /// <summary>
    /// Its "State" integer is 0 while walking to a slot and 1 while standing; speed 0 freezes it
    /// after placement and harvest, and speed 1 resumes it on feeding.
    /// </summary>
    public Animator Ani;

    /// <summary>
    /// True only while dragged from the shop; the mouse and trigger handlers act on placement only
    /// then.
    /// </summary>
    public bool IsNew;

    /// <summary>
    /// Runs on every enable, including when a pooled object is reused, so the animal starts over
    /// waiting for food with a full timer and holding no slot (CurIndex -1).
    /// </summary>
    void OnEnable()
    {
        State = 0;
        Chuong = null;
        CurIndex = -1;
        MoveInf.TimeInf[0].Time = MoveInf.TimeInf[0].MaxTime;
    }

    public virtual void Awake()
    {


    }

    

    public virtual void Start()
    {
        // Animals already in a pen start their wander schedule; new ones start it only when fed
        // after placement.
        if (!IsNew)
        {
            SetPos();
        }
        InvokeRepeating("TimeTick", 0.01f, 1f);
        
    }

    

    /// <summary>
    /// Marks the product ready, stores State in the save record, and replaces any existing
    /// indicator with one built with true.
    /// </summary>
    public virtual void ShowItemSanPham()
    {
        _isMove = false;
        State = 2;
        MoveInf.TimeInf[0].State = State;
        if (ItemSanPham != null)
        {
            ItemSanPham.gameObject.RecycleAll();
        }
        ItemSanPham = ManagerController.Ins.ItemSanPhamPrefab.Spawn().GetComponent<ItemSanPhamScript>();
        ItemSanPham.SetSanPham(this, true);
    }

    public void VatNuoiLoad()
    {
        // SaveGame.Second is taken off the saved countdown. With Time 120 and 50 seconds, Time
        // becomes 70 and the saved State is restored. With 200 seconds, the product is ready at
        // once. Equal values take the else branch and leave Time at 0, so the next TimeTick shows
        // the product. An animal that was waiting for food (saved State 0) still waits.
        if (MoveInf.TimeInf[0].State != 0 && SaveGame.Second > MoveInf.TimeInf[0].Time)
        {
            MoveInf.TimeInf[0].Time = 0;
            if (ItemSanPham == null)
            {
                ShowItemSanPham();
            }
        }
        else if (MoveInf.TimeInf[0].State != 0)
        {
            MoveInf.TimeInf[0].Time -= (int)SaveGame.Second;
            State = MoveInf.TimeInf[0].State;
        }

        // An animal still at State 0 after the load gets an indicator built with false, the one
        // used for a food request.
        if (State == 0)
        {
            ItemSanPham = ManagerController.Ins.ItemSanPhamPrefab.Spawn().GetComponent<ItemSanPhamScript>();
            ItemSanPham.SetSanPham(this, false);
        }
    }

    public void TimeTick()
    {
        // Counts down one per second. At 0 the repeat is cancelled and the product is shown once;
        // feeding (ChoAn) restarts the repeat.
        if (MoveInf.TimeInf[0].Time > 0)
        {
            MoveInf.TimeInf[0].Time--;

        }
        else
        {
            CancelInvoke("TimeTick");
            if (ItemSanPham == null)
            {
                ShowItemSanPham();
            }
        }

    }


    /// <summary>
    /// Shows the standing pose, then makes the first move after 2.00 to 2.99 seconds, because the
    /// integer range 200..299 is divided by 100.
    /// </summary>
    public void SetPos()
    {
        Ani.SetInteger("State", 1);
        Invoke("GetViTri",Random.Range(200, 300) / 100f);
    }

	public virtual void Update()
	{
        if (_isMove)
        {
            if (State == 1)
            {
                Vector3 pos = Sprite.localPosition;
                // Depth follows local y: y 5 gives z -0.0005 and y -5 gives -0.0015, so lower
                // animals get a smaller z.
                pos.z = -0.001f + transform.localPosition.y/10000f;
                Sprite.localPosition = pos;
            }

        }
	}

    void GetViTri()
    {
        // Once the animal has no pen, the scheduled move does nothing and the wander loop stops.
        if (Chuong != null)
        {
            _isMove = true;
            Ani.SetInteger("State", 0);
            GetPos();

            Chuong.ListPos[CurIndex].None = false;
        }
    }

    public int GetPos()
    {
        // Keeps drawing until it hits a free slot, so at least one ListPos entry must have None
        // true or this never returns. The current slot, if the animal holds one, is freed only
        // after the draw.
        int index = Random.Range(0, Chuong.ListPos.Count);
        while (!Chuong.ListPos[index].None)
        {
            index = Random.Range(0, Chuong.ListPos.Count);
        }
        if (CurIndex >= 0)
        {
            Chuong.ListPos[CurIndex].None = true;
        }
        Chuong.ListPos[index].None = false;
        CurIndex = index;

        // Flips the sprite on x so it faces the target slot.
        if (transform.localPosition.x < Chuong.ListPos[CurIndex].transform.localPosition.x)
        {
            Sprite.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            Sprite.localScale = new Vector3(-1, 1, 1);
        }
        // Duration is 3 times the world distance, so a slot 2 units away takes 6 seconds; on
        // arrival the loop continues only while State is still 1.
        transform.DOLocalMove(Chuong.ListPos[CurIndex].transform.localPosition, 3f * Vector2.Distance(transform.position, Chuong.ListPos[CurIndex].transform.position)).OnComplete(() =>
        {
            if(State==1)
            {
                
            SetEat();
            }
        });

        return index;
    }

    /// <summary>
    /// Rests 6.00 to 14.99 seconds, then GetViTri picks the next slot, forming the loop GetViTri,
    /// GetPos, SetEat while eating.
    /// </summary>
    void SetEat()
    {
        _isMove = false;
        Ani.SetInteger("State", 1);
        Invoke("GetViTri", Random.Range(600, 1500) / 100f);
    }

    public override void MouseDown(Vector3 pos)
    {
        if (IsNew)
        {
            // ManagerController.IsMove stays false for the whole drag and is set back in MouseUp.
            ManagerController.IsMove = false;
            base.MouseDown(pos);
            
            
        }

        
    }

    public override void MouseDrag(Vector3 pos)
    {
        if (IsNew)
        {
            base.MouseDrag(pos);

            // Keeps the dragged animal at z -100 while it follows the pointer.
            pos.z = -100;
            transform.position = pos;
            
        }
    }

    public override void MouseUp(Vector3 mousePos)
    {
        if (IsNew)
        {
            base.MouseUp(mousePos);
            mousePos.z = 0;
            ManagerController.IsMove = true;
            // A new animal dropped over a matching pen is placed if the pen has room, and recycled
            // otherwise; a placed animal opens its pen board instead.
            if (Chuong!=null)
            {
                if (Chuong.MoveInf.TimeInf == null)
                {
                    Chuong.MoveInf.TimeInf = new List<TimeInfor>();
                }

                // The pen's capacity is compared with the number of timer records it holds, so
                // MaxVatNuoi 3 with 3 records counts as full.
                if (Chuong.MaxVatNuoi > Chuong.MoveInf.TimeInf.Count)
                {
                    ItemSanPham = ManagerController.Ins.ItemSanPhamPrefab.Spawn().GetComponent<ItemSanPhamScript>();
                    ItemSanPham.SetSanPham(this, false);
                    ManagerController.Ins.DiemVang -= Price;
                    ManagerController.Ins.UpdateTopBar();
                    transform.SetParent(Chuong.Trans);
                    // Starts from slot 0 so GetPos has a position to tween from, then snaps
                    // straight to the slot it picked.
                    transform.localPosition = Chuong.ListPos[0].transform.localPosition;
                   int index= GetPos();
                   transform.localPosition = Chuong.ListPos[index].transform.localPosition;
                   IsNew = false;
                   ManagerController.Ins.ShopBuy = null;
                   transform.localScale = new Vector3(1, 1, 1);
                    // ShowShop runs only after ShopBuy is cleared and the animal is added to the
                    // pen.
                    Chuong.AddToChuong(this);
                    ShopController.Ins.ShowShop();
                    Ani.speed = 0;
                    ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(Chuong.Loai).SoLuong++;
                }
                else
                {
                    // Nothing is charged on a full pen; the dragged copy is just recycled.
                    ManagerController.Ins.ShowThongBao(transform.position, "Full stall");
                    gameObject.Recycle();
                    ManagerController.Ins.ShopBuy = null;
                }
                
            }
            else
            {
                gameObject.Recycle();
                ManagerController.Ins.ShowThongBao(transform.position, "not valid");
                ManagerController.Ins.ShopBuy = null;
            }
            
        }
        else if (Chuong == null)
        {
            ManagerController.Ins.ShowThongBao(transform.position, "not valid");
            ManagerController.Ins.ShopBuy = null;
            gameObject.Recycle();
        }
        else
        {
            BoardControl.Ins.ShowBoardChuong1(Chuong.transform.position, Chuong, this);
            
            // When the countdown is running and the animal has been fed, the remaining time is
            // shown as well.
            if (MoveInf.TimeInf[0].Time > 0 && State!=0)
            {
                ThoiGianScript.Ins.SetTime(this);

            }
            else if (ItemSanPham != null)
            {
                BoardControl.Ins.ShowBoardChuong1(Chuong.transform.position, Chuong, this);
            }
        }
        
        
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(IsNew&&coll.tag=="Chuong")
        {
            Chuong c =coll.GetComponent<Chuong>();
            // Pens of another kind are ignored, so Chuong stays null over them.
            if (c.MoveInf.Name == NameChuong)
            {
                Chuong = c;
            }
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (IsNew && coll.tag == "Chuong")
        {
            Chuong c = coll.GetComponent<Chuong>();
            // Leaving a different pen keeps the current one.
            if (c == Chuong)
            {
                Chuong = null;
            }
        }
    }

    public virtual void ThuHoach()
    {
        // Does nothing unless the product is ready.
        if (State == 2)
        {
            State = 0;
            MoveInf.TimeInf[0].State = State;
            Ani.speed = 0;
            ManagerController.Ins.ThuHoachUp1.Spawn().GetComponent<ThuHoachUpScript>().SetMoveLeft(transform.position);
            ThuHoachUpScript thu =   ManagerController.Ins.ThuHoachUp2.Spawn().GetComponent<ThuHoachUpScript>();
            thu.GetComponent<SpriteRenderer>().sprite = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(SanPhamTH).Img;
            
            thu.SetMoveRight(transform.position);
            // The timer refills here but counts again only after ChoAn restarts TimeTick.
            MoveInf.TimeInf[0].Time = MoveInf.TimeInf[0].MaxTime;
            ItemSanPham.gameObject.Recycle();

            // Adds KinhNghiem experience and one SanPhamTH item to storage, then swaps in the
            // food-request indicator.
            ManagerController.Ins.DiemKinhNghiem += KinhNghiem;
            ManagerController.Ins.UpdateTopBar();
            ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(SanPhamTH).SoLuong++;
            ItemSanPham = ManagerController.Ins.ItemSanPhamPrefab.Spawn().GetComponent<ItemSanPhamScript>();
            ItemSanPham.SetSanPham(this, false);
        }
    }


    public virtual void ChoAn(LuongThucs loai)
    {
        // Feeding works only from State 0 and uses one unit of the chosen food from storage.
        if (State == 0)
        {
            SanPhamKhoInfor info = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(loai);
            if (info.SoLuong > 0)
            {
                info.SoLuong--;
                
                Ani.speed = 1;
                if (ItemSanPham != null)
                {
                    ItemSanPham.gameObject.Recycle();
                    ItemSanPham = null;
                }
                
                // A food icon appears 3 units above the animal, falls onto it in 0.5 s, and is
                // then recycled.
                GameObject down = ManagerController.Ins.ItemDown.Spawn(transform.position + new Vector3(0, 3));
                down.transform.SetParent(ManagerController.Ins.EffectRigion);
                down.transform.localScale = new Vector3(0.5f, 0.5f);
                down.GetComponent<SpriteRenderer>().sprite = BoardControl.Ins.ThucAnSprites[Id];
                
                down.transform.DOMove(transform.position, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    down.Recycle();
                });
                print("Cho an");
                _isMove = true;
                State = 1;
                MoveInf.TimeInf[0].State = State;
                MoveInf.TimeInf[0].Time = MoveInf.TimeInf[0].MaxTime;
                // The countdown stopped itself at 0, so feeding starts it again.
                CancelInvoke("TimeTick");
                InvokeRepeating("TimeTick", 0.01f, 1f);
                SetPos();
            }
            else
            {
                // With none in stock, a warning board opens with that item's KimCuongGia and a
                // quantity of 1.
                ManagerController.Ins.WarningBoard.SetWarning(info.Img, string.Empty, info.KimCuongGia, loai, 1);
            }
        }
    }

    
}
