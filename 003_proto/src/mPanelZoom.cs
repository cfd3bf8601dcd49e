/*
 * Scales a panel by pinch gestures. Pinch events adjust IdealScale, which is clamped to the min
 * and max. While useZoom is on, LateUpdate copies IdealScale into the panel's x and y scale, or
 * eases toward it when smoothing is on. The pinch handler is subscribed only while the component
 * is enabled.
 */
using UnityEngine;

public class mPanelZoom : MonoBehaviour {
    public GameObject zoomPanel;

    public bool useZoom = false;

    public bool useSmooth = false;

    private float scale = 1f;

    private float idealScale;

    public float minScale = 0.5f;

    public float maxScale = 1.5f;

    public float pinchZoomSensitivity = 0.1f;

    public float smoothZoomSpeed = 3f;

    public float Scale
    {
        get
        {
            return this.scale;
        }
    }

    public float IdealScale
    {
        get
        {
            return this.idealScale;
        }
        set
        {
            // Clamping in the setter keeps every path, including the += and -= from pinches,
            // within minScale to maxScale.
            this.idealScale = Mathf.Clamp(value, this.minScale, this.maxScale);
        }
    }

    private void Start()
    {
        this.IdealScale = 1f;
    }

    private void LateUpdate()
    {
        if (this.useZoom)
        {
            this.Apply();
        }
    }

    private void Apply()
    {
        if (this.useSmooth)
        {
            // Covers a fraction of the remaining gap each frame: with a 0.02 s frame and speed 3,
            // 6% of the distance is closed.
            this.scale = Mathf.Lerp(this.scale, this.IdealScale, Time.deltaTime * this.smoothZoomSpeed);
        }
        else
        {
            this.scale = this.IdealScale;
        }

        this.zoomPanel.transform.localScale = new Vector3(scale, scale, 1);
    }

    public void OnEnable()
    {
        FingerGestures.OnPinchMove += FingerGestures_OnPinchMove;
    }

    public void OnDisable()
    {
        FingerGestures.OnPinchMove -= FingerGestures_OnPinchMove;
    }

    private void FingerGestures_OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (delta > 0f)
        {
            // The step uses finger spacing as a share of screen width, and delta only picks the
            // direction: fingers 540 px apart on a 1080 px screen change the scale by 0.5 × 0.1 =
            // 0.05.
            this.IdealScale += Vector2.Distance(fingerPos1, fingerPos2) / ((float)Screen.width) * this.pinchZoomSensitivity;
        }
        else
        {
            this.IdealScale -= Vector2.Distance(fingerPos1, fingerPos2) / ((float)Screen.width) * this.pinchZoomSensitivity;
        }
    }
}
