using UnityEngine;
using System;

public class ThoiGianScript : MonoBehaviour
{

    public static ThoiGianScript Ins;
    public MouseBase Obj;
    public TextMesh ThoiGian;

    public DateTime TimeView;
    public Vector3 Scale;

    public void Awake()
    {
        Ins = this;
        this.gameObject.SetActive(false);
    }

    // Use this for initialization
    public void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
        // Scale tracks the camera zoom so the label keeps its on-screen size; orthographic size 8
        // gives scale 2.
        Scale.x = Camera.main.orthographicSize / 4;
        Scale.y = Scale.x;
        transform.localScale = Scale;

        if (Obj != null)
        {
            transform.position = Obj.transform.position + new Vector3(0, -0.3f, -100);
        }

        // Once the first task time reaches zero the label hides, and OnDisable stops its own
        // TimeTick; the watched object's countdown goes on.
        if (Obj.MoveInf.TimeInf[0].Time == 0)
        {
            this.gameObject.SetActive(false);
        }

    }

    public void SetTime(MouseBase obj)
    {
        Obj = obj;
        this.gameObject.SetActive(true);
        transform.position = Obj.transform.position + new Vector3(0, -0.3f, -100);
        // Refreshes every 0.01 seconds; TimeSpan formatting shows 90 seconds as 00:01:30.
        InvokeRepeating("TimeTick", 0.01f, 0.01f);
    }

    public void TimeTick()
    {
        ThoiGian.text = TimeSpan.FromSeconds(Obj.MoveInf.TimeInf[0].Time).ToString();
    }

    void OnDisable()
    {
        CancelInvoke("TimeTick");
    }

   

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

}
