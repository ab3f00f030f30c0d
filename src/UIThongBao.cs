/*
 * A notice panel. ThongBao shows it with the given text, and EndAni hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIThongBao : MonoBehaviour {
    public Text Content;

    public void ThongBao(string content)
    {
        // The panel is activated before the text is set, so a hidden notice appears again.
        gameObject.SetActive(true);
        Content.text = content;
    }

    public void EndAni()
    {
        gameObject.SetActive(false);
    }
}
