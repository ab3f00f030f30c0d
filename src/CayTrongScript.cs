/*
 * Grows a crop on the countdown in MoveInf.TimeInf[0]. Awake builds stage thresholds and starts
 * the countdown at MaxTime, and StartTimer ticks it down once a second. Each tick swaps the sprite
 * when the time hits a threshold, and CayTrongLoad catches up with SaveGame.Second offline
 * seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class CayTrongScript : MouseBase 
{
    public LuongThucs Loai;
    public int Level;
    public string PrefabName;
    public Sprite IconSprite;
    public List<Sprite> Sprites;
    public List<int> GianDoans;
    public Transform Trans;
    private Vector3 _pos;

    public virtual void Awake()
    {
        Trans = transform;
        _pos = Trans.position;
        _pos.x = 0.0001f;
        Trans.position = _pos;

        for (int i = Sprites.Count - 1; i >= 0; i--)
        {
            // Thresholds fall from the last stage: MaxTime 100 with 4 sprites gives 75, 50, 25, 0,
            // so Sprites[0] appears at 75 and the last sprite at 0.
            GianDoans.Add((MoveInf.TimeInf[0].MaxTime / Sprites.Count) * i);
        }
        GetComponentInChildren<SpriteRenderer>().sprite = Sprites[0];

        MoveInf.TimeInf[0].Time = MoveInf.TimeInf[0].MaxTime;
    }

    public virtual void Start()
    {
        StartTimer();
    }

    public void StartTimer()
    {
        // Cancelling first keeps repeated calls from stacking timers.
        CancelInvoke("TimeTick");
        InvokeRepeating("TimeTick", 0.01f, 1);
    }

    public void TimeTick()
    {
        if (MoveInf.TimeInf[0].Time > 0)
        {
            --MoveInf.TimeInf[0].Time;
        }
        else
        {
            CancelInvoke("TimeTick");
        }

        for (int i = 0; i < Sprites.Count; i++)
        {
            if (MoveInf.TimeInf[0].Time == GianDoans[i])
            {
                GetComponentInChildren<SpriteRenderer>().sprite = Sprites[i];
            }
        }
    }

    public virtual void ThuHoach()
    {
    }

    public void CayTrongLoad()
    {
        if (SaveGame.Second >= MoveInf.TimeInf[0].Time)
        {
            MoveInf.TimeInf[0].Time = 0;
            GetComponentInChildren<SpriteRenderer>().sprite = Sprites[Sprites.Count - 1];
        }
        else
        {
            MoveInf.TimeInf[0].Time -= (int)SaveGame.Second;
            for (int i = Sprites.Count - 1; i >= 0; i--)
            {
                // Picks the latest stage already passed: remaining 30 with thresholds 75, 50, 25,
                // 0 shows Sprites[1].
                if (MoveInf.TimeInf[0].Time < GianDoans[i])
                {
                    GetComponentInChildren<SpriteRenderer>().sprite = Sprites[i];
                    break;
                }
            }
        }
    }
}
