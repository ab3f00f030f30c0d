/*
 * Zooms the main orthographic camera with the mouse wheel while keeping the world point under the
 * cursor in place.
 */
using UnityEngine;

public class ZoomCenter : MonoBehaviour
{
    public float minOrthoSize = 2f;
    public float maxOrthoSize = 25f;
    public float zoomSpeed = 0.5f;

    void Start()
    {
    }

    void Update()
    {
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (Mathf.Abs(scroll) > 0.01f)
        {
            Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Positive scroll grows the size, which zooms out; scroll 0.2 at speed 0.5 adds 0.1.
            Camera.main.orthographicSize += zoomSpeed * scroll;
            Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, minOrthoSize, maxOrthoSize);
            // The cursor's world point before minus after the size change; adding it to the camera
            // position pulls that point back under the cursor.
            mPos -= Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Camera.main.transform.position += mPos;
        }
    }
}
