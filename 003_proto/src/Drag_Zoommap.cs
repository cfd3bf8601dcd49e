/*
 * Drives a thumbnail-map camera that pans with a one-finger drag, flies to preset anchors on an
 * event, and turns a tap into a map cell. Start registers the MoveTo_CrystalTop listener and hides
 * the object. Enable_camera recenters the camera from the coordinate in KindomSceneMgr's camera
 * drag and shows it, and on its first call it also caches the Center, Top and Down anchors that
 * the move event needs. Each LateUpdate, Apply either flies toward an event target or eases the
 * pan offsets and pushes the camera back inside the edge box. Taps end in
 * ThumbnailMgr.GotoKingMap.
 */
using UnityEngine;

public class Drag_Zoommap : MonoBehaviour
{
    public Camera m_camera;
    static Drag_Zoommap m_Instance;

    public static Drag_Zoommap Instance
    {
        get
        {
            return m_Instance;
        }
    }

    int Xposition;
    int Yposition;

    float last_Twofinger_PanTime = 0;
    Vector2 finger_PanDown_Position;
    /// <summary>
    /// MsgMoveTarget sets both flags: isTop records whether the last flight went to the Top anchor,
    /// and isMovingTarget stays true while that flight runs.
    /// </summary>
    public static bool isTop = false;
    public static bool isMovingTarget = false;
    
    bool isShow_Tips = false;
    bool have_inited = false;
    float uiMap_Init_X = -535.99f;
    float uiMap_Init_Y = -4.03f;
    float m_Minidealxaw = -1.03f;
    float m_Maxidealxaw = 1.03f;
    float m_Minidealyaw = -1.05f;
    float m_Maxidealyaw = 1.05f;

    public float Idealxraw { get; private set; }
    public float Idealyraw { get; private set; }
    bool smoothMotion = true;

    float xraw;
    float yraw;

    float xrawSensitivity = 0.1f;
    float yrawSensitivity = 0.1f;
    float smoothOrbitSpeed = 4f;
    Vector3 _camOffset = Vector3.zero;
    Vector2 _vec_centerTarget;
    Vector2 _vec_topTarget;
    Vector2 _vec_downTarget;
    Vector2 _vec_tempTarget;
    float posX;
    float posZ;
    float tagePosX;
    float tagePosZ;
    float speedMoveTarget = 8f;

    void Start()
    {
        m_camera = this.transform.GetComponent<Camera>();
        m_Instance = this;
        EventMgr.Instance.AddEventListener<string>((int)U2C.MoveTo_CrystalTop, MsgMoveTarget);
        gameObject.SetActive(false);
    }

    public void Enable_camera()
    {
        Reset();
        // Anchors and the camera's x/z offset from Center are read only on the first call and
        // reused afterwards.
        if (!have_inited)
        {
            have_inited = true;
            Transform _transCenter = ThumbnailMgr.Instance.MThumbnailPrefab.transform.FindChild("Center");
            _vec_centerTarget = new Vector2(_transCenter.position.x, _transCenter.position.z);

            Transform _transTop = ThumbnailMgr.Instance.MThumbnailPrefab.transform.FindChild("Top");
            _vec_topTarget = new Vector2(_transTop.position.x, _transTop.position.z);

            Transform _transDown = ThumbnailMgr.Instance.MThumbnailPrefab.transform.FindChild("Down");
            _vec_downTarget = new Vector2(_transDown.position.x, _transDown.position.z);
            _camOffset.x = transform.position.x - _transCenter.position.x;
            _camOffset.z = transform.position.z - _transCenter.position.z;
        }

        gameObject.SetActive(true);
    }

    private void Reset()
    {
        // The coordinate's y and z are scaled by 2/768 and added to a fixed center, so 768 cells
        // span 2 world units. For example, a y of 384 shifts the origin x by 1, to -536.
        Vctor3 pos = UIUsefulTool.String2Vec3(KindomSceneMgr.Instance.m_CameraDrag.coord);
        float _cenX = -537.0f;
        float _cenZ = -5.0f;
        uiMap_Init_X = _cenX + pos.y * 2f / 768f;
        uiMap_Init_Y = _cenZ + pos.z * 2f / 768f;

        smoothMotion = true;
        // With offsets and targets at zero, the next smooth Apply puts the camera exactly on the
        // new origin.
        yraw = xraw = Idealyraw = Idealxraw = 0;

        m_camera.transform.position = new Vector3(-535.99f, 3f, -4.03f);
    }

    public void Close_camera()
    {
        gameObject.SetActive(false);
    }

