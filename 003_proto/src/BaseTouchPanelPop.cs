/*
 * Shared base for tap popups over the scene map. The constructor finds the prefab parts, computes
 * a box the popup should stay inside, and subscribes to camera-move, resource-count and guide
 * events. A subclass fills BtnList through AddBtn and then calls ShowPopup. ShowPopup places the
 * popup over the target's screen position, pans the scene camera when that spot falls outside the
 * box, and lays out and animates the buttons. Colliders and the guide pointer are enabled only
 * after every button tween has finished. _mTargetGo is reread on each camera move so the popup
 * follows its target, and Dispose removes the three listeners.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class BaseTouchPanelPop
{
    //主按钮
    private readonly Transform _btnItem;

    protected Transform PopupWindow;

    //触屏块
    private readonly Transform _touchPanel;

    /// <summary>
    /// Buttons added by AddBtn, kept in call order. The count selects the slot layout in
    /// FinishToShowBtns and sets how many tween callbacks EnableButtonCollider waits for.
    /// </summary>
    protected readonly List<Transform> BtnList = new List<Transform>();

    //按钮根节点
    private readonly Transform _btnRoot;

    /// <summary>
    /// Id of a button the guide pointer should target once the buttons settle. EnableButtonCollider
    /// checks it, and Delay shows the pointer and resets it to empty.
    /// </summary>
    protected string GuideBtn = string.Empty;

    // 当前帧下相机
    private readonly Camera _mCamera;

    // ui宽度
    private readonly int _mUiWeight = 362;

    // 主ui最大高度
    private readonly int _mUiMaxHeight = 238;

    // 主ui最小高度
    private readonly int _mUiMinHeight = 71;

    // 主ui距离屏幕右边的距离
    private readonly int _mOffPosR = 60;

    // 主ui距离屏幕左边的距离
    private readonly int _mOffPosL = 80;

    // 主ui距离屏幕上面的距离
    private readonly int _mOffPosU = 210;

    // 主ui的下方距离
    private readonly int _mOffPosD = 282;

    /// <summary>
    /// When true, Update_Popup_Position leaves the popup in place on camera moves. This class never
    /// sets it, so subclasses decide.
    /// </summary>
    protected bool TargertIsMarchArmy = false;

    private readonly UILabel _btnItemInfo;

    /// <summary>
    /// Fixed world height used as the plane in camera_move_pos_X; it is set to 150.5 in the
    /// constructor.
    /// </summary>
    private readonly float _mCameraPosY;

    /// <summary>
    /// Order matters here. Finder must exist before any lookup, and the four bounds are computed
    /// before they are used to place Pos_Min and Pos_Max.
    /// </summary>
    protected BaseTouchPanelPop(Transform trans, Camera cam)
    {
        _mCamera = cam;
        //中方Camera的Y值
        _mCameraPosY = 150.5f;

        Finder = new GameObjectFinder(trans);
        Mono = new GameObjectMono(trans);
        Event = new GameObjectEvent();

        //显示资源类型
        _btnItem = Finder.GetChild("Btn_Item");
        _btnItemInfo = Finder.GetElement<UILabel>("Btn_Item/lbl_Name");
        PopupWindow = Finder.GetChild("Popup");

        _touchPanel = Finder.GetChild("Block");
        _btnRoot = Finder.GetChild("Popup/BtnRoot");

        _mPosMin = Finder.GetChild("Pos_Min");
        _mPosMax = Finder.GetChild("Pos_Max");

        //设置需要位移屏幕边界值(预制UI左边界位置)
        _mXMinPos = Get_X_Min();
        // Each bound shrinks the screen by a margin and part of the popup size. With a screen
        // width of 1334, X max = 667 - 60 - 181 = 426 and X min = -667 + 80 + 181 = -406. Y min
        // adds 282 + 71 to the bottom edge, and Y max subtracts 210 + 238 from the top edge.
        _mXMaxPos = Get_X_Max();
        _mYMinPos = Get_Y_Min();
        _mYMaxPos = Get_Y_Max();

        // Moves the two marker children to the box corners so camera_move_pos_X can later project
        // their world positions.
        _mPosMin.localPosition = new Vector3(_mXMinPos, _mYMinPos, 0);
        _mPosMax.localPosition = new Vector3(_mXMaxPos, _mYMaxPos, 0);

        // Every subscription made here is removed in Dispose using the same handler.
        EventMgr.Instance.AddEventListener<bool>(EventMgrEventType.EventType_ScreenTransformFinished, Update_Popup_Position);

        //刷新资源信息
        EventMgr.Instance.AddEventListener<PointInfo>(EventMgrEventType.EventType_Update_Res_Num_Touch, OnUpdate_Res_Num);
        //显示红手指按钮
        EventMgr.Instance.AddEventListener<string>(EventMgrEventType.EventType_Guide_Get_TouchPanel_Btn, Show_Guide_On_Btn);
    }

    protected GameObjectFinder Finder { get; private set; }

    protected GameObjectEvent Event { get; private set; }

    protected GameObjectMono Mono { get; private set; }

    /// <summary>
    /// Implementations fill BtnList through AddBtn and then call ShowPopup.
    /// </summary>
    public abstract void ShowPop(GridInfo gridInfo);

    /// <summary>
    /// 获取ui左边界值
    /// </summary>
    /// <returns></returns>
    private float Get_X_Min()
    {
        // 屏幕左边界值
        float xMin = -Constants.Screen_Weight / 2f + _mOffPosL;

        // ui宽度 +  距离屏幕左边界距离
        return xMin + _mUiWeight / 2f;
    }

    /// <summary>
    /// 获取ui右边界值
    /// </summary>
    /// <returns></returns>
    private float Get_X_Max()
    {
        // 屏幕右边界值
        float xMax = Constants.Screen_Weight / 2f - _mOffPosR;

        // 距离右边界值 -  ui宽度
        return xMax - _mUiWeight / 2f;
    }

    /// <summary>
    /// 获取ui上边界值
    /// </summary>
    /// <returns></returns>
    private float Get_Y_Min()
    {
        // 屏幕上边界值
        float yMin = -Constants.Screen_Height / 2f + _mOffPosD;

        // 屏幕上面距离 + ui高度
        return yMin + _mUiMinHeight;
    }

    /// <summary>
    /// 获取ui下边界值
    /// </summary>
    /// <returns></returns>
    private float Get_Y_Max()
    {
        // 屏幕下边界值
        float yMax = Constants.Screen_Height / 2f - _mOffPosU;

        // 距离下边界值 -  ui高度
        return yMax - _mUiMaxHeight;
    }

    /// <summary>
    /// Marker transforms placed at the corners of the safe box; only their positions are read.
    /// </summary>
    private readonly Transform _mPosMin;

    private readonly Transform _mPosMax;
    //UI 可视区域 X最小值
    //UI 可视区域 X最大值
    //UI 可视区域 Y最小值
    //UI 可视区域 Y最大值
    private readonly float _mXMinPos;

    private readonly float _mXMaxPos;

    private readonly float _mYMinPos;

    private readonly float _mYMaxPos;
    /// <summary>
    /// Counts finished button tweens. EnableButtonCollider acts when the count reaches
    /// BtnList.Count and then resets it to 0.
    /// </summary>
    private int _counter;

    /// <summary>
    /// Returns false and closes without showing when no button was added, unless isshan is true.
    /// Otherwise it fixes _mTargetGo, then scales and places the popup and lays out the buttons.
    /// Half a second later it marks the popup open, so camera moves can only close it after that
    /// delay.
    /// </summary>
    protected bool ShowPopup(GameObject obj, float scale, bool isshan = false, bool isKingDom = false, PointInfo pinfo = null)
    {
        if (BtnList.Count == 0 && !isshan)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("city_interior_error"), false);
            Close();
            return false;
        }

        // An object named land30 is targeted 2 units to the right, with y fixed at -18. The other
        // two branches both use the object's position unchanged.
        if ((obj).name == "land30")
        {
            _mTargetGo = new Vector3(obj.transform.position.x + 2, -18, obj.transform.position.z);
        }
        else if (!isKingDom)
        {
            _mTargetGo = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
        }
        else
        {
            _mTargetGo = new Vector3(obj.transform.position.x, obj.transform.position.y,
                obj.transform.position.z);
        }

        // A march target overrides the choice above and uses the march object's position moved 8
        // units back in z.
        if (pinfo != null)
        {
            if (pinfo.Ptype == PointType.type_march)
            {
                _mTargetGo = new Vector3(pinfo.obj.transform.position.x, pinfo.obj.transform.position.y,
                    pinfo.obj.transform.position.z - 8);
            }
        }

        PopupWindow.transform.localScale = new Vector3(scale, scale, 1f);
        // The position must be set before FinishToShowBtns, because UI_PosX_is_Legal reads it to
        // decide whether to pan the camera.
        PopupWindow.transform.localPosition = UIUsefulTool.GetScreenPos(_mCamera, _mTargetGo);

        FinishToShowBtns();
        PopupWindow.SetActive(true);
        Invoke(Set_UI_Opend_State, 0.5f);

        return true;
    }

    /// <summary>
    /// These wrappers forward to Mono and log an error instead of throwing when Mono is null.
    /// </summary>
    private void InvokeRepeating(System.Action method, float time, float time2)
    {
        if (Mono != null)
        {
            Mono.InvokeRepeating(method, time, time2);
        }
        else
        {
            Log.ETag("ui", "UITouchPanel Mono is null");
        }
    }

    void CancelInvokeRepeating(string method)
    {
        if (Mono != null)
        {
            Mono.CancelInvokeRepeating();
        }
        else
        {
            Log.ETag("ui", "UITouchPanel Mono is null");
        }
    }

    private void Invoke(System.Action method, float time)
    {
        if (Mono != null)
        {
            Mono.Invoke(method, time);
        }
        else
        {
            Log.ETag("ui", "UITouchPanel Mono is null");
        }
    }

    private void StartCoroutine(IEnumerator yi)
    {
        if (Mono != null)
        {
            Mono.StartCoroutine(yi);
        }
        else
        {
            Log.ETag("ui", "UITouchPanel Mono is null");
        }
    }

    protected void Set_UI_Opend_State()
    {
        _isUiOpend = true;
    }

    /// <summary>
    /// Turns the out-of-box direction from UI_PosX_is_Legal into a camera offset. It projects the
    /// safe-box corners from the UI camera's viewport into world space at distance newDis, then
    /// returns how far the target lies in x and z from the corner on the crossed side. A value of
    /// -1 uses the min corner, 1 uses the max corner, and 0 leaves that axis at 0.
    /// </summary>
    private KeyValuePair<float, float> camera_move_pos_X(Vctor2 state)
    {
        float moveX = 0;
        float moveZ = 0;
        float newDis;
        // 当前帧下 ui坐标 - camera高度差 = 斜边差
        newDis = (_mCamera.transform.position.y - _mCameraPosY) / Mathf.Cos(Mathf.Deg2Rad * (90 - _mCamera.transform.rotation.eulerAngles.x));

        Vector3 minScreenPoint = Director.Instance.WorldToViewportPoint(CameraType.MainUiCamera, _mPosMin.transform.position);
        Vector3 maxScreenPoint = Director.Instance.WorldToViewportPoint(CameraType.MainUiCamera, _mPosMax.transform.position);

        minScreenPoint = _mCamera.ViewportToWorldPoint(new Vector3(minScreenPoint.x, minScreenPoint.y, newDis));
        maxScreenPoint = _mCamera.ViewportToWorldPoint(new Vector3(maxScreenPoint.x, maxScreenPoint.y, newDis));

        Vector3 centerScreenPoint = _mCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, newDis));
        // Only the city branch also adds the world x and z of the viewport centre. The alliance
        // branch and the default branch use the target and corner alone, and each branch adds its
        // own z constant.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            if (state.x < 0)
            {

                moveX = centerScreenPoint.x + _mTargetGo.x - minScreenPoint.x;
            }
            else if (state.x > 0)
            {

                moveX = centerScreenPoint.x + _mTargetGo.x - maxScreenPoint.x;
            }

            if (state.y < 0)
            {

                moveZ = centerScreenPoint.z + _mTargetGo.z - minScreenPoint.z + 25;
            }
            else if (state.y > 0)
            {
                moveZ = centerScreenPoint.z + _mTargetGo.z - maxScreenPoint.z + 5;
            }
        }
        else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
        {
            if (state.x < 0)
            {
                moveX = _mTargetGo.x - minScreenPoint.x;
            }
            else if (state.x > 0)
            {
                moveX = _mTargetGo.x - maxScreenPoint.x;
            }

            if (state.y < 0)
            {
                moveZ = _mTargetGo.z - minScreenPoint.z - 50;
            }
            else if (state.y > 0)
            {
                moveZ = _mTargetGo.z - maxScreenPoint.z - 2;
            }
        }
        else
        {
            if (state.x < 0)
            {
                moveX = _mTargetGo.x - minScreenPoint.x;
            }
            else if (state.x > 0)
            {
                moveX = _mTargetGo.x - maxScreenPoint.x;
            }

            if (state.y < 0)
            {
                moveZ = _mTargetGo.z - minScreenPoint.z + 5;
            }
            else if (state.y > 0)
            {
                moveZ = _mTargetGo.z - maxScreenPoint.z - 5;
            }
        }

        return new KeyValuePair<float, float>(moveX, moveZ);
    }

    /// <summary>
    /// Returns -1, 0 or 1 per axis for below, inside or above the safe box, based on the popup's
    /// local position. Example: x = -500 against a min of -406 gives x = -1.
    /// </summary>
    private Vctor2 UI_PosX_is_Legal()
    {
        int x = 0;
        int y = 0;

        // 判断ui位置范围，让ui不移出屏幕
        if (PopupWindow.transform.localPosition.x < _mXMinPos)
        {

            x = -1;
        }
        else if (PopupWindow.transform.localPosition.x > _mXMaxPos)
        {

            x = 1;
        }

        if (PopupWindow.transform.localPosition.y < _mYMinPos)
        {

            y = -1;
        }
        else if (PopupWindow.transform.localPosition.y > _mYMaxPos)
        {
            y = 1;
        }

        return new Vctor2(x, y);
    }

    private void FinishToShowBtns()
    {
        // ui坐标是否超出范围
        var result = UI_PosX_is_Legal();
        // The camera is panned only when at least one axis is outside the box. The alliance mover
        // handles every scene other than city and kingdom, and the third argument is 5 for the
        // city and 4 otherwise.
        if (result.x != 0 || result.y != 0)
        {
            // 移动场景镜头
            var moveResult = camera_move_pos_X(result);
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
            {
                CitySceneMgr.Instance.MainCamMovePos(moveResult.Key, moveResult.Value, 5f);
            }
            else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
            {
                KindomSceneMgr.Instance.m_CameraDrag.Set_Pos_Smooth(moveResult.Key, moveResult.Value, 4f);
            }
            else
            {
                AllianceSceneMgr.Instance.m_Drag_Alliance.Set_Pos_Smooth(moveResult.Key, moveResult.Value, 4f);
            }

        }

        // 缩放比例
        var scale = PopupWindow.transform.localScale.x;

        if (BtnList.Count > 0)
        {
            // Fixed slot coordinates for each button count form an arc above the root, each raised
            // by 115; a single button sits at (0, 185). Five or more buttons use the five-slot
            // arc, and the loop below stops at five slots.
            List<Vector3> btnPosition = new List<Vector3>();
            // 弹框按钮根节点位置偏移量
            float btnRootPositionOffset = 115f;

            // 位置
            if (BtnList.Count == 1)
            {
                btnPosition.Add(new Vector3(0, 70f + btnRootPositionOffset, 0));
            }
            else if (BtnList.Count == 2)
            {
                btnPosition.Add(new Vector3(-74f, 57f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(74f, 57f + btnRootPositionOffset, 0));
            }
            else if (BtnList.Count == 3)
            {
                btnPosition.Add(new Vector3(-117f, 30f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(0, 70f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(117f, 30f + btnRootPositionOffset, 0));
            }
            else if (BtnList.Count == 4)
            {
                btnPosition.Add(new Vector3(-152f, -7f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(-62f, 65f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(62f, 65f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(152f, -7f + btnRootPositionOffset, 0));
            }
            else
            {
                btnPosition.Add(new Vector3(-152f, -18f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(-90f, 47f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(0, 70f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(90f, 47f + btnRootPositionOffset, 0));
                btnPosition.Add(new Vector3(152f, -18f + btnRootPositionOffset, 0));
            }

            for (var i = 0; i < BtnList.Count && i < btnPosition.Count; i++)
            {
                var gop = BtnList[i];
                // tp.to subtracts the root's local position so that, once the button is parented
                // under _btnRoot, it ends at the slot coordinates.
                var tp = gop.GetComponent<TweenPosition>();

                //位置计算，根节点+预制体的偏移量
                if (tp != null) tp.to = btnPosition[i] - _btnRoot.transform.localPosition;
                UIUsefulTool.SetGridChild(gop, _btnRoot.transform, scale);
                var playTween = gop.GetComponent<UIPlayTween>();
                if (playTween != null)
                {
                    // Every tween registers EnableButtonCollider on finish, and colliders are
                    // enabled only after all tweens have reported.
                    playTween.onFinished.Add(new EventDelegate(EnableButtonCollider));
                    playTween.Play(true);
                }
            }
        }
        else
        {
            // With no buttons no tween will run, so the Block panel is hidden right away.
            _touchPanel.SetActive(false);
        }

    }


    /// <summary>
    /// Stays false until half a second after ShowPopup; until then camera moves do not close the
    /// popup.
    /// </summary>
    private bool _isUiOpend = false;

    /// <summary>
    /// Called once per finished tween and returns early until _counter reaches BtnList.Count; with
    /// three buttons, the first two calls return. The last call enables every BoxCollider, resets
    /// the counter, hides Block and sets GuideMgr.Instance.IsCanToGet. If a guide button is
    /// pending, it then starts the short Delay.
    /// </summary>
    private void EnableButtonCollider()
    {
        _counter++;
        if (_counter < BtnList.Count) return;
        for (var i = 0; i < BtnList.Count; i++)
        {
            BtnList[i].GetComponent<BoxCollider>().enabled = true;
        }
        _counter = 0;
        if (_touchPanel.gameObject.activeInHierarchy)
        {
            _touchPanel.SetActive(false);
        }
        GuideMgr.Instance.IsCanToGet = true;
        if (!string.IsNullOrEmpty(GuideBtn))
        {
            StartCoroutine(Delay(0.01f));
        }
    }

    /// <summary>
    /// Waits t seconds, points the guide at GuideBtn, then clears GuideBtn so the pointer is shown
    /// only once per request.
    /// </summary>
    IEnumerator Delay(float t)
    {
        yield return new WaitForSeconds(t);
        Show_Guide_On_Btn(new CoreDialogEvent<string>(0, GuideBtn)); //引导蒙版
        GuideBtn = string.Empty;
    }

    /// <summary>
    /// Changes the template _btnItem's sprite and label before passing it to InstantiateObj, then
    /// names the result btnId so Show_Guide_On_Btn can find it. The result is added to BtnList and
    /// is parented under _btnRoot only in FinishToShowBtns.
    /// </summary>
    protected void AddBtn(string btnIcon, string btnName, EventDelegate.Callback method, string btnId)
    {
        UISprite bins = _btnItem.GetComponent<UISprite>();
        if (bins != null)
        {
            bins.spriteName = btnIcon;
            bins.MakePixelPerfect();
        }
        _btnItemInfo.text = btnName;
        var btn = UnityEngineExtends.InstantiateObj(_btnItem);
        btn.name = btnId;

        Event.SetButtonClickEvent(btn.GetComponent<UIButton>(), method);
        BtnList.Add(btn);
    }

    /// <summary>
    /// 新手功能尚未开启
    /// </summary>
    protected void GoNeng_Tishi()
    {
        // Shows a dialog built from four localized keys and closes the panel; it takes no other
        // action.
        UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("world_info_10"));
        Close();
    }

    /// <summary>
    /// Closes through UIMgr by page id rather than by hiding this object.
    /// </summary>
    protected void Close()
    {
        UIMgr.Instance.Close(EUIPage.UI_TouchPanel);
    }

    /// <summary>
    /// Removes the three listeners added in the constructor, then calls DoDispose so the subclass
    /// can release its own state.
    /// </summary>
    public void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<bool>(EventMgrEventType.EventType_ScreenTransformFinished, Update_Popup_Position);
        EventMgr.Instance.RemoveEventListener<PointInfo>(EventMgrEventType.EventType_Update_Res_Num_Touch, OnUpdate_Res_Num);
        EventMgr.Instance.RemoveEventListener<string>(EventMgrEventType.EventType_Guide_Get_TouchPanel_Btn, Show_Guide_On_Btn);
        DoDispose();
    }


    /// <summary>
    /// Resource count label. This class never assigns it, so a subclass has to set it before
    /// OnUpdate_Res_Num fires.
    /// </summary>
    protected UILabel BmResResNum;

    private float _resCollectSpeed;


    /// <summary>
    /// 刷新资源量
    /// </summary>
    /// <param name="info"></param>
    private void OnUpdate_Res_Num(CoreEvent<PointInfo> info)
    {
        // Copies the event's count, speed and remaining time into the shared DataMgr point info. A
        // repeating call counts this down once per second while both speed and time are positive.
        DataMgr.Instance.CSPointInfo.res_army_count = info.Data.res_army_count;
        DataMgr.Instance.CSPointInfo.res_speed = info.Data.res_speed;
        DataMgr.Instance.CSPointInfo.res_lefttime = info.Data.res_lefttime;
        _resCollectSpeed = info.Data.res_speed;
        BmResResNum.text = info.Data.res_army_count.ToString();

        if (_resCollectSpeed > 0 && info.Data.res_lefttime > 0)
        {
            InvokeRepeating(Udate_resNum, 1f, 1f);
        }

    }

    /// <summary>
    /// 资源刷新
    /// </summary>
    private void Udate_resNum()
    {
        // Shows the count before lowering it. With count 100 and speed 3, it shows 100 and stores
        // 97. Speed is truncated to an int, so 2.5 subtracts 2. Once the remaining time reaches 0,
        // the time is clamped to 0 and the repeat is cancelled.
        BmResResNum.text = DataMgr.Instance.CSPointInfo.res_army_count.ToString();
        DataMgr.Instance.CSPointInfo.res_army_count -= (int)_resCollectSpeed;
        DataMgr.Instance.CSPointInfo.res_lefttime -= 1;
        if (DataMgr.Instance.CSPointInfo.res_lefttime <= 0)
        {
            DataMgr.Instance.CSPointInfo.res_lefttime = 0;
            CancelInvokeRepeating("Udate_resNum");
        }
    }
    //目标点在世界中的Go
    private Vector3 _mTargetGo;

    /// <summary>
    /// 保持弹框相对目标点与屏幕中心不偏移 用于camera移动
    /// </summary>
    private void Update_Popup_Position(CoreEvent<bool> e)
    {
        // Reprojects _mTargetGo after each camera move. Once the popup is marked open, it closes
        // the panel when the popup's centre leaves the 0 to 1 viewport range in x or y.
        if (!TargertIsMarchArmy)
        {
            if (PopupWindow != null)
            {
                PopupWindow.transform.localPosition = UIUsefulTool.GetScreenPos(_mCamera, _mTargetGo);

                if (_isUiOpend)
                {
                    var screenPoint = Director.Instance.WorldToViewportPoint(CameraType.MainUiCamera, PopupWindow.transform.position);
                    bool close = false;
                    if (screenPoint.x < 0 || screenPoint.x > 1)
                    {
                        close = true;
                    }
                    else
                    {
                        if (screenPoint.y < 0 || screenPoint.y > 1)
                        {
                            close = true;
                        }
                    }

                    if (close)
                    {
                        Close();
                    }
                }
            }

        }

    }

    /// <summary>
    /// 显示指向按钮的引导
    /// </summary>
    /// <param name="e"></param>
    private void Show_Guide_On_Btn(CoreEvent<string> e)
    {
        // The implicit Unity object test also treats a destroyed root as missing, and the handler
        // is still raised with null.
        if (!_btnRoot)
        {
            EventSysteam.RaiseTransformHandler(null);
            Log.ETag(GetType().Name, "BtnRoot为空");
            return;
        }
        // Buttons are found by the child name that AddBtn gave them.
        Transform obj = _btnRoot.transform.FindChild(e.Data);

        // 999 is used as the depth when the button has no UISprite.
        int depth = 999;
        if (obj != null)
        {
            UISprite spriteSource = obj.GetComponent<UISprite>();
            if (spriteSource == null)
            {
                Log.ETag(GetType().Name, "获取UISprite失败");
            }
            else
            {
                depth = spriteSource.depth;
            }

            TaskGuideMgr.Instance.GetLargeHandle(LargeGuideHandler.HandleStyle.TouchPanel, depth, obj);
        }
        else
        {
            Log.DTag("touchpanel", "Show_Guide_On_Btn cannot found {0}", e.Data);
        }

        // The handler is raised even when the lookup found nothing.
        EventSysteam.RaiseTransformHandler(obj);
    }


    /// <summary>
    /// Called last by Dispose, after the listeners are removed.
    /// </summary>
    protected abstract void DoDispose();
}
