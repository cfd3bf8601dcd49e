using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 场景导演类.
/// </summary>
public class Director
{
    /// <summary>
    /// The instance.
    /// </summary>
    public static readonly Director Instance = new Director();

    /// <summary>
    /// 场景camera.
    /// </summary>
    private GalveniaCamera _mainCamera;

    /// <summary>
    /// 国战界面camera.
    /// </summary>
    private GalveniaCamera _kingdomCamera;

    /// <summary>
    /// 联盟领地camera.
    /// </summary>
    private GalveniaCamera _allianceCamera;

    /// <summary>
    /// 联盟领地小地图的Camera.
    /// </summary>
    private GalveniaCamera _thumbnailCamera;

    /// <summary>
    /// 世界地图界面camera.
    /// </summary>
    private GalveniaCamera _worldMapCamera;

    /// <summary>
    /// 主界面camera.
    /// </summary>
    private GalveniaCamera _mainUiCamera;

    /// <summary>
    /// 动态界面camera,主要为了防止界面之间显示冲突.
    /// </summary>
    private GalveniaCamera _extendUiCamera;

    /// <summary>
    /// The extend UI camera2.
    /// </summary>
    private GalveniaCamera _extendUiCamera2;

    /// <summary>
    /// The most UI camera.
    /// </summary>
    private GalveniaCamera _mostUiCamera;

    /// <summary>
    /// The _ ex cam orgin position.
    /// </summary>
    private readonly Dictionary<CameraType, Vector3> _exCamOrginPos = new Dictionary<CameraType, Vector3>();

    /// <summary>
    /// Initializes a new instance of the <see cref="Director"/> class.
    /// </summary>
    public Director()
    {
    }

    /// <summary>
    /// Gets the GALVENIA camera.
    /// </summary>
    /// <returns>The GALVENIA camera.</returns>
    /// <param name="type">Type.</param>
    private GalveniaCamera GetGalveniaCamera(CameraType type)
    {
        // The alliance, thumbnail and world map cameras are found in InitCameras but have no case
        // here. For those types every lookup returns null and the callers only log.
        switch (type)
        {
        case CameraType.MainCamera:
            return _mainCamera;
        case CameraType.KingdomCamera:
            return _kingdomCamera;
        case CameraType.MainUiCamera:
            return _mainUiCamera;
            case CameraType.ExtendUiCamera:
                return _extendUiCamera;
            case CameraType.ExtendUiCamera2:
                return _extendUiCamera2;
            case CameraType.MostUiCamera:
                return _mostUiCamera;
        }

        return null;
    }

    /// <summary>
    /// Inits the cam orgin position.
    /// </summary>
    /// <param name="type">Type.</param>
    public void InitCamOrginPos(CameraType type)
    {
        // Always records the position of the extend camera, whatever type is passed. ResetCam for
        // that type will move its own camera to this position.
        _exCamOrginPos[type] = _extendUiCamera.transform.localPosition;
    }

    /// <summary>
    /// Inits the cameras.
    /// </summary>
    public void InitCameras()
    {
        // Each camera is found and then disabled. SetCameraEnable goes through GetGalveniaCamera,
        // so each field must be assigned before its call.
        _mostUiCamera = GalveniaCamera.FindCamera("MainUICamera/MostFrontUICamera");
        SetCameraEnable(CameraType.MostUiCamera, false);
        _mainUiCamera = GalveniaCamera.FindCamera("MainUICamera");
        SetCameraEnable(CameraType.MainUiCamera, false);
        _extendUiCamera = GalveniaCamera.FindCamera("MainUICamera/UIRoot/ExtendCamera");
        SetCameraEnable(CameraType.ExtendUiCamera, false);
        _extendUiCamera2 = GalveniaCamera.FindCamera("MainUICamera/UIRoot/ExtendCamera2");
        SetCameraEnable(CameraType.ExtendUiCamera2, false);
        _mainCamera = GalveniaCamera.FindCamera("Main Camera");
        SetCameraEnable(CameraType.MainCamera, false);
        // The kingdom, alliance, thumbnail and world map cameras are only looked up here and keep
        // their current enabled state.
        _kingdomCamera = GalveniaCamera.FindCamera("KingdomCamera");
        _allianceCamera = GalveniaCamera.FindCamera("AllianceCamera");
        _thumbnailCamera = GalveniaCamera.FindCamera("ThumbnailCamera");
        _worldMapCamera = GalveniaCamera.FindCamera("WorldMapCamera");
    }

    /// <summary>
    /// Gets the camera.
    /// </summary>
    /// <returns>The camera.</returns>
    /// <param name="type">Type.</param>
    public Camera GetCamera(CameraType type)
    {
        Camera cam = null;
        var camera = GetGalveniaCamera(type);
        if (camera == null)
        {
            return cam;
        }

        cam = camera.NativeCamera;
        return cam;
    }

