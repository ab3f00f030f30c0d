using UnityEngine;

public class LogoScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Keeps the logo on screen for 2.5 seconds before GameScene loads.
        Invoke("Load",2.5f);
	}
	void Load()
    {
        Application.LoadLevel("GameScene");
    }
}
