/*
 * A singleton guide step that points the player at one land tile in the city scene. StartGuide
 * subscribes to floor touches and calls FocusLandByID. That method resolves the configured target
 * to a land id, shows and locks the mask parts, and moves the main camera there. When the camera
 * move finishes, input goes back to the main UI camera and the mask is sized from land_info. A
 * touch on the matching tile, or a click on the mask (forwarded through SelectLand.ProclandId),
 * finishes the step through TouchfloorFunc. That method either locks again while a triggered next
 * step waits for its event, or calls CompleteGuide, which hides everything and saves the step.
 */
using System;
using UnityEngine;

public class LandGuider : BaseGuider
{
    /// <summary>
    /// Mask size read from land_info in FocusLandByID and applied after the camera move; zero means
    /// no resize. It lives on the singleton, so a land without a size keeps the previous guide's
    /// value.
    /// </summary>
    private int CreatMaskSize;
    private int _guiderId;

    public Transform LargeMask;

    public Transform SmallMask; 

    private Transform Tips;

    private Transform MaskLeft_part;
    private Transform MaskRight_part;
    private Transform MaskTob_part;
    private Transform MaskBottom_part;
    /// <summary>
    /// Five UI parts found under GuideCityMask; clicks on any of them are routed to
    /// OnGuideCityMaskEvent.
    /// </summary>
    private Transform Center_part;

    private enum maskType
    {
        small = 1,
        middle = 2,
        large = 3
    }

    static LandGuider _ins;

    //该地块的ID
    internal int CurGuidefloorBoxID = -1;

    /// <summary>
    /// Runs once per singleton. It uses the guide id current at creation and subscribes the five
    /// click handlers, so the mask children must already exist under GuideCityMask.
    /// </summary>
    private LandGuider()
    {
        _guiderId = GuideMgr.Instance.CurrentGuideID;
        LargeMask = GuideMgr.Instance.GuideCityMask.FindChild("largemask");
        SmallMask = GuideMgr.Instance.GuideCityMask.FindChild("smallmask");
        Tips = GuideMgr.Instance.GuideCityMask.FindChild("bottomLeft");

        MaskLeft_part = GuideMgr.Instance.GuideCityMask.FindChild("left");
        MaskRight_part = GuideMgr.Instance.GuideCityMask.FindChild("right");
        MaskTob_part = GuideMgr.Instance.GuideCityMask.FindChild("top");
        MaskBottom_part = GuideMgr.Instance.GuideCityMask.FindChild("bottom");
        Center_part = GuideMgr.Instance.GuideCityMask.FindChild("center");
        Center_part.gameObject.SetActive(true);
        UIEventListener.Get(MaskLeft_part).onClick += OnGuideCityMaskEvent;
        UIEventListener.Get(MaskRight_part).onClick += OnGuideCityMaskEvent;
        UIEventListener.Get(MaskTob_part).onClick += OnGuideCityMaskEvent;
        UIEventListener.Get(MaskBottom_part).onClick += OnGuideCityMaskEvent;
        UIEventListener.Get(Center_part).onClick += OnGuideCityMaskEvent;
    }

    /// <summary>
    /// Only drops the static reference; the next Instance access builds a new guider and subscribes
    /// handlers to the mask parts again.
    /// </summary>
    public static void Dispose()
    {
        _ins = null;
    }

    /// <summary>
    /// Unlike UnLock, the center part and the large and small masks are left as they are here.
    /// </summary>
    internal void Lock()
    {
        GuideMgr.Instance.GuideCityMask.SetActive(true);

        //引导时大遮罩默认在0 0  小遮罩要根据情况改变改变位置
        MaskLeft_part.transform.localPosition = new Vector3(0,0,0);
        MaskRight_part.transform.localPosition = new Vector3(0, 0, 0);
        MaskTob_part.transform.localPosition = new Vector3(0, 0, 0);
        MaskBottom_part.transform.localPosition = new Vector3(0, 0, 0);


        if (MaskLeft_part)
        {
            MaskLeft_part.SetActive(true);
        }
        if (MaskRight_part)
        {
            MaskRight_part.SetActive(true);
        }
        if (MaskTob_part)
        {
            MaskTob_part.SetActive(true);
        }
        if (MaskBottom_part)
        {
            MaskBottom_part.SetActive(true);
        }
    }

