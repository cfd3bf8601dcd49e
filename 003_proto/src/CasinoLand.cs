/*
 * Drives one clickable land tile in the city scene, whose tile id is the number after the first
 * four characters of the game object's name (for example "Land30" gives 30). Awake parses that id.
 * Only tile 30 subscribes to the castle-attacked event, which spawns a fire effect that OnDestroy
 * tears down. A short click opens the casino page. ProclandId either flashes an empty normal tile
 * through the LandTwinkle coroutine, which then calls OnGetLandInfo, or calls OnGetLandInfo
 * directly. That method picks a UI page or a server request from the tile's state and building.
 * SetLandTwinkle runs a timed blink through the Invoke chain of Set_T, Set_F and Stop_T.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class CasinoLand : MonoBehaviour
{
    /// <summary>
    /// 百家乐入口脚本
    /// </summary>

    private Material mMaterial = null;
    private MeshRenderer mRender = null;
    private Vector3 MouseDownPos;
    private LandFireEffect _landFireEffect;
    private int _landId;
    private int m_id;
    private float TwinkleTime = 0.2f;

    private readonly CityBuildInfo _mesCityBuildInfo = new CityBuildInfo((int)SysBuildMgr.MainTypeId.CasinoId, buildState.normal);
    private int _status = -1;
    private Vector3 _offset = new Vector3(0f, 0f, -12f);

    void Awake()
    {
        bool isSuccess = false;
        // Substring(4) needs more than four characters; shorter names leave isSuccess false and
        // _landId at 0.
        if (name.Length > 4)
        {
            string str = name.Substring(4);
            // A non-numeric suffix such as "Land3a" fails TryParse, so Awake logs the name and
            // returns before any subscription.
            isSuccess = int.TryParse(str, out _landId);
        }
        if (!isSuccess)
        {
            Log.I("assets", "地格的名字错误:{0}", this.name);
            return;
        }
        // OnDestroy tests the same id, so the listener added here is the one removed there.
        if (30 == _landId)// 城堡对应的地格名字是 Land30
        {
            Log.I("city", "初始化城墙着火特效脚本，并监听城堡被攻击消息");
            EventMgr.Instance.AddEventListener<int>(EventNameDefine.CityCastleBeAttacked, OnCastleBeAttacked);
        }
    }

    void OnDestroy()
    {
        if (30 == _landId)// 城堡对应的地格名字是 Land30
        {
            EventMgr.Instance.RemoveEventListener<int>(EventNameDefine.CityCastleBeAttacked, OnCastleBeAttacked);
            // 关闭被击中的火焰特效
            if (_landFireEffect != null)
            {
                // Clearing the reference lets a later attack or ShowFire build a fresh effect.
                _landFireEffect.Dispose();
                _landFireEffect = null;
            }
        }
    }

    private void OnCastleBeAttacked(CoreEvent<int> arg)
    {
        Log.I("city", "监听到城堡被攻击信息");
        // 城堡被击中时，创建城堡被击中的火焰特效
        if (_landFireEffect == null)
        {
            // The effect is created lazily on the first attack and reused for later ones, each
            // receiving the event's int payload.
            _landFireEffect = new LandFireEffect(this.transform);
        }
        if (_landFireEffect != null)
        {
            _landFireEffect.CreateFire(arg.Data);
        }
    }

    private void OnMouseDown()
    {
        // The press position is kept so OnMouseUp can tell a tap from a drag.
        MouseDownPos = Input.mousePosition;

    }

    private void OnMouseUp()
    {
        // A release farther than TouchOffset pixels from the press counts as a drag and opens
        // nothing; with an offset of 10, a 15-pixel move is ignored.
        if (Vector3.Distance(Input.mousePosition, MouseDownPos) > UIMgr.Instance.TouchOffset)
        {
            return;
        }

        // Opens only when the UI camera reports its own object as hovered and the camera is not
        // mid-transition.
        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject && !GameMgr.Instance.UICamera_is_changing)
        {
            m_id = 0;
            UIMgr.Instance.Open(EUIPage.Ui_Casino);
        }
    }
    public void ProclandId(int landId)
    {
        // The camera path is paused before any branch runs, including ones that open no page.
        CitySceneMgr.Instance.m_CameraPath.PauseCamera();//暂停摄像机
        CityLandInfo landinfo = DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, landId);

        // On an empty normal tile, the page logic is deferred until LandTwinkle finishes its
        // flash.
        if (landinfo.State == landState.normal && landinfo.Build == null)//地格正常且没有建筑，播放交互动画
        {
            if (mRender == null)
            {
                this.mRender = transform.GetComponent<MeshRenderer>();
            }
            if (mMaterial == null || this.mRender.material != null)
            {
                this.mMaterial = this.mRender.material;
            }
            this.mRender.enabled = true;
            StartCoroutine(LandTwinkle());
        }
        else if (!GuideMgr.Instance.IsGuideing || LandGuider.Instance.CurGuidefloorBoxID == landId)
        {
            // While a guide runs, only the tile the guide points at proceeds to the page logic.
            OnGetLandInfo(landId, 0);
        }
        // The touch event is raised for every tile, whichever branch ran above.
        EventSysteam.Raise_Touchfloor(landId);

        if (GuideMgr.Instance.IsGuideing && !GuideMgr.Instance.IsMaskCenter)             //显示滑块
        {
            if (LandGuider.Instance.CurGuidefloorBoxID == landId)
            {
                // Once this is set, later touches during the guide skip the block.
                GuideMgr.Instance.IsMaskCenter = true;
            }
        }
    }
    public void OnGetLandInfo(int landId, int _id = 0)
    {
        // m_id is passed on to the building list page.
        m_id = _id;
        var gridInfo = DataMgr.Instance.CSGridInfo;
        gridInfo.CityLandID = landId;
        UserCastleInfo castleinfo = DataMgr.CurCastleInfo;
        if (castleinfo != null)
        {
            // A null castle or a tile missing from CityLands leaves gridInfo's id set but opens
            // nothing.
            if (castleinfo.BuildData.CityLands.ContainsKey(landId))
            {
                CityLandInfo landinfo = castleinfo.BuildData.CityLands[landId];
                if (landinfo.State == landState.normal)//地格正常，跳转到展示点建筑功能列表
                {
                    if (landinfo.Build != null)//该地格上面有建筑
                    {
                        gridInfo.Build = landinfo.Build;
                        Transform land = CitySceneMgr.Instance.GetCityLandObj(landId);
                        // If the scene object is missing, the method returns after gridInfo
                        // already holds the id and building.
                        if (land == null)
                        {
                            return;

                        }
                        gridInfo.obj = land.gameObject;
                        UIMgr.Instance.OpenWithObj(EUIPage.UI_TouchPanel, gridInfo);
                    }
                    else//点击空闲地格
                    {
                        // 未搭建建筑的领地、打开建筑列表
                        UIMgr.Instance.OpenWithInt(EUIPage.UI_BuildingList, m_id);
                        // Tile 14 on an Elf castle also calls whetherOpenSpacePage with
                        // "race_info_4", alongside the building list.
                        if (landId == 14 && DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Race == RaceType.Elf)  //精灵族的白巨塔
                        {
                            DataMgr.Instance.whetherOpenSpacePage(0, "race_info_4", false, -150);

                        }
                    }
                }
                else if (landinfo.State == landState.wait)//可点击领取的地格
                {
                    NetMgr.Instance.UINetCastleMsg.Send_Get_RewardInfo_Request(DataMgr.Instance.UserData.UserId, castleinfo.GUID, 1, landId);
                }
                else//地格上锁了
                {
                    // An id of 0 means no tile is being unlocked.
                    int curUnlockingLandId = DataMgr.Instance.GetCityUnlockingLandId(castleinfo.GUID);
                    // If another tile has finished unlocking and awaits collection, its reward is
                    // requested instead of opening the unlock page for this tile.
                    if (curUnlockingLandId != 0 && castleinfo.BuildData.CityLands[curUnlockingLandId].State == landState.wait)
                    {
                        NetMgr.Instance.UINetCastleMsg.Send_Get_RewardInfo_Request(DataMgr.Instance.UserData.UserId, castleinfo.GUID, 1, curUnlockingLandId);
                    }
                    else
                    {
                        UIMgr.Instance.OpenWithObj(EUIPage.UI_UnlockLand, landinfo);
                    }
                }
            }
        }
    }
    IEnumerator LandTwinkle()
    {
        // The tile is highlighted for TwinkleTime (0.2 s), then reset and hidden.
        mMaterial.SetFloat("_Bias", 0.7f);
        yield return new WaitForSeconds(TwinkleTime);
        mMaterial.SetFloat("_Bias", 0);
        transform.GetComponent<MeshRenderer>().enabled = false;
        // The id is re-parsed from the object's name, and m_id from the caller is passed through.
        OnGetLandInfo(int.Parse(this.gameObject.name.Substring(4)), m_id);
    }
    public void SetLandTwinkle(bool isT)
    {
        if (mRender == null)
        {
            this.mRender = transform.GetComponent<MeshRenderer>();
        }
        if (mMaterial == null || this.mRender.material != null)
        {
            this.mMaterial = this.mRender.material;
        }
        this.mRender.enabled = true;

        if (isT)
        {
            // Set_T fires at 0, 0.8, 1.6 and 2.4 s (TwinkleTime * 4), and each flash lasts 0.4 s
            // (TwinkleTime * 2). Stop_T at 3 s ends the cycle before a fifth call at 3.2 s, giving
            // four flashes.
            InvokeRepeating("Set_T", 0, TwinkleTime * 4);
            Invoke("Stop_T", 3);
        }
        else
        {
            // Only the repeat is cancelled, so a Stop_T already scheduled still runs later and
            // hides the tile again.
            CancelInvoke("Set_T");
            Set_F();
        }
    }
    void Set_T()
    {
        mRender.enabled = true;
        mMaterial.SetFloat("_Bias", 0.7f);
        // Each flash schedules its own Set_F, so on and off stay paired.
        Invoke("Set_F", TwinkleTime * 2);
    }
    void Set_F()
    {
        mMaterial.SetFloat("_Bias", 0);
        mRender.enabled = false;
    }
    void Stop_T()
    {
        CancelInvoke("Set_T");
        Set_F();
    }

    /// <summary>
    /// 显示着火特效 For Debug
    /// </summary>
    public void ShowFire()
    {
        // Acts only on the castle tile and calls CreateFire without an argument.
        if (30 == _landId)
        {
            if (_landFireEffect == null)
            {
                _landFireEffect = new LandFireEffect(this.transform);
            }
            if (_landFireEffect != null)
            {
                _landFireEffect.CreateFire();
            }
        }
    }
    
}
