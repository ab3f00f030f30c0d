using UnityEngine;
using UnityEngine.UI;

public class ClaimGiftBoard : MonoBehaviour
{
    /// <summary>
    /// Img is not set here; other code fills it.
    /// </summary>
    public Image Img;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Only hides the board; nothing is claimed here.
    /// </summary>
    public void ButtonCloseClick()
    {
        gameObject.SetActive(false);
    }
}
