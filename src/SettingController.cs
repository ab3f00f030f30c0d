/*
 * Drives the settings panel. The panel opens and closes through the animator's "IsShow" flag, and
 * EndHideSetting deactivates the group afterwards. The remaining buttons play a click sound and
 * forward to sound, ads, policy-board or save code. Quit saves everything before it loads the
 * more-games scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingController : MonoBehaviour {
    public static SettingController Ins;
    public Animator Ani;
    public GameObject SettingGroup;

    // Use this for initialization
    void Awake () {
		Ins = this;
	}

	// Use this for initialization
	void Start () {
        SettingGroup.SetActive (false);
        // This replaces any Animator assigned in the inspector with the one on this object.
        Ani = GetComponent<Animator> ();
	}

    public void ButtonSettingClick() {
        SoundController.Ins.PlayerEffect (Sounds.UIClick);
        SettingGroup.SetActive (true);
        // Each click flips the flag, so a second click closes the panel. The group is activated
        // first so the opening animation can be seen.
        Ani.SetBool ("IsShow", !Ani.GetBool ("IsShow"));
    }

    public void HideSetting() {
        // The flag is only cleared while the animator's object is active in the hierarchy and the
        // panel is showing.
        if (Ani.gameObject.activeInHierarchy) {
            if (Ani.GetBool ("IsShow")) {
                Ani.SetBool ("IsShow", false);
            }
        }
    }

    public void EndHideSetting() {
        SettingGroup.SetActive (false);
    }

    public void ButtonQuitClick() {
        // Saving happens before the scene load so the current state is written first.
        SaveGame.SaveAll ();
        SoundController.Ins.PlayerEffect (Sounds.UIClick);
        Application.LoadLevel ("MoreGameScene");
    }

    public void ButtonSoundClick(Image img) {
        ManagerController.Ins.PolicyBoard.SetWarning ();
    }

    public void ButtonMusicClick(Image img) {
        SoundController.Ins.ButtonMusicClick (img);
        SoundController.Ins.PlayerEffect (Sounds.UIClick);
    }

    public void ButtonRatClick() {
        SoundController.Ins.PlayerEffect (Sounds.UIClick);
        AdsController.Instance.Rate ();
    }

    public void ButtonShareClick() {
        SoundController.Ins.PlayerEffect (Sounds.UIClick);
        AdsController.Instance.ShareLink ();
    }
}