    /// <summary>
    /// 转换点(s)到(world).
    /// </summary>
    /// <returns>The to world point.</returns>
    /// <param name="type">Type.</param>
    /// <param name="vec">Vec.</param>
    public Vector3 ScreenToWorldPoint(CameraType type, Vector3 vec)
    {
        Vector3 outVal = Vector3.zero;
        Camera cam = GetCamera(type);
        if (cam == null)
        {
            // An unknown or unfound camera gives Vector3.zero. Callers cannot tell this apart from
            // a real result at the origin.
            Log.ETag("camera", "can not found the camera type {0}", type);
            return outVal;
        }

        outVal = cam.ScreenToWorldPoint(vec);
        return outVal;
    }

    /// <summary>
    /// 从点(s)创建Ray.
    /// </summary>
    /// <returns>The to ray.</returns>
    /// <param name="type">Type.</param>
    /// <param name="vec">Vec.</param>
    public Ray ScreenPointToRay(CameraType type, Vector3 vec)
    {
        // On failure this returns a default Ray whose direction is zero.
        Ray outVal = default(Ray);
        Camera cam = GetCamera(type);
        if (cam == null)
        {
            Log.ETag("camera", "can not found the camera type {0}", type);
            return outVal;
        }

        outVal = cam.ScreenPointToRay(vec);
        return outVal;
    }

    /// <summary>
    /// Ws to vp.
    /// </summary>
    /// <returns>The to vp.</returns>
    /// <param name="type">Type.</param>
    /// <param name="vec">Vec.</param>
    public Vector3 WorldToViewportPoint(CameraType type, Vector3 vec)
    {
        Vector3 outVal = Vector3.zero;
        Camera cam = GetCamera(type);
        if (cam == null)
        {
            Log.ETag("camera", "can not found the camera type {0}", type);
            return outVal;
        }

        outVal = cam.WorldToViewportPoint(vec);
        return outVal;
    }

    /// <summary>
    /// Sets the camera enable.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="enable">If set to <c>true</c> enable.</param>
    public void SetCameraEnable(CameraType type, bool enable)
    {
        var camera = GetGalveniaCamera(type);
        if (camera == null)
        {
            Log.ETag("game", "SetCameraEnable the camera is null");
            return;
        }

        camera.SetCameraEnable(enable);
    }

    /// <summary>
    /// Sets the camera active.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="act">If set to <c>true</c> act.</param>
    public void SetCameraActive(CameraType type, bool act)
    {
        Camera cam = GetCamera(type);
        if (cam == null)
        {
            Log.ETag("camera", "cam is null");
            return;
        }

        // This toggles the whole GameObject active state, unlike SetCameraEnable, which goes
        // through GalveniaCamera.
        cam.transform.SetActive(act);
    }

    /// <summary>
    /// Determines whether this instance is camera active the specified type.
    /// </summary>
    /// <returns><c>true</c> if this instance is camera active the specified type; otherwise, <c>false</c>.</returns>
    /// <param name="type">Type.</param>
    public bool IsCameraActive(CameraType type)
    {
        bool active = false;
        Camera cam = GetCamera(type);
        if (cam == null)
        {
            Log.ETag("camera", "cam is null");
            return active;
        }

        // activeSelf reflects only this object's own flag and ignores whether its parents are
        // inactive.
        active = cam.gameObject.activeSelf;
        return active;
    }

    /// <summary>
    /// Determines whether this instance is UI camera enabled the specified type.
    /// </summary>
    /// <returns><c>true</c> if this instance is UI camera enabled the specified type; otherwise, <c>false</c>.</returns>
    /// <param name="type">Type.</param>
    public bool IsUiCameraEnabled(CameraType type)
    {
        bool enabled = false;
        GalveniaCamera camera = GetGalveniaCamera(type);
        if (camera == null)
        {
            Log.ETag("camera", "cam is null");
            return enabled;
        }

        enabled = camera.UiEnabled;
        return enabled;
    }

    /// <summary>
    /// Determines whether this instance is camera enabled the specified type.
    /// </summary>
    /// <returns><c>true</c> if this instance is camera enabled the specified type; otherwise, <c>false</c>.</returns>
    /// <param name="type">Type.</param>
    public bool IsCameraEnabled(CameraType type)
    {
        bool enabled = false;
        GalveniaCamera camera = GetGalveniaCamera(type);
        if (camera == null)
        {
            Log.ETag("camera", "cam is null");
            return enabled;
        }

        enabled = camera.Enabled;
        return enabled;
    }

