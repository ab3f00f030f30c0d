/*
 * Plays a timed lead-in before an object starts moving. Show places this object over a chosen
 * MoveScript and turns it on. Update then reveals four children at 0.2, 0.3, 0.4 and 0.5 seconds.
 * At 0.8 seconds it marks the object as moving, clears ManagerController.IsMove, opens the move
 * board above it and turns itself off. OnDisable resets the timer and hides the children so the
 * next Show starts again from zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardMoveScript : MonoBehaviour
{
    #region Fields

    public static BoardMoveScript Ins;
    public float CountTime;
    public List<GameObject> Items;

    #endregion

    private MoveScript _choosed;

    private void Awake()
    {
        Ins = this;
    }

    // Use this for initialization
    void Start()
    {
        foreach (Transform child in transform)
        {
            // Update indexes Items 0 to 3, so this object needs at least four children.
            Items.Add(child.gameObject);
            child.gameObject.SetActive(false);
        }
        gameObject.SetActive(false);
    }
    

    // Update is called once per frame
    void Update()
    {
        CountTime += Time.deltaTime;
        if (CountTime >= 0.2f)
        {
            Items[0].SetActive(true);
            if (CountTime >= 0.3f)
            {
                Items[1].SetActive(true);
                if (CountTime >= 0.4f)
                {
                    Items[2].SetActive(true);
                    if (CountTime >= 0.5f)
                    {
                        Items[3].SetActive(true);
                        if (CountTime >= 0.6f)
                        {
                            if (CountTime >= 0.8f)
                            {
                                _choosed.IsMove = true;
                                ManagerController.IsMove = false;  
                                // The board sits Size half-tiles above the object. For example,
                                // Size 2 raises it by 2 × TileHeightDiv2.
                                BoardControl.Ins.SetPos(_choosed.Trans.position + new Vector3(0,ManagerController.TileHeightDiv2 * _choosed.Size),_choosed.gameObject);
                                BoardControl.Ins.ShowBoardMove();
                                Reset();
                            }
                        }
                    }
                }
            }
        }
    }

    public void Reset()
    {
        gameObject.SetActive(false);
    }

    public void Show(MoveScript ob)
    {
        _choosed = ob;
        // The offset is (Size − 1) half-tiles, so an object of Size 1 gets no offset.
        gameObject.transform.position =ob.Trans.position + new Vector3(0,ManagerController.TileHeightDiv2 * (_choosed.Size -1));
        gameObject.SetActive(true);
    }

    void OnDisable()
    {
        // On the first disable in Start no object has been chosen yet, so the reset is skipped.
        if (_choosed != null)
        {
            CountTime = 0;
            foreach (GameObject item in Items)
            {
                item.SetActive(false);
            }
        }
    }

}
