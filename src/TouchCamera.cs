using UnityEngine;

/// <summary>
/// On the colouring camera: one finger pans, two fingers pinch-zoom the orthographic size.
/// </summary>
public class TouchCamera : MonoBehaviour
{
    public float zoomSpeed = 0.5f;
    public float minSize = 1f;

    public static TouchCamera o;

    Camera cam;

    private void Awake()
    {
        o = this;
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                // Screen pixels to world units, so the picture follows the finger.
                float unitsPerPixel = 2 * cam.orthographicSize / Screen.height;
                transform.position -= (Vector3)(touch.deltaPosition * unitsPerPixel);
            }
        }
        else if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);
            float prevDistance = ((touchZero.position - touchZero.deltaPosition) - (touchOne.position - touchOne.deltaPosition)).magnitude;
            float distance = (touchZero.position - touchOne.position).magnitude;
            cam.orthographicSize = Mathf.Max(cam.orthographicSize + (prevDistance - distance) * zoomSpeed, minSize);
        }
    }

    /// <summary>
    /// Moves the camera over the point, keeping its depth.
    /// </summary>
    public void Target_point(Vector3 point)
    {
        transform.position = new Vector3(point.x, point.y, transform.position.z);
    }
}