    internal void UnLock()
    {
        GuideMgr.Instance.GuideCityMask.SetActive(false);

        if (MaskLeft_part)
        {
            MaskLeft_part.SetActive(false);
        }
        if (MaskRight_part)
        {
            MaskRight_part.SetActive(false);
        }
        if (MaskTob_part)
        {
            MaskTob_part.SetActive(false);
        }
        if (MaskBottom_part)
        {
            MaskBottom_part.SetActive(false);
        }

        if (Center_part)
        {
            Center_part.SetActive(false);
        }
    }


    /// <summary>
    /// Handler for the Touchfloor event, subscribed in StartGuide. Touches on any land other than
    /// CurGuidefloorBoxID are ignored.
    /// </summary>
    private void TouchfloorFunc(int landID)
    {
        if (!GuideMgr.ISOpenGuide)
        {
            return;
        }

        Log.I("guide", "TouchfloorFunc 引导地格响应事件landID:{0}, CurGuidefloorBoxID:{1}", landID, CurGuidefloorBoxID);

        if (landID == CurGuidefloorBoxID)
        {
            GuideMgr.Instance.IsCanToGet = false;
            // Resetting the target to -1 makes later touches on the same tile no-ops until
            // FocusLandByID sets a new target.
            CurGuidefloorBoxID = -1;

            GuideMgr.Instance.CurrentGuideTime = DateTime.Now.Ticks; //必须放在这个位置
            // The next step id is looked up from the current guide id, not from _guiderId.
            var nextstepid = GuideMgr.Instance.GuideComplete_typeGroup[GuideMgr.Instance.CurrentGuideID];

            //是否有强制等待下一步触发的
            string nexteventid = ConfigMgr.Instance.getTable("player_guide")[nextstepid.ToString()]["event_id"];
            // An event_id of "0" or empty means the next step needs no wait, so this step
            // completes immediately.
            if (nexteventid != "0" && !string.IsNullOrEmpty(nexteventid))
            {
                Log.I("guide", "TouchfloorFunc 下一步是触发式的，等待建筑完成消息");
                GuideMgr.Instance.IsGuideing = true;
                GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
                // Returns without CompleteGuide, so the Touchfloor subscription and the mask stay
                // in place while the step waits for its event.
                Instance.Lock();
                return;
            }

            CompleteGuide();        
            GuideMgr.Instance.OpenRechange(_guiderId, GuideMgr.condition_type.GuideComplete);



        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Click handler for every mask part. Only click_type 1 does anything, and it resolves the
    /// target land the same way FocusLandByID does.
    /// </summary>
    void OnGuideCityMaskEvent()
    {
        int clickType = int.Parse(ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["click_type"]);

        if (clickType == 1) //点地块
        {
            string clickRegion = ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["click_region"];
            int bulidId = int.Parse(clickRegion);

            // Ids above 10000 are city_building keys. The highest-level building of that type in
            // the current castle supplies the land id; if there is no castle or no such building,
            // the raw id is used.
            if (bulidId > 10000) //说明是配置的建筑类型号
            {
                var castle = DataMgr.CurCastleInfo;
                if (castle != null)
                {
                    int buildType = int.Parse(ConfigMgr.Instance.getTable("city_building")[clickRegion]["buildingtype"]);
                    CityBuildInfo build = castle.BuildData.GetHighestLvBuild((BuildingType)buildType);
                    if (build != null)
                    {
                        bulidId = build.LandID;
                    }
                }
            }

            Transform go = CitySceneMgr.Instance.GetCityLandObj(bulidId);

            if (go)
            {
                SelectLand landObj = go.GetComponent<SelectLand>();
                if (landObj)
                {
                    // Passes the click through to the tile's SelectLand component, so a click
                    // anywhere on the mask acts on the target land.
                    landObj.ProclandId(bulidId);
                }
            }
        }
    }   

    #region 地格点击

    public static LandGuider Instance 
    {
        get {
            // Each access also refreshes _guiderId from GuideMgr, so StartGuide and the config
            // reads use whichever guide is current at that moment.
            if (_ins != null)
            {
                _ins._guiderId = GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }
            else
            {
                _ins = new LandGuider();
                return _ins;
            }
           
        }
    }    

    /// <summary>
    /// The four edge parts move outward as the type grows: left and right sit at ±350, ±370 and
    /// ±390. The large layout is only reachable through a direct call, since SetMaskSize never
    /// passes it.
    /// </summary>
    private void SetMaskPartPos(maskType type)
    {
       
        if (type == maskType.small)
        {
            MaskLeft_part.transform.localPosition = new Vector3(-350, 0, 0);
            MaskRight_part.transform.localPosition = new Vector3(350, 0, 0);
            MaskTob_part.transform.localPosition = new Vector3(0, 645,  0);
            MaskBottom_part.transform.localPosition = new Vector3(0, -555, 0);
        }

        if (type == maskType.middle)
        {
            MaskLeft_part.transform.localPosition = new Vector3(-370, 0, 0);
            MaskRight_part.transform.localPosition = new Vector3(370, 0, 0);
            MaskTob_part.transform.localPosition = new Vector3(0, 645, 0);
            MaskBottom_part.transform.localPosition = new Vector3(0, -595, 0);
        }

        if (type == maskType.large)
        {
            MaskLeft_part.transform.localPosition = new Vector3(-390, 0, 0);
            MaskRight_part.transform.localPosition = new Vector3(390, 0, 0);
            MaskTob_part.transform.localPosition = new Vector3(0, 685, 0);
            MaskBottom_part.transform.localPosition = new Vector3(0, -595, 0);
        }
    }

    /// <summary>
    /// Size 1 picks the small mask and small layout. Every other value, including 3 and unknown
    /// sizes, gets the large mask with the middle layout.
    /// </summary>
    public void SetMaskSize(int size)
    {
        LogUtil.Debug("SetMaskSize size {0}", size);
        LargeMask.SetActive(false);
        SmallMask.SetActive(false);
        if (size == 1)
        {
            SmallMask.SetActive(true);
            SetMaskPartPos(maskType.small);
        }
        else if (size == 2)
        {
            LargeMask.SetActive(true);
            SetMaskPartPos(maskType.middle);
        }
        else if (size == 3)
        {
            LargeMask.SetActive(true);
            SetMaskPartPos(maskType.middle);
        }
        else
        {
            LargeMask.SetActive(true);
            SetMaskPartPos(maskType.middle);
        }


        if (Tips)
        {
            var tipsTitle = ConfigMgr.Instance.getValue(_guiderId, "tips", "player_guide");

            if (!string.IsNullOrEmpty(tipsTitle))
            {
                UILabel tiptitle = Tips.GetComponent<UILabel>();
                // Only the text after the last ':' or '|' is used as the I18N key. For example,
                // "a:b|c" splits into ["a","b","c"], so "c" is translated.
                string[] textArr = tipsTitle.Split(new char[] { ':', '|' });
                tiptitle.text = I18N.T(textArr[textArr.Length - 1]);
                Tips.SetActive(true);
            }
            else
            {
                Tips.SetActive(false);
            }
        }
        else
        {
            Log.ETag("guide", "Tips is null");
        }
    }
    
    /// <summary>
    /// Mask objects are shown, then the large and small masks are hidden again and Lock repositions
    /// the edges. The final layout is set only after the camera arrives.
    /// </summary>
    private void FocusLandByID(int guideId)
    {
        LogUtil.Debug("FocusLandByID guideid {0}", guideId);
        GuideMgr.Instance.GuideCityMask.SetActive(true);
        ShowGuideCityMask(true);

        var clickRegion = ConfigMgr.Instance.getValue(guideId, "click_region", "player_guide");

        if (string.IsNullOrEmpty(clickRegion))
        {
            Log.ETag("cfg", "clickregion is null");
            return;
        }

        // int.Parse throws if click_region is not numeric.
        int targetId = int.Parse(clickRegion);
        int targetLandId = -1;

        //如果该值大于10000 说明是建筑类型 需要判断主城中是否有该类型建筑
        if (targetId > 10000)
        {
            var castle = DataMgr.CurCastleInfo;
            var buildTypeStr = ConfigMgr.Instance.getValue(clickRegion, "buildingtype", "city_building", true);
            if (string.IsNullOrEmpty(buildTypeStr))
            {
                Log.ETag("cfg", "buildingtype is null id {0}", clickRegion);
                return;
            }
            int buildType = int.Parse(buildTypeStr);
            // No null check on castle here, unlike in OnGuideCityMaskEvent.
            CityBuildInfo build = castle.BuildData.GetHighestLvBuild((BuildingType)buildType);
            if (build != null)
            {
                targetLandId = build.LandID;
            }
            else
            {
                Log.ETag("ui", "cant found the build in castle type {0}",buildType);
            }
        }
        else
        {
            targetLandId = targetId;
        }

        //手动更改引导创建时候的size
        if (targetLandId > -1)//某些引导不需要单纯是建筑功能介绍
        {
            var size = ConfigMgr.Instance.getValue(targetLandId, "size", "land_info");
            if (!string.IsNullOrEmpty(size))
            {
                CreatMaskSize = int.Parse(size);
            }
        }
        else
        {
            Log.ETag("guide", "the targetLandId is -1");
        }
        

        LargeMask.SetActive(false);
        SmallMask.SetActive(false);
        Lock();
        if (targetLandId != -1)
        {
            //挪动镜头位置
            EventSysteam.MoveCamerMsg += OnMoveCameraComplete;
            CitySceneMgr.Instance.MainCamMoveToLand(targetLandId, 4f);
            CurGuidefloorBoxID = targetLandId;
            
        }
        

    }

    /// <summary>
    /// Unsubscribes itself first, so each FocusLandByID gets exactly one resize. It then hands
    /// input to the main UI camera so the focused tile can receive touches.
    /// </summary>
    private void OnMoveCameraComplete()
    {
        EventSysteam.MoveCamerMsg -= OnMoveCameraComplete;
        ChangerGuideCityCollider(false);
        
        if (CreatMaskSize != 0)
        {
            SetMaskSize(CreatMaskSize);
        }
    }


    /// <summary>
    /// True routes UI events to the front-most UI camera, false to the main UI camera. The flag is
    /// also recorded in GuideMgr.IsMaskCenter.
    /// </summary>
    private void ChangerGuideCityCollider(bool isCollider) 
    {
        LogUtil.Debug("ChangerGuideCityCollider isCollider {0}", isCollider);
        GuideMgr.Instance.IsMaskCenter = isCollider;
        if (isCollider)
        {
            GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        } 
        else
        {
            GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
        }
    }

    //控制主界面层遮罩面板的开启
    private void ShowGuideCityMask(bool isOpen) 
    {
        LogUtil.Debug("ChangerGuideCityMaskView isOpen {0}", isOpen);
        LargeMask.SetActive(isOpen);
        SmallMask.SetActive(isOpen);

        MaskLeft_part.SetActive(isOpen);
        MaskRight_part.SetActive(isOpen);
        MaskTob_part.SetActive(isOpen);
        MaskBottom_part.SetActive(isOpen);
        Center_part.SetActive(isOpen);
    }

    public override void StartGuide()
    {
        // Removing the handler before adding it keeps it subscribed only once, even if the
        // singleton starts several guides in a row.
        EventSysteam.Touchfloor -= TouchfloorFunc;
        EventSysteam.Touchfloor += TouchfloorFunc;


        Log.I("guide", "OpenGuide 引导类型为：地格：{0}", _guiderId);
        LogUtil.Debug("StartGuide guideid {0}", _guiderId);
        FocusLandByID(_guiderId);
    }

    /// <summary>
    /// Reverses StartGuide and FocusLandByID: it drops the touch handler, restores front-UI input,
    /// hides the mask and re-enables camera movement. The save request goes out last.
    /// </summary>
    public override void CompleteGuide()
    {
        Tips.SetActive(false);

        EventSysteam.Touchfloor -= TouchfloorFunc;

        Log.I("guide", "CompleteRechange 点击类型为:地格");
        ChangerGuideCityCollider(true);
        GuideMgr.Instance.GuideCityMask.SetActive(false);
        //取消显示 这两个是初始化隐藏的
        ShowGuideCityMask(false);
        CitySceneMgr.Instance.OpenMainCameraMove();

        GuideMgr.Instance.Send_SaveGuideStep_Request(_guiderId);
    }

    #endregion

}