    void LateUpdate()
    {
        Apply();
    }

    void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener<string>((int)U2C.MoveTo_CrystalTop, MsgMoveTarget);
        m_Instance = null;
    }

    /// <summary>
    /// Picks the Down anchor when the camera is at or below the origin's z and the Top anchor
    /// otherwise. The cached offset keeps the same framing the camera had relative to Center.
    /// </summary>
    void MsgMoveTarget(CoreEvent<string> e)
    {
        if (m_camera.transform.position.z <= uiMap_Init_Y)
        {
            _vec_tempTarget = _vec_downTarget;
            isTop = false;
        }
        else
        {
            _vec_tempTarget = _vec_topTarget;
            isTop = true;
        }

        tagePosX = _vec_tempTarget.x + _camOffset.x;
        tagePosZ = _vec_tempTarget.y + _camOffset.z;
        isMovingTarget = true;
    }

    /// <summary>
    /// Projects a world point to screen space through this camera, then back to world space through
    /// the current UI camera, and drops z so the result lies on the UI plane.
    /// </summary>
    public Vector3 WorldToUI(Vector3 point)
	{
        Vector3 _pos_01 =  m_camera.WorldToScreenPoint(point);
		Vector3 _pos_02 = UICamera.currentCamera.ScreenToWorldPoint(_pos_01);
        _pos_02.z = 0;
		return _pos_02; 
	}

    void Apply()
    {
        // An event flight takes priority over drag easing and covers 8 times deltaTime of the
        // remaining distance each frame.
        if (isMovingTarget)
        {
            Vector3 _posMe = m_camera.transform.position;
            posX = Mathf.Lerp(_posMe.x, tagePosX, Time.deltaTime * speedMoveTarget);
            posZ = Mathf.Lerp(_posMe.z, tagePosZ, Time.deltaTime * speedMoveTarget);
            m_camera.transform.position = new Vector3(posX, _posMe.y, posZ);

            // Arrival is judged on the differences of absolute coordinates. Within 0.001 on both
            // axes the camera snaps, and the offsets are rebuilt from the target so drag easing
            // resumes without a jump.
            float value_x = Mathf.Abs(Mathf.Abs(posX)-Mathf.Abs(tagePosX));
            float value_z = Mathf.Abs(Mathf.Abs(posZ)-Mathf.Abs(tagePosZ));

            if (value_x <= 0.001f && value_z <= 0.001f)
            {
                isMovingTarget = false;
                posX = tagePosX;
                posZ = tagePosZ;
                Idealxraw = uiMap_Init_X - posX;
                Idealyraw = uiMap_Init_Y - posZ;
                xraw = Idealxraw;
                yraw = Idealyraw;
            }
        }
        else if(smoothMotion)
        {
            xraw = Mathf.Lerp(xraw, Idealxraw, Time.deltaTime * smoothOrbitSpeed);
            yraw = Mathf.Lerp(yraw, Idealyraw, Time.deltaTime * smoothOrbitSpeed);

            m_camera.transform.position = new Vector3(uiMap_Init_X - xraw, m_camera.transform.position.y, uiMap_Init_Y - yraw);
            // Runs after the move, so the edge check sees this frame's position.
            Check_Exceed_limited(xraw, yraw);
        }
    }

    /// <summary>
    /// No clamping here; the edge check keeps the targets in bounds.
    /// </summary>
    public void Set_Smooth_Pos(float _x, float _y)
    {
        Idealxraw = _x;
        Idealyraw = _y;
    }

    void OnEnable()
    {
        FingerGestures.OnDragMove += FingerGestures_OnDragMoves;
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDowns;
        FingerGestures.OnFingerUp += FingerGestures_OnFingerUps;
        FingerGestures.OnTwoFingerDragMove += FingerGestures_OnTwoFingerDragMoves;
    }

    void OnDisable()
    {
        FingerGestures.OnDragMove -= FingerGestures_OnDragMoves;
        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDowns;
        FingerGestures.OnFingerUp -= FingerGestures_OnFingerUps;
        FingerGestures.OnTwoFingerDragMove -= FingerGestures_OnTwoFingerDragMoves;
    }

    void FingerGestures_OnDragMoves(Vector2 fingerPos, Vector2 delta)
    {
        if (UIMgr.Instance == null)
            return;

        // A drag pans only once the finger is at least TouchOffset from the press point and no
        // two-finger drag happened in the last 0.25 s. Below that distance the touch may still
        // count as a tap.
        if (Time.time - last_Twofinger_PanTime < 0.25f || Vector2.Distance(fingerPos,finger_PanDown_Position) < UIMgr.Instance.TouchOffset)
        {
            return;
        }

        // Panning here turns off the scene's camera drag component and its movement.
        if (KindomSceneMgr.Instance.m_CameraDrag != null)
        {
            KindomSceneMgr.Instance.m_CameraDrag.useMove = false;
            KindomSceneMgr.Instance.m_CameraDrag.enabled = false;
        }

        // Each pixel moves the target 0.1 × 0.02 = 0.002 units, so a 100-pixel drag moves it 0.2.
        Idealxraw += delta.x * xrawSensitivity * 0.02f;
        Idealyraw += delta.y * yrawSensitivity * 0.02f;

        smoothMotion = true;
    }

    void FingerGestures_OnFingerDowns(int fingerIndex, Vector2 fingerPos)
    {
        if (Time.time - last_Twofinger_PanTime < 0.25f)
        {
            return;
        }
        finger_PanDown_Position = fingerPos;
        smoothMotion = false;
    }

    void FingerGestures_OnFingerUps(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        if (UIMgr.Instance == null)
            return;

        // A release counts as a tap only if the finger moved no more than TouchOffset, the
        // complement of the drag test.
        if (Time.time - last_Twofinger_PanTime < 0.25f || Vector2.Distance(fingerPos, finger_PanDown_Position) > UIMgr.Instance.TouchOffset)
        {
            return;
        }

        // The ray is cast from Input.mousePosition, not from fingerPos.
        Ray ray = m_camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            // Objects tagged Effect carry their cell in their name as two integers around the last
            // underscore; a name of 12_34 gives X 12 and Y 34.
            if (hit.transform.tag == "Effect")
            {
                string _name = hit.transform.name;
                int _index = _name.LastIndexOf("_");
                int X = int.Parse(_name.Substring(0, _index));
                int Y = int.Parse(_name.Substring(_index + 1));

                ThumbnailMgr.Instance.GotoKingMap(new Vctor2(X, Y));
                return;
            }

            // Uses 384 cells per world unit, counted from one unit below ThumbnailMgr's position.
            // A hit at its x minus 1 gives 0, at its x gives 384, and at its x plus 1 gives 768.
            Xposition = Mathf.FloorToInt(384 * (hit.point.x - (ThumbnailMgr.Instance.transform.position.x - 1)));
            Yposition = Mathf.FloorToInt(384 * (hit.point.z - (ThumbnailMgr.Instance.transform.position.z - 1)));
            // 根据点击的位置定位地图坐标并移动展示
            ThumbnailMgr.Instance.GotoKingMap(new Vctor2(Xposition, Yposition));
        }
    }

    void FingerGestures_OnTwoFingerDragMoves(Vector2 fingerPos, Vector2 delta)
    {
        last_Twofinger_PanTime = Time.time;
    }

    /// <summary>
    /// The edge box is fixed in world space: x in [-537, -535] and z in [-5, -3].
    /// </summary>
    bool IsLeft
    {
        get
        {
            return transform.position.x < -537;
        }
    }

    bool IsRight
    {
        get
        {
            return transform.position.x > -535;
        }
    }

    bool IsBottom
    {
        get
        {
            return transform.position.z < -5;
        }
    }

    bool IsTop
    {
        get
        {
            return transform.position.z > -3;
        }
    }

    /// <summary>
    /// Past an edge, the matching target becomes ±0.9 while the other axis keeps the value passed
    /// in. Because the camera sits at the origin minus the offset, a left overshoot sets x to -0.9
    /// and eases the camera to 0.9 right of the origin.
    /// </summary>
    public void Check_Exceed_limited(float _x, float _y)
    {
        if (IsLeft || IsRight || IsBottom || IsTop)
        {
            if (IsLeft)
            {
                Set_Smooth_Pos(-0.9f, _y);
            }
            if (IsRight)
            {
                Set_Smooth_Pos(0.9f, _y);
            }
            if (IsBottom)
            {
                Set_Smooth_Pos(_x, -0.9f);
            }
            if (IsTop)
            {
                Set_Smooth_Pos(_x, 0.9f);
            }
            // The notice appears once per excursion, because isShow_Tips stays set until the
            // camera is back inside the box.
            if (!isShow_Tips)
            {
                isShow_Tips = true;
                UIMgr.Instance.AddMainUINotify(I18N.T("map_10"), false);
            }
        }
        else
        {
            if (isShow_Tips)
            {
                isShow_Tips = false;
            }
        }
    }
}
