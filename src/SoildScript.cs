/*
 * Manages one plot of soil that can hold a single CayTrongScript. On release, a tap either
 * harvests a ready plant or shows its remaining time. AddCay plants from BoardControl's prefab
 * list when the player has seeds and the level is high enough. RemoveCay harvests a plant whose
 * timer has reached zero, granting experience and stock. LoadData and UpdateData keep
 * MoveInf.Index and the plant's time entry in step, so the plant can be rebuilt when the game is
 * reloaded.
 */
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class SoildScript : MoveScript {

	public CayTrongScript CayTrong;

	public override void MouseUp (Vector3 mousePos)
	{

		// The camera position is compared with DownPos, so a release with no camera movement since
		// the press is treated as a tap rather than a pan.
		if (Vector2.Distance (Camera.main.transform.position, DownPos) <= .01f) {
			if (!IsMove) {
				BoardControl.Ins.SetPos (Trans.position, gameObject);
				if (CayTrong != null) {
					// A timer value of 0 means the plant is grown and is harvested at once;
					// otherwise the time panel is shown and the board is hidden.
					if (CayTrong.MoveInf.TimeInf [0].Time == 0) {
						CayTrong.ThuHoach ();
					} else {
						ThoiGianScript.Ins.SetTime (CayTrong);
						BoardControl.Ins.gameObject.SetActive (false);
					}
				}
			}
		}

		base.MouseUp (mousePos);
	}

	/// <summary>
	/// Trồng cây lên mảnh đất
	/// </summary>
	/// <param name="index">Index.</param>
	public bool AddCay(int index, int soluong){
		// The incoming index is offset by BoardControl's Index. For example, item 1 with a board
		// Index of 4 selects prefab 5.
		index = index + BoardControl.Ins.Index;
		if (CayTrong == null) {
            if (soluong > 0)
            {
                
                CayTrong = BoardControl.Ins.CayTrongPrefabs[index].Spawn().GetComponent<CayTrongScript>();
                // A fresh plant starts its countdown from MaxTime and shows its first growth
                // sprite.
                CayTrong.MoveInf.TimeInf[0].Time = CayTrong.MoveInf.TimeInf[0].MaxTime;
                CayTrong.GetComponentInChildren<SpriteRenderer>().sprite = CayTrong.Sprites[0];
                  // The level check runs after spawning, so a locked plant must be recycled and
                  // the field cleared, leaving the plot empty.
                  if (CayTrong.Level <= ManagerController.Level)
                {
                    CayTrong.Trans.parent = Trans;
                    CayTrong.StartTimer();
                    // The small negative z draws the plant just in front of the soil.
                    CayTrong.transform.localPosition = new Vector3(0, ManagerController.TileHeightDiv2, -.0001f);
                    // Storing the prefab index lets LoadData respawn the same plant later;
                    // RemoveCay resets it to -1.
                    MoveInf.Index = index;
                    // A sprite of the chosen item drops from 3 units above the plot onto the plant
                    // and is recycled when the tween ends.
                    GameObject effect = ManagerController.Ins.ItemDown.Spawn(transform.position + new Vector3(0, 3f));
                    effect.transform.SetParent(ManagerController.Ins.EffectRigion);
                    effect.transform.localScale = new Vector3(.5f, .5f);
                    effect.GetComponent<SpriteRenderer>().sprite = BoardControl.Ins.Sprites[index].Img;

                    effect.transform.DOMove(CayTrong.transform.position, .5f).SetEase(Ease.OutBack).OnComplete(() =>
                    {
                        effect.Recycle();
                    });
                    return true;
                }
                else
                {
                    ManagerController.Ins.UIThongBao.ThongBao("Wait until level " + CayTrong.Level);
                    CayTrong.Recycle();
					CayTrong = null;
                    return false;
                }
            }
            else
            {
                // With no seeds, the plant is spawned only to read its Level. When unlocked, the
                // warning board offers one unit of the product at its KimCuongGia price; either
                // way the plant is recycled and false is returned.
                CayTrong = BoardControl.Ins.CayTrongPrefabs[index].Spawn().GetComponent<CayTrongScript>();

                if (CayTrong.Level <= ManagerController.Level)
                {
                    var iteminfor = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(BoardControl.Ins.CayTrongPrefabs[index].GetComponent<CayTrongScript>().Loai);
                    ManagerController.Ins.WarningBoard.SetWarning(iteminfor.Img, string.Empty, iteminfor.KimCuongGia, iteminfor.Loai, 1);
                    BoardControl.Ins.gameObject.SetActive(false);
                    CayTrong.Recycle();
					CayTrong = null;
                }
                else
                {
                    ManagerController.Ins.UIThongBao.ThongBao("Wait until level " + CayTrong.Level);
                    BoardControl.Ins.gameObject.SetActive(false);
                    CayTrong.Recycle();
					CayTrong = null;
                    return false;
                }
                return false;
            } 
        }
         // Reached when the plot already holds a plant, so nothing is planted.
         return false;
    }

	/// <summary>
	/// Thu hoạch cây lên mảnh đất
	/// </summary>
	public void RemoveCay(){
		// Harvest only happens when a plant exists and its timer is 0; otherwise the call does
		// nothing.
		if (CayTrong != null) {
			if (CayTrong.MoveInf.TimeInf [0].Time == 0) {
				MoveInf.Index = -1;
				ManagerController.Ins.ThuHoachUp1.Spawn ()
					.GetComponent<ThuHoachUpScript> ()
					.SetMoveLeft (this.transform.localPosition);
				
				ThuHoachUpScript thUp2 = ManagerController.Ins.ThuHoachUp2.Spawn ()
					.GetComponent<ThuHoachUpScript> ();
				thUp2.GetComponent<SpriteRenderer> ().sprite = ManagerController.Ins.BoardKhoLuongThuc.GetSanPham (CayTrong.Loai).Img;
				thUp2.SetMoveRight (this.transform.localPosition);
				
				// A harvest adds the plant's KinhNghiem to experience and 2 units of its product
				// to stock.
				ManagerController.Ins.DiemKinhNghiem += CayTrong.KinhNghiem;
				ManagerController.Ins.UpdateTopBar ();
				ManagerController.Ins.BoardKhoLuongThuc.GetSanPham (CayTrong.Loai).SoLuong += 2;
				
				CayTrong.Recycle ();
				CayTrong = null;
			}
		}
	}

	/// <summary>
	/// Load memory when start game
	/// </summary>
	/// <param name="moveInfor">Move infor.</param>
	public override void LoadData (MoveInfor moveInfor)
	{
		base.LoadData (moveInfor);
		// MoveInf is reassigned to the passed object after the base load, so later writes go to
		// that same instance.
		MoveInf = moveInfor;
		if (MoveInf.Index >= 0) {
			// A non-negative Index marks a planted plot; the saved time entry is copied onto the
			// new plant before CayTrongLoad runs.
			CayTrong = BoardControl.Ins.CayTrongPrefabs [MoveInf.Index].Spawn ()
				.GetComponent<CayTrongScript> ();
			CayTrong.Trans.parent = Trans;
			CayTrong.transform.localPosition = new Vector3 (0, ManagerController.TileHeightDiv2, -.0001f);
			CayTrong.MoveInf.TimeInf [0] = moveInfor.TimeInf [0];
			CayTrong.CayTrongLoad ();
		}
	}

	/// <summary>
	/// Update data when return game
	/// </summary>
	public override void UpdateData ()
	{
		// TimeInf is rebuilt to hold only the current plant's entry, or nothing for an empty plot,
		// before the base save runs.
		MoveInf.TimeInf.Clear ();
		if (CayTrong != null) {
			MoveInf.TimeInf.Add (CayTrong.MoveInf.TimeInf [0]);
		}
		base.UpdateData ();
	}
}
