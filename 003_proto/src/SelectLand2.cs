/*
 * Handles a city tile that acts as the entrance to a shop gated by player level. A tap that is not
 * a drag and lands on no UI opens the shop when the level has reached
 * DataMgr.Instance.MySticalShop, and otherwise shows a notice naming that level. Update keeps a
 * lock tag over the tile, drawn from a locally made CityBuildInfo, while the level is below the
 * threshold, and removes it once the threshold is met. The class also routes land taps by state,
 * flashes the tile and shows wall fire for land 30.
 */
using UnityEngine;
using System.Collections;
using proto.new_message;

/// <summary>
/// 地格选择
/// </summary>
public class SelectLand2 : MonoBehaviour
{
    private const int TopCityLandID = 30;
    private const int HMLandId = 14;

    Material mMaterial;
    MeshRenderer mRender;

    /// <summary>
    /// 地格灵敏判断器，如果鼠标按下与鼠标按起的距离大于阀值，则不进行触发输入操作
    /// </summary>
    Vector3 MouseDownPos;

    /// <summary>
    /// Build id handed to the building list; it is reset to 0 on each accepted tap and overwritten
    /// by OnGetLandInfo.
    /// </summary>
    int m_id;
    private LandFireEffect _landFireEffect;                       //地块着火特效
    private int _landId;
    float TwinkleTime = 0.2f;
    /// <summary>
    /// Build record made here rather than read from castle data, used only to draw and remove this
    /// tile's lock tag; BuildObj and LockLv are filled on the first Update.
    /// </summary>
    private readonly CityBuildInfo _mesCityBuildInfo = new CityBuildInfo(111, buildState.normal);
    /// <summary>
    /// -1 before any result, 1 after the lock tag was placed, and 0 after the level was reached and
    /// the tag removed; only 0 stops Update from doing further work.
    /// </summary>
    private int _status = -1;
    /// <summary>
    /// Offset passed to SetBuildLockTag for this tile's lock tag.
    /// </summary>
    private Vector3 _offset = new Vector3(0, 0, -12);
    #region Mono
    protected void Awake()
    {
        bool result = false;
        if (name.Length > 4)
        {
            string landIdStr = name.Substring(4);
            result = int.TryParse(landIdStr, out _landId);
        }
        // Unparsable names only log, and _landId stays 0.
        if (!result)
        {
            Log.I("assets","地格的名字错误:{0}", name);
        }
        else
        {
            if (_landId == TopCityLandID)
            {
                Log.I("city","初始化城墙着火特效脚本，并监听城堡被攻击消息");
                EventMgr.Instance.AddEventListener<int>(ECoreEvent.UI_CastleObj_Attacked, OnCastleBeAttacked);
            }
        }
    }
    protected void OnDestroy()
    {
        // The listener and fire effect exist only for land 30, matching Awake.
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
        MouseDownPos = Input.mousePosition;
    }

