/*
 * Drives the world-space action menu that pops up over a tapped farm object and tracks it on
 * screen. SetPos, ShowBoardChuong, ShowBoardChuong1 and ShowBoardMayMoc each first call Reset,
 * which hides every sub-panel and clears the shared selection fields (Index, AnimalChoose,
 * DatChoose, MayChoose, ChuongChoose). Only then do they store the new selection and open one
 * panel with a short scale pop. The Sell and machine buttons later act on whichever selection
 * field is still set. For a chosen machine, its production queue is redrawn once per second.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using System;
using DG.Tweening;
public class BoardControl : MonoBehaviour {
	public static BoardControl Ins;
	public ThucAnScript1 ThucAn;
	public Sprite PlusImg;
	public MayScript MayChoose;
	public AnimalMove AnimalChoose;
	public Chuong ChuongChoose;
	public SoildScript DatChoose;
	public InforSanXuatFollow BoardFollow;
	public SanXuatController SanXuat;
	public List<SpriteInfor> Sprites;
	public List<Sprite> VatDungSprites;
	public List<Sprite>  ThucAnSprites;
	public List<GameObject> CayTrongPrefabs;
	public List<GiongCayScript> Items;
	public List<ItemSanXuat> ItemsMayMoc;
	public int Index ;
	public Transform Trans;
	public Vector3 Scale;
	public SpriteRenderer RemoveObstacleRender;
	public GameObject Contain;
	public GameObject GieoGiong;
	public GameObject ObstacleBoard;
	public GameObject BoardMove;
	public GameObject ThuHoach;
	public GameObject BoardChuong;
	public GameObject BoardMayMoc;
	public GameObject btnSell;
	public Transform ObjectFollow;
	/// <summary>
	/// Position the board is moved to each frame; its z is forced to -5 in Update, so the default z
	/// of 5 is never used.
	/// </summary>
	private Vector3 _followPos = new Vector3(0f, 0f, 5f);
	void Awake() {
		Ins = this;
		Trans = this.transform;
		Scale = Trans.localScale;
		// Refreshes the machine queue every second so the countdown of the first queued product
		// visibly ticks.
		InvokeRepeating("BoardUpdate1", 0.001f, 1f);
	}
	void Start () {
		this.gameObject.SetActive(false);
	}
	void Update () {
		// Keeps the board's on-screen size constant while zooming, e.g. orthographic size 8 gives
		// scale 2.
		Scale.x = Camera.main.orthographicSize / 4;
		Scale.y = Scale.x;
		Trans.localScale = Scale;
		if (ObjectFollow != null){
			_followPos = ObjectFollow.transform.position;
			}
		_followPos.z = -5f;
		transform.position = _followPos;
	}
	void BoardUpdate1()
	{
		if (MayChoose != null)
		{
			UpdateSanXuatBoard(MayChoose);
		}
	}
	public void SetPos(Vector3 pos, GameObject ob)
	{
		ObjectFollow = ob.transform;
		this.gameObject.SetActive(true);

		if (ob.tag == "Obstacle") {
			
			ObstacleChoose(ob);
		}
		else if (ob.tag == "Soild")
		{
			if (ob.GetComponent<SoildScript>().CayTrong != null)
			{
				SoildChoose2(ob);
			}
			else
				SoildChoose(ob);
			// Stored after the panel setup because SoildChoose and SoildChoose2 call Reset, which
			// clears DatChoose.
			DatChoose = ob.GetComponent<SoildScript>();
		}
		// Only soil and obstacle tags pick a panel here; for any other tag the board is still
		// activated and moved, but no sub-panel is opened.
		Trans.position = pos + ManagerController.VectorUp;
		Scale.x = Camera.main.orthographicSize / 5;
		Scale.y = Scale.x;
		Trans.localScale = Scale;
	}
	void ObstacleChoose(GameObject ob)
	{
		var obstacle = ob.GetComponent<ObstacleScript>();
		// The obstacle's removal tool is looked up in the goods storage so the panel shows its
		// icon and the owned amount.
		var item = ManagerController.Ins.BoardKhoThuPham.GetVatPham(obstacle.VatDung);
		RemoveObstacleRender.sprite = item.Img;
		var render = RemoveObstacleRender.GetComponent<RemoveObstacleScript>();
		render.VatDung = obstacle.VatDung;
		render.SLuong.Set(item.SoLuong);
		Reset();
		ObstacleBoard.SetActive(true);
		ScaleOnEnable(ObstacleBoard);
	}
	void ScaleOnEnable(GameObject ob)
	{
		this.gameObject.SetActive(true);
		ob.SetActive(true);
		// Contain is set to scale 1 and tweened to 1.1 over 0.1 s; only then is the given panel
		// tweened to scale 1, giving a short pop.
		Contain.transform.localScale = new Vector3(1f, 1f);
		Contain.transform.DOScale(1.1f, 0.1f).OnComplete(() =>
		{
			ob.transform.DOScale(1f, 0.1f);
		});
	}
	void SoildChoose(GameObject ob)
	{
		Reset();
		// Shows up to three seed slots starting at Index; slots past the end of Sprites are
		// hidden.
		for (int i = 0; i < 3; i++)
		{
			if (i + Index < Sprites.Count)
			{
				Items[i].gameObject.SetActive(true);
			Items[i].Img.sprite = Sprites[i + Index].Img;
				Items[i].Loai = Sprites[i + Index].Loai;
				Items[i].SLuong.Text.text =  ManagerController.Ins.BoardKhoLuongThuc.GetSoLuong(Sprites[i].Loai).ToString();
			}
			else
			{
				Items[i].gameObject.SetActive(false);
			}
		}
		ScaleOnEnable(GieoGiong);
	}
	void SoildChoose2(GameObject ob)
	{
		Reset();
		ScaleOnEnable(ThuHoach);
	}
	public void ShowBoardMove()
	{
		Reset();
		ScaleOnEnable(BoardMove);
	}
	/// <summary>
	/// Must run before any new selection is stored, since it nulls all four selection fields and
	/// sets the paging Index back to 0.
	/// </summary>
	void Reset()
	{
		Index = 0;
		GieoGiong.SetActive(false);
		ObstacleBoard.SetActive(false);
		BoardMove.SetActive(false);
		ThuHoach.SetActive(false);
		BoardChuong.SetActive(false);
		BoardMayMoc.SetActive(false);
		AnimalChoose = null;
		DatChoose = null;
		MayChoose = null;
		ChuongChoose = null;
	}
	public void ShowBoardChuong(Vector3 pos, Chuong ob)
	{
		// btnSell is not touched by Reset, so its state set here carries over to the next board
		// opened.
		btnSell.SetActive(true);
		Reset();
		ChuongChoose = ob;
		var sanpham = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(ChuongChoose.Loai);
		ThucAn.Img.sprite = ThucAnSprites[ChuongChoose.IndexThucAn];
		ThucAn.SLuong.Text.text = sanpham.SoLuong.ToString();
		ThucAn.Loai = ChuongChoose.Loai;
		ObjectFollow = ob.transform;
		Trans.position = pos + ManagerController.VectorUp;
		Scale.x = Camera.main.orthographicSize / 5;
		Scale.y = Scale.x;
		Trans.localScale = Scale;
		ScaleOnEnable(BoardChuong);
	}
	public void ShowBoardChuong1(Vector3 pos, Chuong ob, AnimalMove ani)
	{
		btnSell.SetActive(false);
		Reset();
		ChuongChoose = ob;
		// Set after Reset so Sell acts on this animal rather than on its pen.
		AnimalChoose = ani;
		var sanpham = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(ChuongChoose.Loai);
		ThucAn.Img.sprite = ThucAnSprites[ChuongChoose.IndexThucAn];
		ThucAn.SLuong.Text.text = sanpham.SoLuong.ToString();
		ThucAn.Loai = ChuongChoose.Loai;
		ObjectFollow = ob.transform;
		Trans.position = pos + ManagerController.VectorUp;
		Scale.x = Camera.main.orthographicSize / 5;
		Scale.y = Scale.x;
		Trans.localScale = Scale;
		ScaleOnEnable(BoardChuong);
	}
	public void ShowBoardMayMoc(MayScript may)
	{
		ObjectFollow = may.Trans;
		Reset();
		// Assigned after Reset, which would otherwise clear it; SetStateMayMoc and
		// UpdateSanXuatBoard both read it.
		MayChoose = may;
		Trans.position = may.transform.position + ManagerController.VectorUp;
		Scale.x = Camera.main.orthographicSize / 5;
		Scale.y = Scale.x;
		Trans.localScale = Scale;
		ScaleOnEnable(BoardMayMoc.gameObject);
		SetStateMayMoc(0);
		UpdateSanXuatBoard(may);
	}
	public void UpdateSanXuatBoard(MayScript may)
	{
		SanXuat.Reset();
		// A machine always shows at least two queue slots; smaller values are raised to 2 and
		// stored back.
		may.MoveInf.NumOfItem = may.MoveInf.NumOfItem >= 2 ? may.MoveInf.NumOfItem : 2;
		//Update none
		for (int i = 0; i < may.MoveInf.NumOfItem; i++)
		{
			SanXuat.Items[i].gameObject.SetActive(true);
			SanXuat.Items[i].Wating.text = "Empty";
			SanXuat.Items[i].Img.sprite = null;
			SanXuat.Items[i].BtKimCuong.gameObject.SetActive(false);
		}
		//Khi co san pham
		for (int i = 0; i < may.MoveInf.TimeInf.Count; i++)
		{
			if (i == 0)
			{
				SanXuat.Items[i].gameObject.SetActive(true);
				SanXuat.Items[i].Img.sprite = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(may.MoveInf.TimeInf[i].Id).Img;
				// Remaining time in seconds becomes h:m:s text, e.g. 75 shows as 00:01:15; the
				// diamond button is only offered for this first, running product.
				SanXuat.Items[i].Wating.text = TimeSpan.FromSeconds(may.MoveInf.TimeInf[i].Time).ToString();
				SanXuat.Items[i].BtKimCuong.gameObject.SetActive(true);
			}
			else
			{
				SanXuat.Items[i].gameObject.SetActive(true);
				SanXuat.Items[i].Img.sprite = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(may.MoveInf.TimeInf[i].Id).Img;
				SanXuat.Items[i].Wating.text = "Watting...";
			}
		}
		//extend
		if (may.MoveInf.NumOfItem < 4)
		{
			SanXuat.Items[may.MoveInf.NumOfItem > 2 ? may.MoveInf.NumOfItem : 2].gameObject.SetActive(true);
			SanXuat.Items[may.MoveInf.NumOfItem > 2 ? may.MoveInf.NumOfItem : 2].BtKimCuong.SetActive(true);
			SanXuat.Items[may.MoveInf.NumOfItem > 2 ? may.MoveInf.NumOfItem : 2].Img.sprite = PlusImg;
			SanXuat.Items[may.MoveInf.NumOfItem > 2 ? may.MoveInf.NumOfItem : 2].Wating.text = "Extend";
		}
	}
	public void SetStateMayMoc(int value)
	{
		// Pages move by three; a value of 0 only redraws the current page. With 7 products, Index
		// goes 0 → 3 → 6 and stops, since 6 is not below 7 - 3 = 4. The last page then shows one
		// item.
		if (value < 0 && Index > 0)
		{
			Index -= 3;
		}
		if (value > 0 && Index < (MayChoose.SanPham.Count - 3))
		{
			Index += 3;
		}
		
		for (int i = 0; i < 3; i++)
		{
			if (i + Index < MayChoose.SpriteSanPham.Count)
			{
				ItemsMayMoc[i].gameObject.SetActive(true);
				ItemsMayMoc[i].Loai = MayChoose.Loais[i + Index];
				ItemsMayMoc[i].Img.sprite = MayChoose.SpriteSanPham[i + Index];
			}
			else
			{
				ItemsMayMoc[i].gameObject.SetActive(false);
			}
		}
	}
	public void SetStateGiongCay(int value)
	{
		if (value < 0 && Index > 0)
		{
			Index -= 3;
		}
		if (value > 0 && Index < (Sprites.Count - 3))
		{
			Index += 3;
		}
		for (int i = 0; i < 3; i++)
		{
			if (i + Index < Sprites.Count)
			{
				Items[i].gameObject.SetActive(true);
				Items[i].Img.sprite = Sprites[i + Index].Img;
				Items[i].Loai = Sprites[i + Index].Loai;
				Items[i].SLuong.Text.text = ManagerController.Ins.BoardKhoLuongThuc.GetSoLuong(Sprites[i + Index].Loai).ToString();
			}
			else
			{
				Items[i].gameObject.SetActive(false);
			}
		}
	}

	public void WarningButtonClose(GameObject ob)
	{
		// Shrinks the object to zero over 0.3 s, then deactivates it; its scale stays at zero
		// afterwards.
		ob.transform.DOScale(new Vector2(0f, 0f), 0.3f).OnComplete(() =>
		{
			ob.SetActive(false);
		});
	}
	//---------------------------May mọc --------------------
	public void SXNhanh()
	{
		MayChoose.SXNhanh();
	}
	public void MoRongHangDoi()
	{
		MayChoose.MoRongHangDoi();
	}
	public void SellItem()
	{
		// Only the first non-null selection is destroyed, checked in the order animal, pen, soil,
		// machine.
		if (AnimalChoose != null)
		{
			print("Sell animal");
			Destroy(AnimalChoose.gameObject);
		}
			
		else if (ChuongChoose != null)
		{
			Destroy(ChuongChoose.gameObject);
			print("Sell chuong");
		}
			
		else if (DatChoose != null)
		{
			Destroy(DatChoose.gameObject);
			print("Sell soild");
		}
			
		else if (MayChoose != null)
		{
			Destroy(MayChoose.gameObject);
			print("Sell may");
		}
		ManagerController.Ins.UpdateTopBar();
	}
	public void SellClick()
	{
		if (AnimalChoose != null)
		{
			SellBoard.Ins.ShowBoard(AnimalChoose.IconSprite, AnimalChoose.Price, 0);

		}
		else if (ChuongChoose != null)
		{
			int animalsPrice = 0;
			if (ChuongChoose.Animals.Count > 0)
			{
				// The pen price includes its animals, valued at the first animal's price, e.g. 3
				// animals at 50 plus a pen at 200 gives 350.
				animalsPrice = ChuongChoose.Animals.Count * ChuongChoose.Animals[0].Price;
			}
			SellBoard.Ins.ShowBoard(ChuongChoose.iconSprite, ChuongChoose.Price + animalsPrice, 0);
		}
		else if (DatChoose != null)
		{

			SellBoard.Ins.ShowBoard(DatChoose.iconSprite, DatChoose.Price, 0);
		}
		else if (MayChoose != null)
		{

			SellBoard.Ins.ShowBoard(MayChoose.iconSprite, MayChoose.Price, 0);
		}
	}
}
