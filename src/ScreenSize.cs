using UnityEngine;

/// <summary>
/// Keeps an orthographic camera's framing across screen aspect ratios, based on the size set in the
/// editor for the design resolution.
/// </summary>
public class ScreenSize : MonoBehaviour {
    public int DesignTimeScreenWidth = 768;
    public int DesignTimeScreenHeight = 1024;

    //If our horizontal view should exceed this many world units
    //horizontally we will crop it to stop the player from getting a 
    //wider vision then we want
    public float MaxCropWorldUnits = 4.0f;

    private float DesignTimeOrthographicSize;
    private float DesignTimeAspectRatio;
    private Camera cam;

    private void Awake()
    {
        cam = transform.GetComponent<Camera>();
        // The size set in the editor is captured once and used as the base for every later resize.
        DesignTimeOrthographicSize = cam.orthographicSize;
        DesignTimeAspectRatio = (float)DesignTimeScreenWidth / DesignTimeScreenHeight;
    }

    int tmpWidth, tmpHeight;
    private void SetSize()
    {
        // Only recomputes when the resolution changes, which also handles rotation or window
        // resizing at runtime.
        if (tmpWidth != Screen.width || tmpHeight != Screen.height)
        {
            tmpWidth = Screen.width;
            tmpHeight = Screen.height;
            float runTimeAspectRatio = (float)tmpWidth / tmpHeight;
            // Scales the size by design aspect over runtime aspect. Example: a design of 768x1024
            // (0.75), a size of 5 and a 9:16 screen (0.5625) give 5 / 0.75 = 6.67.
            float newOrthoSize = DesignTimeOrthographicSize / (runTimeAspectRatio / DesignTimeAspectRatio);

            float camRemainderHorizontal = DesignTimeOrthographicSize - newOrthoSize;
            float remainderHorizontal = camRemainderHorizontal * 2;

            // Caps how far the size may move from the design size at MaxCropWorldUnits / 2.
            // Example: with the default of 4, a size of 5 never drops below 3.
            if (remainderHorizontal > MaxCropWorldUnits)
            {
                camRemainderHorizontal = MaxCropWorldUnits / 2;

                newOrthoSize = DesignTimeOrthographicSize - camRemainderHorizontal;
            }
            cam.orthographicSize = newOrthoSize;
        }
    }

    // Update is called once per frame
    void Update()
    {
        SetSize();
    }
}
