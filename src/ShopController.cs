/*
 * Opens and closes the shop panel. The shop button opens it and hides itself. Closing sets the
 * animator flag, and EndHideAni then restores the button and deactivates the panel.
 */
using UnityEngine;

public class ShopController : MonoBehaviour
{
    public ShopTypeScript FirstShop;
    public static ShopController Ins;
    public GameObject ButtonShop;
    public Animator Ani;

    void Awake()
    {
        Ins = this;
        // The listener is attached in Awake, before the panel deactivates itself, so the button
        // works even though the shop starts hidden.
        ButtonShop.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ButtonShopClick);
        gameObject.SetActive(false);
    }

    void ButtonShopClick()
    {
        ShowShop();
    }

    public void ShowShop ()
	{
		SoundController.Ins.PlayerEffect (Sounds.SoundBoard);
        gameObject.SetActive (true);
        ButtonShop.gameObject.SetActive(false);
		// The animator is driven by this flag in reverse: false plays the showing state and true
		// the hiding state.
		Ani.SetBool("IsShow",false);
	}

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

	public void HideShop () {
		if (Ani.gameObject.activeInHierarchy) {
			if (!Ani.GetBool("IsShow")) {
				Ani.SetBool("IsShow",true);
			}
		}	
	}

	public void EndHideAni()
	{
		ButtonShop.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
