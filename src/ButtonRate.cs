/*
 * Hooks this object's Button click to AdsController.Rate, which acts only on Android.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonRate : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Button>().onClick.AddListener(() => { RateClick();});
	}

    void RateClick()
    {
        AdsController.Instance.Rate();
    }
}
