using UnityEngine;
using UnityEngine.UI;

public class PhanThuongMoHomScript : MonoBehaviour {
    public Image Img;
    private void OnEnable() {
        // Each enable, Show included, schedules Hide 1.4 seconds later; calling Show while already
        // active schedules nothing new.
        Invoke("Hide", 1.4f);
    }
    public void Show(Sprite img) {
        Img.sprite = img;
        gameObject.SetActive(true);
    }
    private void Hide() {
        gameObject.SetActive(false);
    }
}
