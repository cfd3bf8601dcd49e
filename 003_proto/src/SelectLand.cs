/*
 * Handles taps on one city land tile and keeps the tile's markers in step with its state. Awake
 * reads the land id from the object name. OnMouseUp filters out drags, guide locks and taps that
 * land on UI, then calls ProclandId. ProclandId either flashes an empty land and opens it after a
 * delay, or opens the land at once through OnGetLandInfo, which routes by land state to panels or
 * server requests. The shared DataMgr.Instance.CSGridInfo is written before panels open.
 * LateUpdate redraws lock tags, the ready-to-unlock effect and build effects every frame, and land
 * 30 also shows wall fire.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// 地格选择
/// </summary>
public class SelectLand : MonoBehaviour
{
    /// <summary>
    /// Land 30 is the only land that listens for castle attacks and shows wall fire.
    /// </summary>
    private const int TopCityLandID = 30;
    /// <summary>
    /// Land 14 gets the extra race page in ShowBuildList.
    /// </summary>
    private const int HMLandId = 14;

    /// <summary>
    /// Per-renderer material whose _Bias float drives the flash; ProclandId and SetLandTwinkle set
    /// it lazily before any flash runs.
    /// </summary>
    Material mMaterial;
    MeshRenderer mRender;

    /// <summary>
    /// 地格灵敏判断器，如果鼠标按下与鼠标按起的距离大于阀值，则不进行触发输入操作
    /// </summary>
    Vector3 MouseDownPos;

    public CityResObj ResObj;
    public ResObjTipGroup Group;

    private LandFireEffect _landFireEffect;                       //地块着火特效
    /// <summary>
    /// Land id parsed from the object name in Awake; it keys every lookup below and stays 0 when
    /// the name does not parse.
    /// </summary>
    private int _landId;
    /// <summary>
    /// Build id from the current task's condition, handed to the building list as its int argument;
    /// OnGetLandInfo overwrites it with its own argument.
    /// </summary>
    private int _mTaskBuildId;
    /// <summary>
    /// Guard so ShowTip and HideTip each reach Group once per show/hide cycle.
    /// </summary>
    private bool _showTip;
    /// <summary>
    /// True only once the ready-to-unlock effect was actually created, so LateUpdate adds it once
    /// and removes it once.
    /// </summary>
    private bool _isAddReadyUnlock = false;
    /// <summary>
    /// Base time unit in seconds: the tap flash lasts one unit, and SetLandTwinkle repeats every
    /// four units with each flash lit for two.
    /// </summary>
    float TwinkleTime = 0.2f;

    #region Mono
    protected void Awake()
    {
        // The id is the name after its first four characters, so a five-or-more-character name
        // whose tail is "30" gives land 30; shorter or non-numeric names log an error and leave
        // _landId at 0.
        bool result = false;
        if (name.Length > 4)
        {
            string landIdStr = name.Substring(4);
            result = int.TryParse(landIdStr, out _landId);
        }
        if (!result)
        {
            Log.ETag("assets","地格的名字错误:{0}",name);
        }
        else
        {
            // Only the wall land subscribes, and OnDestroy removes the same listener under the
            // same check so the event never reaches a destroyed component.
            if (_landId == TopCityLandID)
            {
                Log.DTag("city","初始化城墙着火特效脚本，并监听城堡被攻击消息");
                EventMgr.Instance.AddEventListener<int>(ECoreEvent.UI_CastleObj_Attacked, OnCastleBeAttacked);
            }
        }
    }
    protected void OnDestroy()
    {
        // Every land releases the ILandBuild that LateUpdate obtains from LandBuildFactory for its
        // id.
        LandBuildFactory.DestroyLandBuild(_landId);
        if (_landId == TopCityLandID)
        {
            EventMgr.Instance.RemoveEventListener<int>(ECoreEvent.UI_CastleObj_Attacked, OnCastleBeAttacked);
            if (_landFireEffect != null)
            {
                _landFireEffect.Dispose();
                _landFireEffect = null;
            }
        }


    }
    /// <summary>
    /// The fire effect is built on the first attack and reused; the event's int payload goes
    /// straight to CreateFire.
    /// </summary>
    private void OnCastleBeAttacked(CoreEvent<int> arg)
    {
        Log.I("city","监听到城堡被攻击信息");
        if (_landFireEffect == null)
        {
            _landFireEffect = new LandFireEffect(transform);
        }
        _landFireEffect.CreateFire(arg.Data);
    }
    #endregion

    void OnMouseDown()
    {
        // Remembered so OnMouseUp can tell a tap from a camera drag.
        MouseDownPos = Input.mousePosition;
    }

    void OnMouseUp()
    {
        // While a guide runs with the center mask on, land taps are ignored; ProclandId turns that
        // mask on when the guided land is tapped.
        if (GuideMgr.Instance.IsGuideing && GuideMgr.Instance.IsMaskCenter)
        {
            return;
        }

        if (Vector3.Distance(Input.mousePosition, MouseDownPos) > UIMgr.Instance.TouchOffset) //鼠标按下和抬起的距离大于阀值
        {
            return;
        }

        // During a guide, a tap is dropped when the stored _mTaskBuildId equals the guided floor
        // box id and that id is not -1.
        if (GuideMgr.Instance.IsGuideing && LandGuider.Instance.CurGuidefloorBoxID != -1 && _mTaskBuildId == LandGuider.Instance.CurGuidefloorBoxID)
        {
            return;
        }
        //如果上面没有ui挡着
        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject && !GameMgr.Instance.UICamera_is_changing)
        {
            // Cleared on each accepted tap; it stays 0 when no task guide is showing or the
            // condition does not parse, because TryParse writes 0 on failure.
            _mTaskBuildId = 0;

            if (TaskGuideMgr.Instance.IsShowing && TaskGuideMgr.Instance.CurTaskId != 0)
            {
                TaskGuideMgr.Instance.Hide_Hand();

                // The current task's condition0 in the task_empire table is read as a build id; an
                // empty value only logs, and parsing still runs.
                var landidstr = ConfigMgr.Instance.getValue(TaskGuideMgr.Instance.CurTaskId, "condition0", "task_empire");
                if (string.IsNullOrEmpty(landidstr))
                {
                    Log.ETag("config", "函数名:SelectLand.OnMouseUp,找不到{0}这条任务id", TaskGuideMgr.Instance.CurTaskId);
                }
                int.TryParse(landidstr, out _mTaskBuildId);
            }

            // Reads the land id from the name again instead of using _landId; both take the text
            // after the first four characters.
            int landId = int.Parse(gameObject.name.Substring(4));
            ProclandId(landId);
        }
    }

    /// <summary>
    /// Pauses the scene camera path first, then looks the land up in the current castle; a missing
    /// land logs and returns.
    /// </summary>
    public void ProclandId(int landId)
    {
        CitySceneMgr.Instance.m_CameraPath.PauseCamera();
        CityLandInfo landInfo = DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, landId);
        if (landInfo == null)
        {
            Log.ETag("land", "can not found th landinfo landid:{0} cityid:{1}", landId, DataMgr.CCastleGuid);
            return;
        }
        // An empty normal land flashes first and opens after TwinkleTime through LandTwinkle, even
        // when a guide points at another land; any other land opens at once, but during a guide
        // only if it is the guided land.
        if (landInfo.State == landState.normal && landInfo.Build == null)//启用纹理效果
        {
            if (mRender == null)
            {
                mRender = transform.GetComponent<MeshRenderer>();
            }
            // Refreshes the cached material whenever the renderer has one; reading
            // MeshRenderer.material gives this renderer its own instance, so the _Bias change
            // touches only this tile.
            if (mMaterial == null || mRender.material != null)
            {
                mMaterial = mRender.material;
            }
            mRender.enabled = true;

            StartCoroutine(LandTwinkle());
        }
        else if (!GuideMgr.Instance.IsGuideing || LandGuider.Instance.CurGuidefloorBoxID == landId)
        {

            // Called without a build id, so OnGetLandInfo resets _mTaskBuildId to 0 on this path.
            OnGetLandInfo(landId);
        }
        // The touch event is raised during a guide whichever branch ran above; once IsMaskCenter
        // is set, OnMouseUp ignores taps while the guide runs.
        if (GuideMgr.Instance.IsGuideing)
        {
            EventSysteam.Raise_Touchfloor(landId);
            if (GuideMgr.Instance.IsMaskCenter == false && LandGuider.Instance.CurGuidefloorBoxID == landId)//有引导的时候才走这一步
            {
                GuideMgr.Instance.IsMaskCenter = true;
            }
        }

    }

    /// <summary>
    /// 如果是建设树，是一级界面,显示建设按钮
    /// 如果是建设所要展开的二级菜单，则直接跳转
    /// </summary>
    /// <param name="landId">地格id</param>
    /// <param name="buildInfo">建筑信息</param>
    void ShowBuildTouchPanel(int landId, CityBuildInfo buildInfo)
    {
        // The shared grid info is filled before the scene object check, so after an early return
        // it still holds this land id and build.
        GridInfo cGridInfo = DataMgr.Instance.CSGridInfo;
        cGridInfo.CityLandID = landId;
        cGridInfo.Build = buildInfo;
        Transform build = CitySceneMgr.Instance.GetCityLandObj(landId);

        if (build == null)
        {
            return;
        }
        cGridInfo.obj = build.gameObject;

        // For a locked build that cannot unlock yet, the build's LockLv text is shown as a notice;
        // otherwise the tap sends the unlock request. In both cases no panel opens.
        if (buildInfo.State == buildState.locked)
        {
            if (!buildInfo.CanUnlock)
            {
                UIMgr.Instance.AddMainUINotify(buildInfo.LockLv, false);
            }
            else//如果满足等级要求
            {
                ReqUnLockBuild(DataMgr.CCastleGuid, buildInfo.LandID, buildInfo.BuildID);
            }
        }
        else
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_TouchPanel, cGridInfo);
        }
    }

    #region 解锁建筑
    private void ReqUnLockBuild(int cityId, int landid, int buildid)
    {
        // The city id is sent as uint and the land id as pos_index; the reply goes to
        // RespUnlockBuild.
        c2s_unlock_building_request req = new c2s_unlock_building_request
        {
            city_id = (uint)cityId,
            pos_index = landid,
            building_id = buildid,
        };
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_unlock_building_request, Serialize.GetProtocolBuffer(req), RespUnlockBuild);
    }
    private void RespUnlockBuild(byte[] msg)
    {
        s2c_unlock_building_response resp = Serialize.Gamelogic_Deserialize<s2c_unlock_building_response>(msg);
        ProcessUnlockBuild(resp);
    }
    public int GetLandID()
    {
        return _landId;
    }

    /// <summary>
    /// Error code 0 means success. The returned info updates the build held by LandInfo, which is
    /// this component's land in the current castle. Then the lock tag for the reply's tile and
    /// build ids is removed, workshops of the reply's city refresh, and the level tag is set. Any
    /// other code shows the server error dialog.
    /// </summary>
    private void ProcessUnlockBuild(s2c_unlock_building_response resp)
    {
        if (resp.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("building_unlock_tips_01"), false);//show message of unlocking intime
            LandInfo.Build.UpdateInfo(resp.build_info);
            UIMgr.Instance.RemoveBuildLockTag((int)resp.build_info.tile_id, (int)resp.build_info.build_id);//if just unlocked this  will remove the looking picture
            WorkShopMgr.Instance.AfterLoadObjAndInfo((int)resp.city_id);
            UIMgr.Instance.SetBuildLvTag(LandInfo);//add the level sign to panel
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    #endregion
    /// <summary>
    /// 显示建筑树
    /// </summary>
    /// <param name="landId"></param>
    void ShowBuildList(int landId)
    {
        GridInfo cGridInfo = DataMgr.Instance.CSGridInfo;
        cGridInfo.CityLandID = landId;
        // The task build id becomes the building list's argument; it is 0 when no task applies.
        UIMgr.Instance.OpenWithInt(EUIPage.UI_BuildingList, _mTaskBuildId);

        // Land 14 shows an extra race page only when the current castle's Race is the elf race.
        if (landId == HMLandId && DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Race == RaceType.Elf)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "race_info_4", false, -150);
        }

    }

    //直接弹出正在改造的建筑的touchpanel
    public void Change_GetLandInfo(int landId, int buildId = 0)
    {
        // Used in place of the normal state routing while the city is in building-change mode; it
        // writes the land id to the shared grid info and stores buildId, default 0.
        GridInfo cGridInfo = DataMgr.Instance.CSGridInfo;
        cGridInfo.CityLandID = landId;
        _mTaskBuildId = buildId;
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        //if this castle is exist
        if (castle != null && castle.BuildData.CityLands.ContainsKey(landId))
        {
            CityLandInfo landInfo = castle.BuildData.CityLands[landId];
            if (landInfo == null)
            {
                Log.ETag("land", "landInfo is null");
                return;
            }
            Log.I("land","landstate {0} landid {1}",landInfo.State,landInfo.LandID);
            if (landInfo.Build != null)
            {
                // The cast to object forces a reference comparison, so this branch depends on
                // whether the build is the same instance as ChangeBuildInfo, not on any overloaded
                // equality.
                if ((object)landInfo.Build != CitySceneMgr.Instance.ChangeBuildInfo)
                {

                    if (CitySceneMgr.Instance.blist != null && CitySceneMgr.Instance.blist.Contains(landInfo.Build))//点击的建筑是改造建筑
                    {
                        UIMgr.Instance.OpenWithObj(EUIPage.UI_CityChangeBulid, landInfo.Build);

                    }
                    else
                    {
                        //非改造建造，并且改造建筑特效开启
                        UIMgr.Instance.ClearCityBulidCahngeFx();
                    }
                }
                else//点击的地块是改造地块
                {
                    UIMgr.Instance.ClearCityBulidCahngeFx();                //点击的时候就会退出特效
                }
            }
            else
            {
                //非改造建造，并且改造建筑特效开启
                UIMgr.Instance.ClearCityBulidCahngeFx();
            }
        }
    }

    /// <summary>
    /// Router for a tapped land. It stores buildId, default 0, as the task build id, then picks an
    /// action from the land's state in the current castle; a land missing from the castle only
    /// logs.
    /// </summary>
    public void OnGetLandInfo(int landId, int buildId = 0)
    {
        GridInfo cGridInfo = DataMgr.Instance.CSGridInfo;
        cGridInfo.CityLandID = landId;
        _mTaskBuildId = buildId;
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        //if this castle is exist
        if (castle != null && castle.BuildData.CityLands.ContainsKey(landId))
        {
            CityLandInfo landInfo = castle.BuildData.CityLands[landId];
            if (landInfo == null)
            {
                Log.ETag("land", "landInfo is null");
                return;
            }
            Log.I("land", "landstate {0} landid {1}", landInfo.State, landInfo.LandID);

            // In building-change mode every state goes to Change_GetLandInfo instead.
            if (!CitySceneMgr.Instance.IsInChangeBulidings)
            {
                switch (landInfo.State)
                {
                    // A normal land with a build goes to GetProcessBar, which picks the icon view
                    // or the touch panel; an empty one opens the building list.
                    case landState.normal:
                        if (landInfo.Build != null)
                        {
                            GetProcessBar(landInfo.Build);
                        }
                        else
                        {

                            ShowBuildList(landId);
                        }
                        break;
                    // A waiting land asks the server for its own reward info.
                    case landState.wait:
                        NetMgr.Instance.UINetCastleMsg.Send_Get_RewardInfo_Request(DataMgr.Instance.UserData.UserId, castle.GUID, 1, landId);
                        break;
                    // In any other state, if another land of this castle is mid-unlock and already
                    // waiting, its reward is requested instead of opening this land's unlock
                    // panel; a returned id of 0 skips that check.
                    default:

                        var unlockingLandId = DataMgr.Instance.GetCityUnlockingLandId(castle.GUID);
                        if (unlockingLandId != 0 && castle.BuildData.CityLands[unlockingLandId].State == landState.wait)
                        {
                            NetMgr.Instance.UINetCastleMsg.Send_Get_RewardInfo_Request(DataMgr.Instance.UserData.UserId, castle.GUID, 1, unlockingLandId);
                        }
                        else
                        {
                            UIMgr.Instance.OpenWithObj(EUIPage.UI_UnlockLand, landInfo);
                        }
                        break;
                }

            }
            else
            {
                Change_GetLandInfo(landId);
            }
        }
        else
        {
            Log.ETag("land", "can not found the land info in current castle landid {0} cityid {1}", landId, DataMgr.CCastleGuid);
        }

    }

    /// <summary>
    /// Lights the tile for TwinkleTime (0.2 s), then clears _Bias, hides the renderer and opens the
    /// land, passing _mTaskBuildId through so the task build id survives the delay.
    /// </summary>
    IEnumerator LandTwinkle()
    {
        mMaterial.SetFloat("_Bias", 0.7f);
        yield return new WaitForSeconds(TwinkleTime);

        mMaterial.SetFloat("_Bias", 0f);
        transform.GetComponent<MeshRenderer>().enabled = false;

        OnGetLandInfo(int.Parse(gameObject.name.Substring(4)), _mTaskBuildId);
    }

    public void SetLandTwinkle(bool isT)
    {
        if (mRender == null)
        {
            mRender = transform.GetComponent<MeshRenderer>();
        }
        if (mMaterial == null || mRender.material != null)
        {
            mMaterial = mRender.material;
        }
        mRender.enabled = true;

        // With isT true, Set_T runs now and every 0.8 s (TwinkleTime × 4), each flash lit 0.4 s,
        // and Stop_T at 3 s ends it: flashes start at 0, 0.8, 1.6 and 2.4 s. With false, the
        // repeat is cancelled and the tile is hidden at once.
        if (isT)
        {
            InvokeRepeating("Set_T", 0f, TwinkleTime * 4f);
            Invoke("Stop_T", 3f);
        }
        else
        {
            CancelInvoke("Set_T");
            Set_F();
        }
    }

    /// <summary>
    /// Opens the build icon view when this land has an icon under the CityLvTag node, else the
    /// touch panel. The icon name uses _landId rather than the build's own land id, so land 7 looks
    /// for BuildIcon_7. The BuildingBar handed on is null when no matching queue is busy.
    /// </summary>
    public void GetProcessBar(CityBuildInfo _buildInfo)
    {
        Transform uiroot = null;
        if (uiroot == null)
        {
            uiroot = UIMgr.Instance.SceneTagRoot.Find("CityLvTag");
        }
        if (uiroot == null)
        {
            Log.ETag("effect", "does not have parent for the effect");
            return;
        }
        Transform bar = uiroot.FindChild("BuildIcon_" + _landId);

        if (bar != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<BuildIconEventArgs>(ECoreEvent.OpenBuildIconView, new BuildIconEventArgs()
            {
                Bar = BuildingBar,
                BuildInfo = _buildInfo
            }));
        }
        else
        {
            ShowBuildTouchPanel(_landId, _buildInfo);
        }
    }

    protected BaseBar BuildingBar
    {
        get
        {
            // The building queue when it is busy with this land (the icon's help or free finish
            // acts on the construction), else troop queue 0. The bar is handed on only while it
            // is busy with this land, or with any land unlock.
            BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building);
            if (!IsMyBarBusy(bar))
            {
                bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Troop,0);
            }
            if (IsMyBarBusy(bar))
            {
                return bar;
            }
            return null;
        }
    }

    /// <summary>
    /// True when the bar is busy and either is an UnLockLandBar, where any land unlock counts, or
    /// lists a build on this land; null bars, idle bars and bars with no build list give false.
    /// </summary>
    private bool IsMyBarBusy(BaseBar bar)
    {
        bool result = false;
        if (bar == null)
        {
            return result;
        }
        if (!bar.IsBusy)
        {
            return result;
        }
        if (bar is UnLockLandBar)
        {
            result = true;
            return result;
        }
        if (bar.BuildInfos == null)
        {
            return result;
        }
        result = bar.BuildInfos.FindIndex(item => item.LandID == _landId) > -1;
        return result;
    }

    /// <summary>
    /// Each flash schedules its own Set_F two TwinkleTime units later.
    /// </summary>
    void Set_T()
    {
        mRender.enabled = true;
        mMaterial.SetFloat("_Bias", 0.7f);

        Invoke("Set_F", TwinkleTime * 2);
    }

    void Set_F()
    {
        mMaterial.SetFloat("_Bias", 0f);
        mRender.enabled = false;
    }

    /// <summary>
    /// Ends SetLandTwinkle's repeat and leaves the tile hidden.
    /// </summary>
    void Stop_T()
    {
        CancelInvoke("Set_T");
        Set_F();
    }
    /// <summary>
    /// 对城墙附件添加燃烧特效
    /// </summary>
    public void ShowFire()
    {
        //锚点特效  
        if (_landId == TopCityLandID)//城墙特效
        {
            // Shares the lazily created effect with OnCastleBeAttacked but calls CreateFire with
            // no argument.
            if (_landFireEffect == null)
            {
                _landFireEffect = new LandFireEffect(transform);
            }
            _landFireEffect.CreateFire();
        }
    }

    #region Effect resource 新加

    /// <summary>
    /// 显示资源Tip
    /// </summary>
    /// <param name="offset"></param>
    /// <param name="args"></param>
    public void ShowTip(Vector3? offset = null, params object[] args)
    {
        // Only the first call after a hide reaches Group; the flag then blocks repeats until
        // HideTip.
        if (_showTip)
        {
            return;
        }
        Group.ShowTips(transform, offset, true, args);
        _showTip = true;
    }

    /// <summary>
    /// 隐藏资源Tip
    /// </summary>
    public void HideTip()
    {
        if (!_showTip)
        {
            return;
        }
        // Tips are keyed by this transform's instance ID, the same transform handed to ShowTips.
        Group.HideTip(transform.GetInstanceID());
        _showTip = false;
    }
    /// <summary>
    /// 显示资源特效
    /// </summary>
    /// <param name="value"></param>
    public void ShowReward(int value)
    {
        // Without ResObj nothing is shown.
        if (ResObj == null)
        {
            return;
        }
        List<reward_info> reward_infos = new List<reward_info>();
        // The reward type is REWARD_TYPE_WOOD offset by the converted resource type, so a
        // converted value of 0 gives the wood type and 1 gives wood's value plus one.
        int bt = WorkShopMgr.Instance.Convert2IType(ResObj.Type);
        reward_infos.Add(new reward_info
        {
            reward_type = (int)(reward_type.REWARD_TYPE_WOOD + bt),
            reward_value = value
        });
        Transform land = CitySceneMgr.Instance.GetCityLandObj(_landId );
        if (land == null)//找不到地格
        {
            return;
        }
        List<UIFxInfo> infos = new List<UIFxInfo>();
        // Each reward entry becomes one floating effect on the land object, with its value
        // formatted by NumFormat.
        for (int index = 0; index < reward_infos.Count; index++)
        {
            var info = new UIFxInfo(land.gameObject, reward_infos[index].reward_type, UIUsefulTool.NumFormat(reward_infos[index].reward_value));
            infos.Add(info);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<UIFxInfo>>(ECoreEvent.UI_LandIncObj_GetReward, infos));

        // The level-up effect uses the build on this land in the current castle, read directly by
        // _landId.
        var landInfo = DataMgr.CurCastleInfo.BuildData.CityLands[_landId];

        CitySceneMgr.Instance.SetBuildLvUpEffect(landInfo.Build.BuildID, _landId);

    }
    #endregion

    #region Public Methods

    /// <summary>
    /// The current castle's record for _landId, or null when there is no castle, no land table or
    /// no entry. It is looked up on each read rather than cached.
    /// </summary>
    CityLandInfo LandInfo
    {
        get
        {
            CityLandInfo result = null;
            UserCastleInfo castle = DataMgr.CurCastleInfo;
            if (castle == null)
            {
                return result;
            }
            if (castle.BuildData.CityLands == null)
            {
                return result;
            }
            if (!castle.BuildData.CityLands.ContainsKey(_landId))
            {
                return result;
            }
            result = castle.BuildData.CityLands[_landId];
            return result;
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// 添加解锁特效
    /// </summary>
    void AddReadyUnlock()
    {
        if (_isAddReadyUnlock)
        {
            return;
        }
        // Needs the Land_Fx tag template. The effect id comes from Get_Guid_Unlock_id, and the
        // flag is set only when an effect was created, so LateUpdate retries on the next frame
        // otherwise.
        if (UIMgr.Instance.GetTag("Land_Fx", true) != null)
        {
            int tId = CitySceneMgr.Instance.Get_Guid_Unlock_id();
            Transform landFx = UIMgr.Instance.Add_Build_FX(tId, "Land_Fx", TimeQueueType.None);
            _isAddReadyUnlock = landFx != null;
        }
    }

    /// <summary>
    /// 移除解锁特效
    /// </summary>
    void RemoveReadyUnlock()
    {
        if (!_isAddReadyUnlock)
        {
            return;
        }
        // Removes the Land_Fx effect keyed by this land's id and clears the flag so AddReadyUnlock
        // can run again.
        UIMgr.Instance.Remove_Build_FX(_landId, "Land_Fx");
        _isAddReadyUnlock = false;
    }

    #endregion

    #region MonoBehaviour

    /// <summary>
    /// Runs every frame and redraws this land's markers from current data, so state changes need no
    /// explicit refresh call.
    /// </summary>
    protected void LateUpdate()
    {
        CityLandInfo landInfo = LandInfo;
        if(landInfo != null)
        {
            // A locked land with lock-level text places its lock tag once the LockTagItem template
            // exists and drops any ready-to-unlock effect.
            if (landInfo.State == landState.locked)
            {
                if (!string.IsNullOrEmpty(landInfo.LockLv))
                {
                    Transform lockTag = UIMgr.Instance.GetTag("LockTagItem", true);
                    if(lockTag != null)
                    {
                        Vector3 offset = UIMgr.Instance.GetLandLockOffset(landInfo);
                        UIMgr.Instance.SetLandLockTag(landInfo, offset);
                        RemoveReadyUnlock();
                    }
                }
                else
                {
                    // A locked land with no lock-level text shows the ready-to-unlock effect only
                    // while no land in the castle is unlocking (id 0 or below); otherwise the
                    // effect is removed.
                    int unlockLandId = DataMgr.Instance.GetCityUnlockingLandId(DataMgr.CCastleGuid);
                    if (unlockLandId > 0) 
                    {
                        RemoveReadyUnlock();
                    }
                    else
                    {
                        AddReadyUnlock();
                    }
                }
            }
            else
            {
                // Any state other than locked removes the ready-to-unlock effect first.
                RemoveReadyUnlock();
                if (landInfo.Build != null)
                {
                    // A locked build shows its lock tag at an offset chosen by build type.
                    if (landInfo.Build.State == buildState.locked)
                    {
                        Vector3 offset = UIMgr.Instance.GetOffset(landInfo.Build.BuildType);
                        UIMgr.Instance.SetBuildLockTag(landInfo.Build, offset);
                    }
                    else if (CitySceneMgr.Instance.CityEffectLoaded)
                    {
                        // Once city effects are loaded, the factory's land build for this land and
                        // build type shows its effect every frame; OnDestroy releases it by land
                        // id.
                        ILandBuild build = LandBuildFactory.CreateLandBuild(landInfo.LandID, landInfo.Build.BuildType);
                        if (build != null)
                        {
                            build.ShowEffect(landInfo.Build);
                        }
                        else
                        {
                            Log.ETag("build", "ILandBuild build is null");
                        }
                    }
                }
                else if (landInfo.State == landState.unlocking)
                {
                    // An unlocking land with no build shows the btype_none effect with no build
                    // info.
                    ILandBuild build = LandBuildFactory.CreateLandBuild(landInfo.LandID, BuildingType.btype_none);
                    if (build != null)
                    {
                        build.ShowEffect(null);
                    }
                }
                else
                {
                    // Other buildless lands hide their build icon.
                    UIMgr.Instance.HideBuildIcon(landInfo.LandID);
                }
            }
        }
    }

    #endregion
}