    /// <summary>
    /// Sets the UI camera enable.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="enable">If set to <c>true</c> enable.</param>
    public void SetUiCameraEnable(CameraType type, bool enable)
    {
        var camera = GetGalveniaCamera(type);
        if (camera == null)
        {
            Log.ETag("game", "SetUiCameraEnable the camera is null");
            return;
        }

        camera.SetUiCameraEnable(enable);
    }

    /// <summary>
    /// Sets the camera on.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="isCamOn">If set to <c>true</c> is camera on.</param>
    /// <param name="isUiOn">If set to <c>true</c> is user interface on.</param>
    public void SetCameraOn(CameraType type, bool isCamOn, bool isUiOn = true)
    {
        // The camera and its UI event handling are switched separately, so a camera can render
        // while ignoring input.
        SetCameraEnable(type, isCamOn);
        SetUiCameraEnable(type, isUiOn);
        if (isCamOn)
        {
            Log.W("设置uiExtendCamera可见和启用");
        }
        else
        {
            Log.W("关闭uiExtendCamera可见和启用");
        }
    }

    /// <summary>
    /// Resets the camera.
    /// </summary>
    /// <param name="type">Type.</param>
    public void ResetCam(CameraType type)
    {
        Log.W("ResetExtendCam");
        Camera dir = GetCamera(type);
        if (dir == null)
        {
            return;
        }

        // Without a position stored earlier by InitCamOrginPos, the reset does nothing. Not even
        // the projection or clip planes are restored.
        if (!_exCamOrginPos.ContainsKey(type))
        {
            return;
        }

        dir.transform.localPosition = _exCamOrginPos[type];
        // Restores perspective projection with a short 0.01 to 2 clip range and detaches any drag
        // or viewport bounds that SetCameraAnchor set up.
        dir.orthographic = false;
        dir.farClipPlane = 2f;
        dir.nearClipPlane = 0.01f;
        UIDraggableCamera cameraScroll = dir.transform.transform.GetComponent<UIDraggableCamera>();
        if (cameraScroll != null)
        {
            cameraScroll.rootForBounds = null;
            cameraScroll.enabled = false;
        }

        UIViewport cameraViewport = dir.transform.transform.GetComponent<UIViewport>();
        if (cameraViewport != null)
        {
            cameraViewport.topLeft = null;
            cameraViewport.bottomRight = null;
            // A fullSize of 1 together with cleared anchors puts the viewport back to the full
            // screen.
            cameraViewport.fullSize = 1f;
        }
    }

    /// <summary>
    /// Sets the camera anchor.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="leftAnchor">Left anchor.</param>
    /// <param name="rightAnchor">Right anchor.</param>
    public void SetCameraAnchor(CameraType type, Transform leftAnchor, Transform rightAnchor)
    {
        Log.W("SetExtendCameraAnchor");
        Camera dir = GetCamera(type);
        if (dir == null)
        {
            return;
        }

        UIViewport cameraViewport = dir.transform.transform.GetComponent<UIViewport>();
        if (cameraViewport == null)
        {
            // A UIViewport is added on first use, and ResetCam later clears its anchors.
            cameraViewport = dir.transform.transform.gameObject.AddComponent<UIViewport>();
        }

        cameraViewport.topLeft = leftAnchor;
        cameraViewport.bottomRight = rightAnchor;
    }

    /// <summary>
    /// Sets the user interface event system.
    /// </summary>
    /// <param name="camera">Camera.</param>
    public void SetUiEventSystem(EventCamera camera)
    {
        // Only one of the main and front UI cameras takes input at a time, which keeps both from
        // handling the same touch.
        switch (camera)
        {
        case EventCamera.MostFrontUICamera:
            SetUiCameraEnable(CameraType.MostUiCamera, true);
            SetUiCameraEnable(CameraType.MainUiCamera, false);
            break;
        case EventCamera.MainUICamera:

            // 如果没有loading页面，则直接开启MainUi进行响应.
            if (GameMgr.Instance.FrontRoot.childCount == 0)
            {
                SetUiCameraEnable(CameraType.MainUiCamera, true);
                SetUiCameraEnable(CameraType.MostUiCamera, false);
            }
            else
            {
                SetUiCameraEnable(CameraType.MostUiCamera, true);
                SetUiCameraEnable(CameraType.MainUiCamera, false);
            }

            break;
        case EventCamera.ExtendUICamera:
            // For the extend camera, both the main and front UI cameras stop taking events, and
            // the extend camera's own UI state is left unchanged.
            SetUiCameraEnable(CameraType.MostUiCamera, false);
            SetUiCameraEnable(CameraType.MainUiCamera, false);
            break;
        }
    }
}
