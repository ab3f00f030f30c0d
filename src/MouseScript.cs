/*
 * Pans and zooms the main orthographic camera and keeps it inside the board. Update reads the
 * scroll wheel or a two-finger pinch, zooms around the point under the cursor within sizes 3 to 8,
 * then pushes the camera back in bounds according to the code from ManagerController.CheckCamera.
 * Press handlers hide open panels and remember the press point. Drag handlers move the camera by
 * the pointer's offset, but only where CheckCamera reports 0. Release carries the last drag point
 * over as the new start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MouseScript : MouseBase
{
    const float OrthographicSizeMin = 3.0f;
    const float OrthographicSizeMax = 8f;
    const float ZoomSpeed = 3f;
    const float OrthoZoomSpeed = 0.5f;

    public TextMesh Text;

    /// <summary>
    /// _oldPos is the pointer position at press; _newPos is the latest drag position, which is
    /// copied into _oldPos on release.
    /// </summary>
    private Vector3 _oldPos, _newPos;
    float _zoomDelta;
    // Use this for initialization
    public void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {
        _zoomDelta = Input.GetAxis("Mouse ScrollWheel");

        if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 touchZeroLastPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOneLastPos = touchOne.position - touchOne.deltaPosition;

            float prevTouchDeltaMag = (touchZeroLastPos - touchOneLastPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Positive when the fingers move together, so pinching in zooms out. For example,
            // fingers 200 px apart last frame and 180 now, at 0.016 s per frame, give 20 times
            // 0.016 = 0.32, which adds 0.96 to the size.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            _zoomDelta = deltaMagnitudeDiff * Time.deltaTime;
        }

        if (Mathf.Abs(_zoomDelta) > 0.01f)
        {
            // The world point under the cursor is read before and after resizing, and shifting the
            // camera by the difference keeps that point under the cursor.
            var worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            Camera.main.orthographicSize += ZoomSpeed * _zoomDelta;
            Camera.main.orthographicSize = Mathf.Clamp(
                Camera.main.orthographicSize, OrthographicSizeMin, OrthographicSizeMax);
            var zoomOffset = worldPos - Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Camera.main.transform.position += zoomOffset;
        }

        var cameraPos = Camera.main.transform.position;
        var type = ManagerController.Ins.CheckCamera(cameraPos);
        // Each code pushes one edge back, using half height = orthographicSize and half width =
        // size times aspect: 1 puts the left view edge at x 0, 2 the right edge at BoundRight, 3
        // the top edge at y 0, 4 the bottom edge at BoundBottom.
        if (type == 1)
        {
            var pos = Camera.main.transform.position;
            pos.x = Camera.main.orthographicSize * Camera.main.aspect;
            Camera.main.transform.position = pos;
        }
        if (type == 2)
        {
            var pos = Camera.main.transform.position;
            pos.x = ManagerController.Ins.BoundRight - Camera.main.orthographicSize * Camera.main.aspect;
            Camera.main.transform.position = pos;
        }
        if (type == 3)
        {

            var pos = Camera.main.transform.position;
            pos.y = -Camera.main.orthographicSize;
            Camera.main.transform.position = pos;
        }
        if (type == 4)
        {
            var pos = Camera.main.transform.position;
            pos.y = ManagerController.Ins.BoundBottom + Camera.main.orthographicSize;
            Camera.main.transform.position = pos;
        }
    }

    public void MouseDown1(Vector3 pos)
    {
        // The camera position at press is kept in DownPos so that later code can tell a pan from a
        // tap by how far the camera moved.
        DownPos = Camera.main.transform.position;
        SettingController.Ins.HideSetting();
        ShopController.Ins.HideShop();
        ThoiGianScript.Ins.Hide();

        // A pending ShopBuy is recycled and cleared unless this press hits its collider;
        // RaycastAll with a zero direction returns every collider at pos.
        if (ManagerController.Ins.ShopBuy != null)
        {
            RaycastHit2D[] hit = Physics2D.RaycastAll(pos, Vector2.zero);
            bool isActive = true;
            foreach (var t in hit)
            {
                if (t.collider.gameObject == ManagerController.Ins.ShopBuy)
                {
                    isActive = false;
                    break;
                }
            }
            if (isActive)
            {
                ManagerController.Ins.ShopBuy.Recycle();
                ManagerController.Ins.ShopBuy = null;
            }
        }

        _oldPos = pos;
    }

    public void MouseDrag1(Vector3 pos)
    {
        this._newPos = pos;
        var boardPos = Camera.main.transform.position;
        boardPos -= (_newPos - _oldPos);

        // The step is applied only if CheckCamera returns 0 for the proposed position; otherwise
        // this drag step is dropped and the camera stays where it is.
        if (ManagerController.Ins.CheckCamera(boardPos) == 0)
        {
            Camera.main.transform.position = boardPos;
        }
        if (Vector2.Distance(Camera.main.transform.position, DownPos) >= 0.1f)
        {
            BoardMoveScript.Ins.gameObject.SetActive(false);
        }
    }
    public void MouseUp1(Vector3 pos)
    {
        _oldPos = _newPos;
    }

    public override void MouseDown(Vector3 pos)
    {
        // Unlike MouseDown1, it also hides BoardControl and leaves ShopBuy alone.
        BoardControl.Ins.gameObject.SetActive(false);
        SettingController.Ins.HideSetting();
        ShopController.Ins.HideShop();
        ThoiGianScript.Ins.Hide();

        _oldPos = pos;
        base.MouseDown(pos);
    }

    public override void MouseDrag(Vector3 pos)
    {
        this._newPos = pos;
        var boardPos = Camera.main.transform.position;
        boardPos -= (_newPos - _oldPos);

        if (ManagerController.Ins.CheckCamera(boardPos) == 0)
        {
            Camera.main.transform.position = boardPos;
        }
        base.MouseDrag(pos);
    }

    public override void MouseUp(Vector3 mousePos)
    {
        _oldPos = _newPos;
        base.MouseUp(mousePos);
    }
}
