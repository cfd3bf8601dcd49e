/*
 * Pans and zooms a map camera from touch gestures in the alliance scene. The gesture handlers
 * subscribed in OnEnable write clamped targets (Idealxraw, Idealyraw, IdealDistance). Apply runs
 * each LateUpdate: it eases the current values toward those targets, writes the distance to the
 * camera's fieldOfView, and places the camera at the fixed origin minus the pan offsets. A finger
 * press pauses easing until a drag or a public setter turns smoothMotion back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Drag_Alliance : MonoBehaviour
{
    Camera m_camera;
    static Drag_Alliance m_Instance;

    public static Drag_Alliance Instance
    {
        get
        {
            return m_Instance;
        }
    }

    float uiMap_Init_X = -1043.51f;
    float uiMap_Init_Y = -89.3f;
    float m_Minidealxaw = -83;
    float m_Maxidealxaw = 120;
    float m_Minidealyaw = -95.5f;
    float m_Maxidealyaw = 71;

    /// <summary>
    /// Writes are clamped to [-83, 120]. Apply places the camera at uiMap_Init_X minus this value,
    /// so a write of 150 becomes 120 and the target x is -1163.51.
    /// </summary>
    float Idealxraw
    {
        get
        {
            return idealxaw;
        }

        set
        {
            idealxaw = Mathf.Clamp(value, m_Minidealxaw, m_Maxidealxaw);
        }
    }

    float Idealyraw
    {
        get
        {
            return idealyaw;
        }

        set
        {
            idealyaw = Mathf.Clamp(value, m_Minidealyaw, m_Maxidealyaw);
        }
    }

    float pinchZoomSensitivity = 0.5f;

    float last_Twofinger_PanTime = 0;

    Vector2 finger_PanDown_Position;

    bool smoothMotion = true;

    float initialDistance = 52.9f;
    float minDistance = 42.9f;
    float maxDistance = 85f;

    float idealDistance;
    public float IdealDistance
    {
        get
        {
            return idealDistance;
        }

        set
        {
            idealDistance = Mathf.Clamp(value, minDistance, maxDistance);
        }
    }

    float distance;

    float smoothZoomSpeed = 3f;

    float idealxaw;
    float idealyaw;

    float xraw;
    float yraw;

    float xrawSensitivity =0.2f;
    float yrawSensitivity =0.2f;

    float smoothOrbitSpeed = 2f;
    float startOrbitSpeed = 2f;


    void OnDestroy()
    {
        m_Instance = null;
    }

    void Start()
    {
        m_camera = this.transform.GetComponent<Camera>();
        m_Instance = this;
        IdealDistance = distance = initialDistance;
        Apply();
    }

    /// <summary>
    /// Each frame moves a value the fraction Time.deltaTime times speed of the way to its target.
    /// At 60 fps with smoothZoomSpeed 3 that fraction is about 0.05, so going from 52.9 toward 85
    /// the field of view grows by about 1.6. While smoothMotion is false nothing moves and the
    /// popup is not updated.
    /// </summary>
    void Apply()
    {
        if (smoothMotion)
        {
            distance = Mathf.Lerp(distance, IdealDistance, Time.deltaTime * smoothZoomSpeed);
            xraw = Mathf.Lerp(xraw, Idealxraw, Time.deltaTime * smoothOrbitSpeed);
            yraw = Mathf.Lerp(yraw, Idealyraw, Time.deltaTime * smoothOrbitSpeed);
        }

        if (smoothMotion)
        {
            m_camera.fieldOfView = distance;
            m_camera.transform.position = new Vector3(uiMap_Init_X - xraw, m_camera.transform.position.y, uiMap_Init_Y - yraw);
            Update_Popup_Pos();
        }
    }

    /// <summary>
    /// Jumps the current distance to _F and eases from there to _T, which is clamped like any
    /// IdealDistance write.
    /// </summary>
    public void Set_distance_Smooth(float _F, float _T)
    {
        smoothMotion = true;
        distance = _F;
        IdealDistance = _T;
    }

    public void Set_distance_Smooth(float _T)
    {
        smoothMotion = true;
        IdealDistance = _T;
    }

    /// <summary>
    /// Set_Pos_Smooth
    /// </summary>
    /// <param name="_Speed">1: normal</param>
    public void Set_Pos_Smooth(float _posx, float _posz, float _Speed)
    {
        // Targets restart from the current offsets, so the move is relative to where the camera is
        // now rather than to an unfinished earlier target; the clamp still applies after the
        // subtraction.
        Idealxraw = xraw;
        Idealyraw = yraw;
        smoothOrbitSpeed *= _Speed;
        smoothMotion = true;
        Idealxraw -= _posx;
        Idealyraw -= _posz;

        // Only one TargetMove runs at a time, and it restores smoothOrbitSpeed to startOrbitSpeed
        // on arrival.
        StopAllCoroutines();
        StartCoroutine(TargetMove());
    }

    /// <summary>
    /// Waits until the offsets round to the same integers as their targets (10.4 and 10.0 both give
    /// 10), then snaps them exactly.
    /// </summary>
    IEnumerator TargetMove()
    {
        while (Mathf.RoundToInt(xraw) != Mathf.RoundToInt(Idealxraw) || Mathf.RoundToInt(yraw) != Mathf.RoundToInt(Idealyraw))
        {
            yield return null;
        }

        xraw = Idealxraw;
        yraw = Idealyraw;
        smoothOrbitSpeed = startOrbitSpeed;
    }

    void LateUpdate()
    {
        Apply();
    }

    void OnEnable()
    {
        if (m_camera==null)
        {
            this.transform.GetComponent<Camera>();
        }

        if (m_Instance == null)
        {
            m_Instance = this;
        }

        FingerGestures.OnFingerDown += Finger_OnFingerDown;
        FingerGestures.OnFingerUp += Finger_OnFingerUp;

        FingerGestures.OnTwoFingerDragMove += Finger_OnTwoFingerDragMove;

        FingerGestures.OnPinchMove += FingerGestures_OnPinchMove;
        FingerGestures.OnDragMove += Finger_OnDragMove;
        FingerGestures.OnDragBegin += Finger_DragBegin;
    }

    void OnDisable()
    {
        FingerGestures.OnFingerDown -= Finger_OnFingerDown;
        FingerGestures.OnFingerUp -= Finger_OnFingerUp;

        FingerGestures.OnTwoFingerDragMove -= Finger_OnTwoFingerDragMove;

        FingerGestures.OnPinchMove -= FingerGestures_OnPinchMove;
        FingerGestures.OnDragMove -= Finger_OnDragMove;
        FingerGestures.OnDragBegin -= Finger_DragBegin;
    }
    /// <summary>
    /// Ignored for 0.25 s after a two-finger drag so the end of that gesture does not pan;
    /// otherwise each pixel moves the target 0.2 units.
    /// </summary>
    void Finger_OnDragMove(Vector2 fingerPos, Vector2 delta)
    {
        if (Time.time - last_Twofinger_PanTime < 0.25f)
            return;

        Idealxraw += delta.x*xrawSensitivity*1f;
        Idealyraw += delta.y*yrawSensitivity*1f;

        smoothMotion = true;
    }

    /// <summary>
    /// A positive delta lowers the field of view (zooms in) by 0.5 per unit, within [42.9, 85].
    /// </summary>
    void FingerGestures_OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_Alliance)
            return;

        smoothMotion = true;
        IdealDistance -= delta * pinchZoomSensitivity;
    }

    /// <summary>
    /// Stops easing so the camera holds still under the finger. A press over anything other than
    /// the UI main camera's own object turns off drag recognition, so dragging on UI does not pan
    /// the map.
    /// </summary>
    void Finger_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (Time.time - last_Twofinger_PanTime < 0.25f)
            return;
        finger_PanDown_Position = fingerPos;
        smoothMotion = false;

        if (UICamera.hoveredObject!= UICamera.mainCamera.gameObject)
        {
            // Disable Drag Gesture rec when finger down at on UI
            FingerGestures.Defaults.Drag.enabled = false;
        }
        else
        {
            FingerGestures.Defaults.Drag.enabled = true;
        }
    }

    void Finger_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        if (Time.time - last_Twofinger_PanTime < 0.25f)
            return;
        AllianceSceneMgr.Instance.Show_Build_Label(false);
    }

    /// <summary>
    /// Only stamps the time that the single-finger handlers compare against.
    /// </summary>
    void Finger_OnTwoFingerDragMove(Vector2 fingerPos, Vector2 delta)
    {
        last_Twofinger_PanTime = Time.time;
    }

    void Finger_DragBegin(Vector2 fingerPos, Vector2 startPos)
    {
        if( UICamera.hoveredObject== UICamera.mainCamera.gameObject)
        {
            AllianceSceneMgr.Instance.Show_Build_Label(true);
        }
    }

    void Update_Popup_Pos()
    {
        if (UIMgr.Instance.isTouchPanelOpen == true &&
            SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)C2U.Update_Popup_Pos,true));
        }
    }

    /// <summary>
    /// Maps the field of view to 0..1 across the zoom range: 42.9 gives 0, 85 gives 1, and 63.95
    /// gives 0.5.
    /// </summary>
    public void Change_Label_Scale()
    {
        float _scaleRange = (m_camera.fieldOfView - minDistance) / (maxDistance - minDistance);
        UIMgr.Instance.Change_Alliance_tag_Scale(_scaleRange);
    }
}
