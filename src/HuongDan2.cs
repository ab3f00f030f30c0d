/*
 * Runs a paged tutorial made of the HuongDans objects. It appears only while the "huongdan"
 * PlayerPrefs value is 0, which is also the default when the key is unset. Show also writes a
 * nonzero value for that key, so once any page has been shown, the next Start hides the tutorial.
 * Next and Previous move CurrentIndex and toggle the navigation buttons. Done writes 1 and closes
 * the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class HuongDan2 : MonoBehaviour {
    public List<GameObject> HuongDans;
    public int CurrentIndex;
    public GameObject ButtonNext;
    public GameObject ButtonPrivious;
    public GameObject ButtonDone;
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("huongdan")==0)
        {
            ButtonPrivious.GetComponent<Button>().onClick.AddListener(ButtonPreviousClick);
            ButtonNext.GetComponent<Button>().onClick.AddListener(ButtonNextClick);
            ButtonDone.GetComponent<Button>().onClick.AddListener(ButtonDoneClick);
            CurrentIndex = 0;
            Show(CurrentIndex);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
	/// <summary>
	/// Only indexes 0 to 2 display a page; any other index leaves every page hidden after HideAll.
	/// The saved value is the index plus one.
	/// </summary>
	public void Show(int index)
    {
        HideAll();
  
        if(index == 0)
        { 
            gameObject.SetActive(true);
            HuongDans[0].SetActive(true);
            PlayerPrefs.SetInt("huongdan", 1);
        }
        else if(index == 1)
        {
            gameObject.SetActive(true);
            HuongDans[1].SetActive(true);
            PlayerPrefs.SetInt("huongdan", 2);
        }
        else if(index == 2)
        {
            gameObject.SetActive(true);
            HuongDans[2].SetActive(true);
            PlayerPrefs.SetInt("huongdan", 3);
        }
    }
    public void HideAll()
    {
        foreach (var a in HuongDans)
        {
            a.SetActive(false);
        }
    }
    public void ButtonNextClick()
    {
        CurrentIndex = CurrentIndex + 1;
    
        // With four pages, the step from index 2 to 3 reaches the last page, so Done replaces
        // Next. Index 3 falls outside Show's cases, so no page is displayed.
        if (CurrentIndex == HuongDans.Count - 1)
        {
            ButtonDone.SetActive(true);
            ButtonNext.SetActive(false);
            Show(CurrentIndex);

        }
        else if (CurrentIndex < HuongDans.Count - 1)
        {
            ButtonNext.SetActive(true);
          
            Show(CurrentIndex);
        }
       
        ButtonPrivious.SetActive(true);
       
    }
    public void ButtonPreviousClick()
    {
        // Done is made visible on every backward step, whatever page is reached.
        ButtonDone.gameObject.SetActive(true);
        CurrentIndex = CurrentIndex - 1;
        if (CurrentIndex == 0)
        {
            ButtonPrivious.SetActive(false);
          
            Show(CurrentIndex);

        }
        else if (CurrentIndex > 0)
        {
            ButtonPrivious.SetActive(true);
           
            Show(CurrentIndex);

        }
        ButtonNext.SetActive(true);
    }

    /// <summary>
    /// Writing 1, a nonzero value, keeps Start from showing the tutorial again.
    /// </summary>
    public void ButtonDoneClick()
    {
        PlayerPrefs.SetInt("huongdan", 1);
        gameObject.SetActive(false);
    }
}
