/*
 * Drives the kingdom map camera from touch gestures. The drag, pinch and finger-down handlers only
 * write targets (Idealxraw, Idealyraw, IdealDistance) and flags. Apply, run from LateUpdate, eases
 * the current values toward those targets and writes them to the camera's x/z position and field
 * of view. GetCenterCoord then raycasts from the screen centre and parses the hit tile's name into
 * coordinates. It reports block and tile changes to KindomSceneMgr, debounces a server map
 * request, and pushes the camera back when the centre leaves 0–767. Awake disables the component,
 * so Start, the gesture subscriptions and LateUpdate wait until other code enables it.
 */
using UnityEngine;

public class CameraDrag : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; it refers to the instance awakened last.
    /// </summary>
    public static CameraDrag Instance;
    /// <summary>
    /// Filled from this GameObject in Awake, and again by CheckCamera if the reference becomes
    /// null.
    /// </summary>
    public Camera mCamera;

    /* Distance from target */
    public float cameraOffSet = 45f;
    /// <summary>
    /// Bounds enforced by the IdealDistance setter; Apply writes distance to fieldOfView, so these
    /// bound the view angle in degrees.
    /// </summary>
    public float minDistance = 20.0f;
    public float maxDistance = 30.0f;
    private float initialDistance = 17.0f;

    /// <summary>
    /// Per-axis drag multipliers; ChangeCameraDrag overwrites both before each accepted one-finger
    /// drag.
    /// </summary>
    private float xrawSensitivity = 20.0f;
    private float yrawSensitivity = 80.0f;

    public float pinchZoomSensitivity = 0.5f;

    public bool smoothMotion = true;
    public float smoothZoomSpeed = 3f;
    /// <summary>
    /// Lerp rate for xraw/yraw; Set_Pos_Smooth multiplies it and TargetMove restores it from
    /// startOrbitSpeed once the target is reached.
    /// </summary>
    private float smoothOrbitSpeed = 2.0f;
    private float startOrbitSpeed = 2.0f;


    /* Panning (2-finger drag) */

    //Pan speed multiplier
    public float panningSensitivity = 1;


    /* States */
    private float distance = 10.0f;

    public string coord;

    /// <summary>
    /// 圆 map中心X坐标
    /// </summary>
    public int CenterPositionX;

    /// <summary>
    /// 圆 map中心Y坐标
    /// </summary>
    public int CenterPositionY;

    /// <summary>
    /// Time.time when the last map request was scheduled, used to cancel a pending LateRequest if
    /// tiles change again within 0.7 s; 0 means none yet.
    /// </summary>
    private float LastRequestTime = 0;

    /// <summary>
    /// Idea raw (x-axis based) orbial position
    /// 
    /// </summary>
    public float Idealxraw
    {
        get;
        private set;
    }

    /// <summary>
    /// Idea raw(y-axis based) orbital position
    /// </summary>
    public float Idealyraw
    {
        get;
        private set;
    }

    /// <summary>
    /// Target for distance, written through the clamping IdealDistance setter everywhere except
    /// InitFov.
    /// </summary>
    private float idealDistance;

    /// <summary>
    /// When false, Apply stops writing position and field of view; OnFingerDown clears it, and
    /// drags, pinches and scripted moves set it again.
    /// </summary>
    public bool useMove = true;

    /// <summary>
    /// Tile coordinates at the screen centre, parsed in GetCenterCoord; they keep their previous
    /// values when a name fails to parse.
    /// </summary>
    public int lx { get; private set; }

    public int ly { get; private set; }

    /// <summary>
    /// Last 32-tile block seen by GetCenterCoord; -1 until the first in-range hit.
    /// </summary>
    private int oldax = -1;
    private int olday = -1;

    /// <summary>
    /// Last position passed to Set_Land_Move, seeded on the first in-range hit in GetCenterCoord.
    /// </summary>
    public int pre_movex = -1;

    public int pre_movey = -1;

    /// <summary>
    /// Anchor tile of the last scheduled map request; moving 3 or more tiles from it on either axis
    /// schedules another.
    /// </summary>
    private int oldlx = -1;

    private int oldly = -1;
    RaycastHit mHit;
    Ray mRay;

	public bool allowPanning;
	public bool invertPanningDirections;
	public Transform panningPlane;

	/// <summary>
	/// Set by two-finger panning; one-finger drags arriving within 0.25 s after it are ignored.
	/// </summary>
	private float lastPanTime;

    //初始位置
    public float InitialPosX;
    public float InitialPosY = 127f;


    string newarea;
    int newax = 0;
    int neway = 0;
    public bool isShow_Tips = false;
    /// <summary>
    /// Cleared by Apply once the view is close to its targets, and by OnFingerDown; LateRequest
    /// keeps postponing itself while this is true.
    /// </summary>
    public bool isCameraMoving=true;

    /// <summary>
    /// While true, Set_Pos_Smooth does nothing; OnFingerDown clears it.
    /// </summary>
    public bool Last_Change_Scene = false;
    // Current raw (x and y) orbital values (without sensitivity multiplier applied)
    private float xraw;
    private float yraw;

    /// <summary>
    /// 当前距离
    /// </summary>
    public float Distance
    {
        get { return distance; }
    }

    /// <summary>
    /// 理想距离
    /// </summary>
    public float IdealDistance
    {
        get { return idealDistance; }

        set
        {
            // Clamps to [minDistance, maxDistance]; with the defaults, 35 becomes 30 and 17
            // becomes 20.
            idealDistance = Mathf.Clamp(value, minDistance, maxDistance);
        }
    }

    private Vector3 idealPanOffset = Vector3.zero;

    /// <summary>
    /// 理想的拖动值
    /// </summary>
    public Vector3 IdealPanOffset
    {
        get { return idealPanOffset; }

        set
        {
            idealPanOffset = value;
        }
    }

    public bool HasReady = false;
    public void OnDestroy()
    {
        Log.I("login","CameraDrag OnDestroy");
        Instance = null;
    }

    protected void Awake()
    {
        Log.I("login", "CameraDrag Awake");
        Instance = this;
        mCamera =  GetComponent<Camera>();
        // Start, OnEnable and LateUpdate don't run until other code enables the component, so
        // gestures and per-frame movement begin only then.
        enabled = false;
    }

    private void Start()
    {
        Log.I("login", "CameraDrag Start");
        // Find the panning plane if none is set 
        if (!panningPlane)
        {
            // Without an assigned plane, two-finger pan uses this camera's own right and up axes.
            panningPlane = transform;
        }

        // Start setting the clamped values for distance and pan
        distance = IdealDistance = initialDistance;
        // Both raw axes start from InitialPosX; with smoothMotion on, Apply then eases them toward
        // Idealxraw/Idealyraw, which are 0 until set.
        xraw = yraw = InitialPosX;
        // Rigidbody rotation must be locked to preserve collider-mouse hit detection 
        if (rigidbody)
        {
            rigidbody.freezeRotation = true;
        }
        // Perform the first update immediately 

        Apply();
    }

    private void Apply()
    {
        // Without a camera, nothing is eased or moved this frame.
        if (!CheckCamera())
        {
            return;
        }
        if (smoothMotion)
        {

            // Each frame covers a fixed share of the remaining gap: at 60 fps with smoothZoomSpeed
            // 3 that is about 5%, so motion slows as it nears the target.
            distance = Mathf.Lerp(distance, IdealDistance, Time.deltaTime * smoothZoomSpeed);
            xraw = Mathf.Lerp(xraw, Idealxraw, Time.deltaTime * smoothOrbitSpeed);
            yraw = Mathf.Lerp(yraw, Idealyraw, Time.deltaTime * smoothOrbitSpeed);
            // Counts as settled once both raw axes are within 8 and the view angle is within 0.2
            // of their targets; LateRequest waits for this.
            if (Mathf.Abs(xraw - Idealxraw) < 8 && Mathf.Abs(yraw - Idealyraw) < 8 && Mathf.Abs(distance-IdealDistance)<0.2)
            {
                isCameraMoving = false;
            }

        }
        if (useMove)
        {
            // The eased distance is applied as field of view, so zooming changes the view angle
            // rather than moving the camera.
            mCamera.fieldOfView = distance;

            // Raw values are subtracted from the scene's starting x/z, so a growing xraw moves the
            // camera toward negative x; height stays unchanged.
            mCamera.transform.position = new Vector3(KindomSceneMgr.Instance.m_CameraInitPositionX - xraw, transform.position.y, KindomSceneMgr.Instance.m_cameraInitPositionZ - yraw);

            // Runs on every frame that useMove is on.
            Update_Popup_Pos();
        }
    }
    public void Init_Camera()
    {
       
        // Zeroes current and target raw values together. Once Apply writes the position, the
        // camera sits at KindomSceneMgr's starting x/z with nothing left to ease.
        xraw = yraw = Idealxraw = Idealyraw = 0;

    }

    //改变CameraDrag速度
    public void ChangeCameraDrag()
    {      
        // Scales drag speed with zoom: at distance 20 and maxDistance 30, both become two thirds
        // of RawSensitivity, so a narrower view moves fewer units per pixel.
        yrawSensitivity = KindomSceneMgr.RawSensitivity * distance / maxDistance;
        xrawSensitivity = KindomSceneMgr.RawSensitivity * distance / maxDistance;
    }

    private void LateUpdate()
    {
        // Apply moves the camera before GetCenterCoord raycasts, so the centre tile reflects this
        // frame's position.
        Apply();
        GetCenterCoord(mCamera);
    }

    private bool CheckCamera()
    {
        if (mCamera == null)
        {
            // Re-fetches the component in case the reference was lost.
            mCamera =GetComponent<Camera>();
        }
        if (mCamera == null)
        {
            Log.ETag("login", "CameraDrag camera is null");
        }
        return mCamera != null;
    }
    public void Set_distance_Smooth()
    {
        // Snaps the view to 17, then sets a target of 25 for Apply to ease outward to; the
        // setter's clamp applies only to the target.
        distance = 17f;
        if (CheckCamera())
        {
            mCamera.fieldOfView = distance;
        }

        IdealDistance = 25f;
    }

    public void InitFov(float dis)
    {
        // Writes both fields directly, bypassing the clamp, so no zoom easing follows.
        distance = dis;
        idealDistance = dis;
    }

    public void Set_distance_DA_far()
    {
        distance = 20f;
        if (CheckCamera())
        {
            mCamera.fieldOfView = distance;
        }

        IdealDistance = 25f;
    }

    public void Set_distance_DA_ner()
    {
        distance = 25f;
        if (CheckCamera())
        {
            mCamera.fieldOfView = distance;
        }

        // The target 17 is clamped to 20, so this snaps to 25 and eases in to 20.
        IdealDistance = 17f;
    }

    public void Set_Guide_distance_DA_far()
    {
        distance = 20f;
        if (CheckCamera())
        {
            mCamera.fieldOfView = distance;
        }

        // Snaps to 20 and eases out to 30, the upper bound.
        IdealDistance = 30f;
    }
    public void Set_Guide_distance_DA_ner()
    {
        distance = 30f;
        if (CheckCamera())
        {
            mCamera.fieldOfView = distance;
        }

        // Snaps to 30; the target 17 is clamped, so it eases in to 20.
        IdealDistance = 17f;
    }
    //经度,维度,速度
    public void Set_Pos_Smooth(float _posx, float  _posz,  float _Speed)
    {
        // Ignored while Last_Change_Scene is set.
        if (Last_Change_Scene)
        {
            return;
        }
        // Restarting from the current position drops any unfinished drag target, so the offsets
        // below are relative to where the camera is now.
        Idealxraw = xraw;
        Idealyraw = yraw;
        // Raises the orbit lerp rate for this move; TargetMove restores startOrbitSpeed when the
        // target is reached.
        smoothOrbitSpeed *= _Speed;
        smoothMotion = true;
        useMove = true;
        // Because the camera sits at start minus raw, subtracting an offset moves it by plus that
        // offset in world x/z; for example, _posx 12 moves it 12 units toward positive x.
        Idealxraw -= _posx;
        Idealyraw -= _posz;

        // Stops any earlier TargetMove, and any other coroutine on this component, so only the
        // latest move restores the speed.
        StopAllCoroutines();
        StartCoroutine(TargetMove());
    }

    /// <summary>
    /// 相关参数重设
    /// </summary>
    System.Collections.IEnumerator TargetMove()
    {
        // Compares rounded values, so it ends once both axes are within about half a unit, then
        // snaps exactly onto the target.
        while (Mathf.RoundToInt(xraw) != Mathf.RoundToInt(Idealxraw) || Mathf.RoundToInt(yraw) != Mathf.RoundToInt(Idealyraw))
        {
            yield return null;
        }
        xraw = Idealxraw;
        yraw = Idealyraw;
        smoothOrbitSpeed = startOrbitSpeed;
    }

    /// <summary>
    /// 初始化所在坐标
    /// </summary>
    public void InitCameraPosition(Vctor2 targetPos)
    {
		// Current and target raw values become equal, so Apply has nothing to ease and the camera
		// jumps there.
		xraw = yraw = Idealyraw = Idealxraw = InitialPosX;
        
        smoothMotion = true;
        useMove = true;

    }

    public void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so handlers run only while the component is
        // enabled and are never added twice.
        FingerGestures.OnDragMove += FingerGestures_OnDragMove;
        FingerGestures.OnPinchMove += FingerGestures_OnPinchMove;
        FingerGestures.OnTwoFingerDragMove += FingerGestures_OnTwoFingerDragMove;
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
    }

    public void OnDisable()
    {
        FingerGestures.OnDragMove -= FingerGestures_OnDragMove;
        FingerGestures.OnPinchMove -= FingerGestures_OnPinchMove;
        FingerGestures.OnTwoFingerDragMove -= FingerGestures_OnTwoFingerDragMove;
        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
    }

    /// <summary>
    /// 单指移动
    /// </summary>
    private void FingerGestures_OnDragMove(Vector2 fingerPos, Vector2 delta)
    {
        // During a scripted guide sequence that is not an interactive guide step, touches don't
        // move the camera.
        if (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing)
        {
            return;
        }

        //只有可以移动的情况下才移动
        if (Time.time - lastPanTime < 0.25f)
        {
            return;
        }
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
        {
            return;
        }

		// Recomputes sensitivity from the current zoom before applying this drag.
		ChangeCameraDrag ();

        KindomSceneMgr.Instance.ShowLandGrid();

        // Only the target moves, and Apply eases toward it. With delta.x 10 and sensitivity 20,
        // Idealxraw grows by 4 and the camera slides 4 units toward negative x.
        Idealxraw += delta.x * xrawSensitivity * 0.02f;
        Idealyraw += delta.y * yrawSensitivity * 0.02f;

        isCameraMoving = true;
        useMove = true;
        smoothMotion = true;
        if (KindomSceneMgr.Instance.KingdomCamera_Following)
        {
            // While the camera is following, a drag closes the open touch panel.
            if (UIMgr.Instance.isTouchPanelOpen)
            {
                UIMgr.Instance.CloseUITouchPanel();
            }
        }
    }

    /// <summary>
    /// 双指缩放
    /// </summary>
    private void FingerGestures_OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing)
        {
            return;
        }
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
        {
            return;
        }
        // A positive pinch delta narrows the view: delta 4 at sensitivity 0.5 lowers the target by
        // 2, then the setter clamps it to [20, 30].
        IdealDistance -= delta * pinchZoomSensitivity;
        smoothMotion = true;
        useMove = true;
    }

    /// <summary>
    /// 双指拖动
    /// </summary>
    private void FingerGestures_OnTwoFingerDragMove(Vector2 fingerPos, Vector2 delta)
    {
        if (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing)
        {
            return;
        }
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
        {
            return;
        }
        // Can we pan?
        if (allowPanning)
        {
            // Compute the new desired pivot offset
            Vector3 panOffset = -0.02f * panningSensitivity * (panningPlane.right * delta.x + panningPlane.up * delta.y);

            // Do we need to invert the direction?
            if (invertPanningDirections)
            {
                IdealPanOffset -= panOffset;
            }
            else
            {
                IdealPanOffset += panOffset;
            }

            // Also blocks one-finger drags for the next 0.25 s.
            lastPanTime = Time.time;
        }
    }

    /// <summary>
    /// 单指碰到物体
    /// </summary>
    private void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing)
        {
            return;
        }
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
        {
            return;
        }
        // One-finger drag is enabled only when the hovered object is UICamera's main camera
        // GameObject; any other hovered object disables it.
        if (UICamera.hoveredObject!=UICamera.mainCamera.gameObject)
        {
            FingerGestures.Defaults.Drag.enabled = false;
        }
        else
        {
            FingerGestures.Defaults.Drag.enabled = true;
        }
        Last_Change_Scene = false;
        isCameraMoving = false;
        // A touch stops all easing and position writes, so the camera halts where it is until the
        // next gesture or scripted move.
        smoothMotion = false;
        useMove = false;
    }


    /// <summary>
    /// 获得屏幕中心坐标
    /// </summary>
    /// <param name="cam"></param>
    private void GetCenterCoord(Camera cam)
    {
        if (cam == null)
            return;
        if (SceneMgr.Instance != null
            && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            // Ray through the middle of the viewport.
            mRay = cam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
            if (Physics.Raycast(mRay, out mHit))
            {
                // Only hits on the scene layer count; other hits leave the previous coordinates in
                // place.
                if (mHit.transform.gameObject.layer == ((int)Layers.eLayerScene))
                {
                    string areaname = mHit.transform.name;
                    try
                    {
                        // Names are read as a four-character prefix, then x, an underscore and y;
                        // a name like abcd12_34 gives lx 12 and ly 34.
                        int lastIndex = areaname.LastIndexOf("_");
                        lx = int.Parse(areaname.Substring(4, lastIndex - 4));
                        ly = int.Parse(areaname.Substring(lastIndex + 1));
                        // Groups tiles into 32×32 blocks: tile (70, 5) is in block (2, 0).
                        newax = lx / 32;
                        neway = ly / 32;
                        CenterPositionX = lx;
                        CenterPositionY = ly;
                        coord = UIUsefulTool.FormatKXYPos(DataMgr.CKingID, new Vctor2(lx, ly));
					} catch (System.Exception exp) {
						// A name that fails to parse is reported, and lx/ly keep their last
						// values.
						GalveniaSDK.ReportException (exp, "error on "+areaname+"  "+newarea);
                    }

                    //超出地图限制的范围提示
                    if (lx < 0 || ly < 0 || lx > 767 || ly > 767)
                    {
                        // Leaving the 0–767 square triggers a push back and a tip instead of the
                        // updates below.
                        Exceed_limited(lx, ly);
                       
                    }
                    else
                    {
                        isShow_Tips = false;
                        // The first in-range hit only records the block; later block changes are
                        // reported with both the new and old indices.
                        if (oldax == -1)
                        {
                            oldax = newax;
                            olday = neway;
                            pre_movex = newax;
                            pre_movey = neway;
                        }
                        else if (oldax != newax || olday != neway)
                        {
                            KindomSceneMgr.Instance.UpdateContPoint(newax, neway, oldax, olday);
                            oldax = newax;
                            olday = neway;
                        }

                        if (oldlx == -1)
                        {
                            // The first hit only sets the request anchor; nothing is sent.
                            oldlx = lx;
                            oldly = ly;
                        }
                        else
                        {
                            if (lx != pre_movex || ly != pre_movey)
                            {
                                // Reported on every tile change.
                                KindomSceneMgr.Instance.Set_Land_Move(lx, ly);
                                pre_movex = lx;
                                pre_movey = ly;
                            }
                            // Requests follow only moves of 3 or more tiles on either axis from
                            // the anchor: (100, 100) to (103, 100) triggers one, but (102, 101)
                            // does not.
                            if (Mathf.Abs(lx - oldlx) >= 3 || Mathf.Abs(ly - oldly) >= 3)
                            {
                                // If the previous request was scheduled under 0.7 s ago, its
                                // pending call is dropped, so rapid moves collapse into one
                                // LateRequest 0.5 s after the last.
                                if (LastRequestTime > 0 && Time.time - LastRequestTime < 0.7f)
                                {
                                    CancelInvoke("LateRequest");
                                }
                                Invoke("LateRequest",0.5f);
                                LastRequestTime = Time.time;
                                // Sent immediately, unlike the debounced server request.
                                KindomSceneMgr.Instance.addNewLand(new Vctor2(lx, ly));

                                oldlx = lx;
                                oldly = ly;

                            }
                        }
                    }
                }
            }
        }
    }

   
    //----------------------------以下超出边界相关-------------------------------------------;
    /// <summary>
    /// 超过坐标限制后，更新下popup的坐标，勿删！
    /// </summary>
    private void Update_Popup_Pos()
    {
        if (UIMgr.Instance.isTouchPanelOpen)
        {
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
            {
                // Reached from every Apply with useMove on, so the event fires each frame while
                // the touch panel is open in the kingdom scene.
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(EventDefine.KINGDOM_CHANGED_POSITION_REQUEST, true));
            }
        }
    }

    public void LateRequest()
    {
        if (isCameraMoving)
        {
            // Retries every 0.5 s while the camera moves, so the request goes out only after it
            // settles.
            Invoke("LateRequest",0.5f);   
            return;
        }
        //新手强制走镜头不需要请求
        if (GuideDramaMgr.IsGuideDramaing)
            return;
        // Uses lx/ly as they are at send time, not when the request was scheduled.
        C2S.ProtoKingdomMgr.MoveMapInfoRequest(lx, ly, DataMgr.CKingID, DataMgr.Instance.UserData.UserId);
    }

    /// <summary>
    /// 超过地图边界，弹回矩形中间
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public void Exceed_limited(int x,int y)
    {

        float _posx = 0;

        float _posz = 0;

        // Push offsets: ±12 on x and ±13 on z, signed against the side that was crossed. For
        // example, x = -1 gives +12, which Set_Pos_Smooth turns into a 12-unit move toward
        // positive x.
        if (x < 0)
        {
            _posx = 12f;
        }

        if (x > 767)
        {
            _posx = -12f;
        }

        if (y < 0)
        {
            _posz = 13f;
        }

        if (y > 767)
        {
            _posz = -13f;
        }


        // The move runs at twice the current orbit rate.
        Set_Pos_Smooth(_posx, _posz, 2f);
        // The tip appears once per excursion. GetCenterCoord clears isShow_Tips on the next
        // in-range tile; calls made in between only log.
        if (!isShow_Tips)
        {
            isShow_Tips = true;
            UIMgr.Instance.AddMainUINotify(I18N.T("map_10"));
        }
        else
        {
            Log.ETag("map","error {0}",I18N.T("map_10"));
        }
    }

}