    void OnMouseUp()
    {
        if (Vector3.Distance(Input.mousePosition, MouseDownPos) > UIMgr.Instance.TouchOffset) //鼠标按下和抬起的距离大于阀值
        {
            return;
        }
        // Accepted only when the pointer is over no UI widget and the UI camera is not changing.
        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject && !GameMgr.Instance.UICamera_is_changing)
        {
            m_id = 0;
            // The level is checked at tap time, so the notice carries the current threshold.
            if (DataMgr.Instance.UserData.Level >= DataMgr.Instance.MySticalShop)
            {
                UIMgr.Instance.TestMyShop();
            }
            else
            {
                Log.ETag("神秘商店", "玩家等级未到{0}级", DataMgr.Instance.MySticalShop);
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("stical_store_11"), DataMgr.Instance.MySticalShop), false);
            }
        }
    }

    void Update()
    {
        // A null BuildObj marks the first frame; the record is then pointed at this tile and given
        // lock text built from the threshold level and the shop name string.
        if (_mesCityBuildInfo.BuildObj == null)
        {
            _mesCityBuildInfo.BuildObj = transform;
            _mesCityBuildInfo.LockLv = string.Format(I18N.T("tile_unlock_02"), DataMgr.Instance.MySticalShop, I18N.T("stical_store_1"));
        }
        // At or above the threshold, the lock tag is removed once, guarded by _status 0.
        if (DataMgr.Instance.UserData.Level >= DataMgr.Instance.MySticalShop)
        {
            if (_status == 0)
            {
                return;
            }
            _status = 0;
            UIMgr.Instance.RemoveBuildLockTag(_mesCityBuildInfo.LandID, _mesCityBuildInfo.BuildID);
        }
        else
        {
            // Below the threshold, SetBuildLockTag is tried every frame the LockTagItem template
            // exists; its result only updates _status.
            Transform lockTag = UIMgr.Instance.GetTag("LockTagItem", true);
            if (lockTag != null)
            {
                if (UIMgr.Instance.SetBuildLockTag(_mesCityBuildInfo, _offset))
                {
                    _status = 1;
                }
            }
        }
    }

    /// <summary>
    /// Pauses the camera path, then either flashes an empty normal land before opening it or opens
    /// other lands at once unless a guide points elsewhere. The touch event is raised on every
    /// call, and the center mask is set only when a guide targets this land.
    /// </summary>
    public void ProclandId(int landId)
    {
        CitySceneMgr.Instance.m_CameraPath.PauseCamera();
        CityLandInfo landInfo = DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, landId);
        if (landInfo.State == landState.normal && landInfo.Build == null)//启用纹理效果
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

            StartCoroutine(LandTwinkle());
        }
        else if (!GuideMgr.Instance.IsGuideing || LandGuider.Instance.CurGuidefloorBoxID == landId)
        {
            OnGetLandInfo(landId);
        }
        EventSysteam.Raise_Touchfloor(landId);
        if (GuideMgr.Instance.IsGuideing && GuideMgr.Instance.IsMaskCenter == false && LandGuider.Instance.CurGuidefloorBoxID == landId)//有引导的时候才走这一步
        {
            GuideMgr.Instance.IsMaskCenter = true;
        }
    }

    /// <summary>
    /// Stores _id as m_id and routes by state. A normal land with a build opens the touch panel
    /// directly, and an empty one opens the building list. A waiting land requests its reward info.
    /// Other states request a waiting unlocking land's reward or open the unlock panel.
    /// </summary>
    public void OnGetLandInfo(int landId, int _id = 0)
    {
        m_id = _id;
        GridInfo cGridInfo = DataMgr.Instance.CSGridInfo;
        cGridInfo.CityLandID = landId;
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        //if this castle is exist
        if (castle != null && castle.BuildData.CityLands.ContainsKey(landId))
        {
            CityLandInfo landInfo = castle.BuildData.CityLands[landId];
            if (landInfo.State == landState.normal)
            {
                if (landInfo.Build != null)
                {
                    cGridInfo.Build = landInfo.Build;
                    Transform build = CitySceneMgr.Instance.GetCityLandObj(landId);
                    if (build == null)
                    {
                        return;
                    }
                    cGridInfo.obj = build.gameObject;
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_TouchPanel, cGridInfo);
                }
                else
                {
                    UIMgr.Instance.OpenWithInt(EUIPage.UI_BuildingList, m_id);
                    if (landId == HMLandId && DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Race == RaceType.Elf)
                    {
                        DataMgr.Instance.whetherOpenSpacePage(0, "race_info_4", false, -150);
                    }
                }

            }
            else if (landInfo.State == landState.wait)
            {
                NetMgr.Instance.UINetCastleMsg.Send_Get_RewardInfo_Request(DataMgr.Instance.UserData.UserId, castle.GUID, 1, landId);
            }
            else
            {
                var unlockingLandId = DataMgr.Instance.GetCityUnlockingLandId(castle.GUID);
                if (unlockingLandId != 0 && castle.BuildData.CityLands[unlockingLandId].State == landState.wait)
                {
                    NetMgr.Instance.UINetCastleMsg.Send_Get_RewardInfo_Request(DataMgr.Instance.UserData.UserId, castle.GUID, 1, unlockingLandId);
                }
                else
                {
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_UnlockLand, landInfo);
                }
            }
        }

    }

    IEnumerator LandTwinkle()
    {
        mMaterial.SetFloat("_Bias", 0.7f);
        yield return new WaitForSeconds(TwinkleTime);

        mMaterial.SetFloat("_Bias", 0f);
        transform.GetComponent<MeshRenderer>().enabled = false;

        // Passes m_id through so it survives the delay.
        OnGetLandInfo(int.Parse(gameObject.name.Substring(4)), m_id);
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

        // Flashes start at 0, 0.8, 1.6 and 2.4 s, each lit 0.4 s, until Stop_T at 3 s.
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

    void Stop_T()
    {
        CancelInvoke("Set_T");
        Set_F();
    }

    public void ShowFire()
    {
        //锚点特效  
        if (_landId == TopCityLandID)
        {
            if (_landFireEffect == null)
            {
                _landFireEffect = new LandFireEffect(transform);
            }
            _landFireEffect.CreateFire();
        }
    }

}
