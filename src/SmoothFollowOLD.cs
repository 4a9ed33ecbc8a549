/*
 * Drives an orbiting follow camera. Each LateUpdate it finds the object tagged Pivot, places
 * itself Distance units behind it at a yaw and height eased toward wanted values, and looks at it.
 * Update turns mouse drags in the editor, or single-finger touches on other platforms, into the
 * yaw and height offsets that LateUpdate reads. Input over three screen rectangles built in Start
 * is ignored.
 */
using UnityEngine;

public class SmoothFollowOLD : MonoBehaviour
{
    public float Distance = 10f;
    public float FirstHeightVal;

    private float _height = 5.0f;
    public float HeightDamping = 2.0f;
    public float RotationDamping = 3.0f;

    public float AngleOffsetX;
    private float _currentHeight;

    private Quaternion _currentRotation;

    private float _currentRotationAngle;
    private float _heightOffsetY;
    private RuntimePlatform _platform;

    private Rect _rect1;
    private Rect _rect2;

    private Rect _rect3;

    private Transform _target;
    private Vector3 _touch1;
    private Vector3 _touch2;
    private float _wantedHeight;
    private float _wantedRotationAngle;

    private void Start()
    {
        _platform = Application.platform;
        // The rectangles are laid out on an 800 by 480 reference screen and scaled to the real
        // one. They use GUI coordinates with y measured from the top, which is why Update flips
        // input y with Screen.height.
        _rect1   = new Rect(getX(0), getY(200), getX(290), getY(280));
        _rect2   = new Rect(getX(0), getY(340), getX(800), getY(170));
        _rect3   = new Rect(getX(680), getY(200), getX(120), getY(160));
    }

    private void SetTarget(Transform obj)
    {
        _target = obj;
        AngleOffsetX = 0;
        _heightOffsetY = _height;
    }

    private void Update()
    {
        _height += 0.01f;
        if (_platform == RuntimePlatform.OSXEditor || _platform == RuntimePlatform.WindowsEditor)
        {
            if (!_rect1.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && !_rect2.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && !_rect3.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Both anchors are set on press, so the first drag frame measures movement
                    // from the press point.
                    _touch1 = Input.mousePosition;
                    _touch2 = Input.mousePosition;
                }

                if (Input.GetMouseButton(0))
                {
                    var a = (int) _touch1.x;
                    var b = (int) Input.mousePosition.x;
                    var c = (int) _touch2.y;
                    var d = (int) Input.mousePosition.y;


                    // Integer division truncates, so a 7-pixel horizontal move between frames adds
                    // 3 degrees of yaw and a 1-pixel move adds none.
                    AngleOffsetX   += (b - a) / 2;
                    // Vertical movement is divided by 20, and the offset is clamped to between 0
                    // and 4.5 units.
                    _heightOffsetY -= (d - c) / 20f;
                    if (_heightOffsetY < 0)
                        _heightOffsetY = 0;
                    if (_heightOffsetY > 4.5f)
                        _heightOffsetY = 4.5f;
                    // Higher damping while dragging makes the lerps in LateUpdate close the gap
                    // faster.
                    RotationDamping = 6;
                    HeightDamping = 6f;

                    _touch1 = Input.mousePosition;
                    _touch2 = Input.mousePosition;
                }

                if (Input.GetMouseButtonUp(0))
                {
                    RotationDamping = 2;
                    _height = 2f;
                }
            }
        }
        else
            for (var i = 0; i < Input.touchCount; i++)
            {
                // Only single-finger input is handled; with two or more touches every iteration is
                // skipped.
                if (Input.touchCount != 1)
                    continue;
                var touch = Input.GetTouch(i);
                if (!_rect1.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)) && !_rect2.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)) && !_rect3.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        _touch1 = touch.position;
                        _touch2 = touch.position;
                    }

                    if (touch.phase == TouchPhase.Moved)
                    {
                        var a = (int) _touch1.x;
                        var b = (int) Input.mousePosition.x;
                        var c = (int) _touch2.y;
                        var d = (int) Input.mousePosition.y;


                        AngleOffsetX   += (b - a) / 2;
                        _heightOffsetY += (d - c) / 20f;

                        if (_heightOffsetY < 0)
                            _heightOffsetY = 0;

                        if (_heightOffsetY > 4.5f)
                            _heightOffsetY = 4.5f;

                        _touch1         = touch.position;
                        _touch2         = touch.position;
                        RotationDamping = 6f;
                        HeightDamping   = 6f;
                    }

                    if (touch.phase == TouchPhase.Ended)
                    {
                        RotationDamping = 2;
                        _height         = 2f;
                    }
                }
            }
    }

    private float getX(float valX)
    {
        // Scales an x from the 800-wide reference layout to the screen, and the *100/100 cancels
        // out. For example, getX(400) on a 1600-pixel screen gives 800.
        return valX / 800 * 100 / 100 * Screen.width;
    }

    private float getY(float valY)
    {
        return valY / 480 * 100 / 100 * Screen.height;
    }

    private void LateUpdate()
    {
        // The target is looked up by tag every frame, and with no Pivot object the camera stays
        // where it is.
        GameObject pivot = GameObject.FindWithTag("Pivot");
        _target = pivot ? pivot.transform : null;

        if (!_target)
            return;
        // The wanted yaw is the target's yaw plus the drag offset, and the wanted height adds the
        // drag offset, FirstHeightVal and a fixed 0.5.
        _wantedRotationAngle = _target.eulerAngles.y + AngleOffsetX;
        _wantedHeight = _target.position.y + _heightOffsetY + FirstHeightVal+0.5f;
        _currentRotationAngle = transform.eulerAngles.y;
        _currentHeight = transform.position.y;
        // The lerp factor is damping times frame time, so with damping 6 at 60 fps each frame
        // closes about 10% of the remaining gap. LerpAngle takes the shorter way around 360
        // degrees.
        _currentRotationAngle = Mathf.LerpAngle(_currentRotationAngle, _wantedRotationAngle, RotationDamping * Time.deltaTime);
        _currentHeight = Mathf.Lerp(_currentHeight, _wantedHeight, HeightDamping * Time.deltaTime);
        _currentRotation = Quaternion.Euler(0, _currentRotationAngle, 0);
        transform.position = _target.position;
        // The camera steps Distance units back along the eased yaw, then y is replaced with the
        // eased height, so the rotation sets only the horizontal offset.
        transform.position -= _currentRotation * Vector3.forward * Distance;
        var position = transform.position;
        position = new Vector3(position.x, _currentHeight, position.z);
        transform.position = position;
        transform.LookAt(_target);
    }

    private void OnGUI()
    {
    }
}
