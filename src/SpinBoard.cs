/*
 * Drives the spin wheel. Update rotates the object by speed degrees each frame. Spin, invoked
 * every 0.5 seconds, lowers speed by 0.5 and alternates the frame sprite. Starting at 10, speed
 * reaches 0 after 20 calls, so the 21st call, about 10 seconds in, stops the wheel. It then sets
 * ManagerController.CanCheck so the arrow trigger awards the segment under it, and saves the
 * incremented spin count. IsSpin blocks new spins and closing while the wheel turns.
 */
using UnityEngine;
using UnityEngine.UI;
public class SpinBoard : MonoBehaviour {
    public Image Khung;
    public Sprite sp1;
    public Sprite sp2;
    public Sprite sp3;
    public Button FreeSpin;
    public Button GemSpin;
    public Text Gems;
    private float speed;
    private bool check;

    public Transform SpinResult;
   
   

     bool IsSpin;
     int numSpin;
    void Start()
    {
        numSpin = PlayerPrefs.GetInt("NumSpin", 0);
        IsSpin = true;
       
        UpdateButton();
        SpinResult.gameObject.SetActive(false);
    }

    void Update()
    {
        gameObject.transform.eulerAngles -= new Vector3(0, 0, speed);
    }

    private void UpdateButton()
    {
        // The first spin ever is free; after that, each spin costs as many gems as spins already
        // made, and that cost is shown in Gems.
        if(numSpin==0)
        {
            FreeSpin.gameObject.SetActive(true);
            GemSpin.gameObject.SetActive(false);
        }
        else
        {
            FreeSpin.gameObject.SetActive(false);
            GemSpin.gameObject.SetActive(true);
            Gems.text = "" + numSpin;
        }
    }

    void Spin()
    {
        if (speed>0f)
        {
            speed -= 0.5f;
            check=!check;
            if(check)
            {
                Khung.sprite = sp2;
            }
            else
            {
                Khung.sprite = sp3;
            }
        }
        else if(speed<=0f)
        {
           
            IsSpin = true;
            CancelInvoke("Spin");
          
            Khung.sprite = sp1;
            ManagerController.CanCheck =true;
            numSpin = numSpin + 1;
            PlayerPrefs.SetInt("NumSpin", numSpin);
            UpdateButton();
        }
    }

    public void SpinClick()
    {
        if(IsSpin)
        {
            IsSpin = false;
            speed = 10;
            check=false;
            InvokeRepeating("Spin", 0f, .5f);
            
        }

    }
    public void GemsSpinClick()
    {
        if(IsSpin)
        {
            SpinResult.gameObject.SetActive(false);
            IsSpin = false;
            // For example, after 3 spins the next one needs and removes 3 gems. Without enough
            // gems, IsSpin is restored so the board stays usable.
            if (ManagerController.Ins.DiemKimCuong >= numSpin)
            {
                ManagerController.Ins.DiemKimCuong -= numSpin;
                ManagerController.Ins.UpdateTopBar();
                speed = 10;
                check = false;
                InvokeRepeating("Spin", 0f, .5f);
            }
            else
            {
                IsSpin = true;
                ManagerController.Ins.ShowUIThongBao("You are not enought Gems!");
            }
        }
       
    }

    /// <summary>
    /// The parent object is hidden only while the wheel is idle.
    /// </summary>
    public void CloseClick()
    {
        if (IsSpin)
        gameObject.transform.parent.gameObject.SetActive(false);
    }
}
