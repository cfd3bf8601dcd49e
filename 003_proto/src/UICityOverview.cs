/*
 * Lists the player's castles as selectable CityItem rows and sends each row's button clicks to a
 * city action. fillContent localizes the shared row template first. SetCityInfo then clones it
 * once per castle and marks the current castle as selected. With one or two castles it also
 * appends a placeholder row showing the next castle's level requirement or a create prompt. Clicks
 * arrive as an OnClickUiCityViewItem event, and its CurrentBtn code picks the action. ChoseCity
 * holds the selected castle GUID and is shared by the selection, trade, transport, rebuild and
 * rename handlers; other events refresh a row's race or open the rename panel.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

/// <summary>
/// Summary description for UICityOverview
/// </summary>
public class UICityOverview : UIBase
{
    UIButton Btn_Close;
    UIGrid CityItemGrid;
    Transform CityViewItem;
    /// <summary>
    /// GUID of the selected castle; it starts at 0 and becomes the current castle's GUID in
    /// SetCityInfo when that castle is in the list.
    /// </summary>
    int ChoseCity;
    /// <summary>
    /// One wrapper per castle row, created in SetCityInfo, used for selection and race updates, and
    /// disposed in Dispose.
    /// </summary>
    readonly List<CityItem> _cItemList = new List<CityItem>(); 
    /// <summary>
    /// Rename panel, hidden when the page is filled and shown by Open_ReNameFunc.
    /// </summary>
    private CityReNameUI _mCityReNameUi;


    public UICityOverview()
        : base()
    {
    }

    public override void ClickReturnBack()
    {
        BtnCLoseEvent();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);


        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "CityOverviewUI" });
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(EventConst.RefreshMapCastleMsg, RefreshCastleInfo);
        EventMgr.Instance.AddEventListener<UserCastleInfo>(EventConst.OnRefreshCityRace, UpdateCityRace);
        EventSysteam.Open_CityReName += Open_ReNameFunc;
       
        EventMgr.Instance.AddEventListener<CityItem>(EventConst.OnClickUiCityViewItem, OnBtnUiCityViewItem);
    }

    protected override void fillContent()
    {
        Btn_Close = this.getElement<UIButton>("Top/Btn_Close");
        CityItemGrid = this.getElement<UIGrid>("CityInfoPanel/CityGrid");
        CityViewItem = getChild("CityViewItem");
        Transform CityViewItemTrans = CityViewItem.transform;
        _mCityReNameUi = getElement<CityReNameUI>("CityReNameUI");

        // Texts are set on the template before any clone is made, so every castle row and
        // placeholder copied from it inherits them.
        UILabel text = this.getElement<UILabel>(this.CityViewItem.transform, "TopView/lbl_Magic");
        text.text = I18N.T("city_info_5");
        text = this.getElement<UILabel>(this.CityViewItem.transform, "TopView/LabelPos");
        text.text = I18N.T("city_info_2");
        text = getElement<UILabel>("Top/TopBg/Label");
        text.text = I18N.T("city_interior_26");


        SetButtonClickEvent(Btn_Close, BtnCLoseEvent);
        _mCityReNameUi.gameObject.SetActive(false);
        SetCityInfo();

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(EventConst.RefreshMapCastleMsg, RefreshCastleInfo);
        EventMgr.Instance.RemoveEventListener<UserCastleInfo>(EventConst.OnRefreshCityRace, UpdateCityRace);
        EventSysteam.Open_CityReName -= Open_ReNameFunc;
        
        EventMgr.Instance.RemoveEventListener<CityItem>(EventConst.OnClickUiCityViewItem, OnBtnUiCityViewItem);
    }

    void BtnCLoseEvent()
    {
        Close();
    }


    void SetCityInfo()
    {
        // With no castles counted for argument 0, the grid stays empty and no placeholder is
        // added.
        if (DataMgr.Instance.GetCastleCount(0) <= 0)
            return;

        List<UserCastleInfo> castles = DataMgr.Instance.CastlesInfo;
        for (int i = 0; i < castles.Count; i++)
        {
            UserCastleInfo castle = castles[i];
            if (castle.GUID == DataMgr.CCastleGuid)
                ChoseCity = castle.GUID;

            Transform obj = UnityEngineExtends.InstantiateObj(CityViewItem);
            obj.SetGridChild(CityItemGrid.transform, true);

            CityItem cityItem = new CityItem(obj);
            cityItem.Init(castles[i]);
            _cItemList.Add(cityItem);
        }

        // ChoseCity normally equals the current castle here, so only the highlights change; if the
        // current castle is not in the list, ChoseCity keeps its earlier value and
        // ChangeSelectCity compares that value instead.
        ChangeSelectCity(ChoseCity.ToString());

        int require = 0;
        string requireDesc;
        // One castle uses SecondCastleLevel, two use ThirdCastleLevel, and three or more add no
        // placeholder; e.g. with a requirement of 10, a level-8 player sees the requirement text,
        // while level 10 or above sees the create prompt.
        if (_cItemList.Count == 1)
        {
            // 第二座城池的开放条件
            require = DataMgr.Instance.SecondCastleLevel;
            requireDesc = "City_Manage_Require_15";
        }
        else if (_cItemList.Count == 2)
        {
            // 第三座城池的开放条件
            require = DataMgr.Instance.ThirdCastleLevel;
            requireDesc = "City_Manage_Require_21";
        }
        else
        {
            require = 0;
            requireDesc = string.Empty;
        }

        if (!string.IsNullOrEmpty(requireDesc))
        {
            string txt;
            if (DataMgr.Instance.UserData.Level < require)
                txt = I18N.T(requireDesc);
            else
                txt = I18N.T("City_Manage_Create");
            Transform empty = InsEmptyItem(txt);
            empty.SetGridChild(CityItemGrid.transform, true);
        }


        // Reposition runs once after all castle rows and the placeholder are added, so the grid
        // lays them out together.
        CityItemGrid.Reposition();
    }

    Transform InsEmptyItem(string txt)
    {
        Transform emptyItem = null;
        emptyItem = UnityEngineExtends.InstantiateObj(CityViewItem);
        if (emptyItem == null)
        {
            return null;
        }
        // The placeholder reuses the castle row template but hides TopView and Select so only the
        // warning label shows; a missing label is logged and the item is still returned.
        emptyItem.FindChild("TopView").SetActive(false);
        emptyItem.FindChild("Select").SetActive(false);
        Transform lbl = emptyItem.FindChild("lbl_Warning");
        if (lbl)
        {
            UILabel txtBox = lbl.GetComponent<UILabel>();
            if (txtBox)
            {
                txtBox.text = txt;
            }
            lbl.SetActive(true);
        }
        else
        {
            Log.ETag("build","cant found lbl_Warning");
        }
        return emptyItem;
    }

    private void OnBtnUiCityViewItem(CoreEvent<CityItem> arg)
    {
        // CurrentBtn codes 1 to 7 lead to the handlers below, and any other code is ignored; codes
        // 4 and 7 need the castle record and do nothing when no castle matches the id.
        switch (arg.Data.CurrentBtn)
        {
            case 1:
                BtnEventCheckCity();
                break;
            case 2:
                BtnEventChangeCity(arg.Data);
                break;
            case 3:
                BtnEventCityTrans(arg.Data);
                break;
            case 4:
                UserCastleInfo info = DataMgr.Instance.GetCastleInfoByGuid(arg.Data.CityId);
                if (info != null)
                    BtnEventCitySend(info);
                break;
            case 5:
                BtnEventRebuild(arg.Data);
                break;
            case 6:
                BtnEventChangeRace(arg.Data);
                break;
            case 7:
                UserCastleInfo castle = DataMgr.Instance.GetCastleInfoByGuid(arg.Data.CityId);
                if (castle != null)
                    BtnEventGotoMap(castle);
                break;
        }
    }

    void BtnEventCheckCity()
    {
        // The town hall data and each per-second resource figure are refreshed and attributes are
        // requested before the page opens.
        TownHallMgr.Instance.GetAndRechangeData();
        TownHallMgr.Instance.GetAadRechangeSecond_ArmyInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_FoodInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_WoodInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_stoneInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_ironInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_silverInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_CultureInfo();
        TownHallMgr.Instance.Send_GetAttr_Request();

        UIMgr.Instance.Open(EUIPage.UI_TownHall);
    }

    void BtnEventChangeCity(CityItem arg)
    {
        // ChoseCity is set before ChangeSelectCity, which compares it against the current castle
        // to decide whether to send the switch request.
        ChoseCity = arg.CityId;
        ChangeSelectCity(arg.CityId + string.Empty);
        Close();
    }

    void BtnEventChangeRace(CityItem arg)
    {
        // The page argument is "0_" plus the city id, e.g. city 42 gives "0_42".
        UIMgr.Instance.OpenWithString(EUIPage.UI_RaceSelect, 0 + "_" + arg.CityId);
    }

    void BtnEventGotoMap(UserCastleInfo castle)
    {
		UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, castle.Pos, true);
    }

    void BtnEventCityTrans(CityItem arg)
    {
        // The check uses the selected castle ChoseCity, not the clicked one; without a business
        // building there, a notice is shown and nothing is sent.
        if (DataMgr.Instance.GetCityBuildCountByType(ChoseCity, BuildingType.btype_business) == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_42"));
            return;
        }

        // DataMgr.CastleId is set before the request, which passes both the clicked city id and
        // the selected castle id.
        DataMgr.CastleId = ChoseCity;
        C2S.ProtoKingdomMgr.Send_Trade_Res_Pre_request(
            DataMgr.Instance.UserData.UserId, arg.CityId, DataMgr.Instance.UserData.UserName,
            ChoseCity, ResourceType.ResourceCity);
    }

    void BtnEventCitySend(UserCastleInfo castleInfo)
    {
        march_pre_info info = new march_pre_info
        {
            m_type = march_Type.transport_army_go
        };
        // The clicked castle's position is stored in DataMgr as the march point and copied into
        // info along with its kingdom id.
        DataMgr.Instance.CSPointInfo = new PointInfo { GridPos = castleInfo.Pos };
        DataMgr.CastleId = ChoseCity;
        info.KindomId = castleInfo.KingID;
        info.Pos = castleInfo.Pos;

        // With no free march slot, a shortage notice replaces the march preparation page.
        if (DataMgr.Instance.HasNotFreeMarchBar())
        {
            UIMgr.Instance.ShowNotHaveEnoughArmy();
        }
        else
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_marchPrepare, info);
        }
    }

    void BtnEventRebuild(CityItem arg)
    {
        string sId = arg.CityId + string.Empty;
        // ChoseCity takes the clicked id before the rebuild request, and the page closes without
        // calling ChangeSelectCity.
        ChoseCity = int.Parse(sId);
        NetMgr.Instance.UINetCastleMsg.Send_Rebuild_City_Request(ChoseCity);
        Close();
    }

    /// <summary>
    /// 当前某选中子城
    /// 遍历所有外面城
    /// </summary>
    /// <param name="sId"></param>
    void ChangeSelectCity(string sId)
    {
        // Each row receives the id as a string and compares it itself; afterwards a switch request
        // is sent only when ChoseCity differs from the current castle.
        for (int i = 0; i < _cItemList.Count; i++)
        {
            _cItemList[i].ChangeSelectCity(sId);
        }
        if (ChoseCity != DataMgr.CCastleGuid)
            NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(ChoseCity,false,false);
    }

    void RefreshCastleInfo(CoreEvent<bool> e)
    {
        // The bool payload is ignored; the event only stops this page's running coroutines.
        StopAllCoroutines();
    }

    void UpdateCityRace(CoreEvent<UserCastleInfo> e)
    {
        if(e.Data == null)
            return;
        // Rows are matched by castle GUID; a null payload or an unknown GUID changes nothing.
        var city = _cItemList.Find(x => x.CityId == e.Data.GUID);
        if (city != null)
            city.UpdateCityRace(e.Data.Race);
    }

    public override void Dispose()
    {
        // Base disposal runs first, then each row wrapper is disposed and the list emptied.
        base.Dispose();
        foreach (var c in _cItemList)
        {
            c.Dispose();
        }
        _cItemList.Clear();
    }

    void Open_ReNameFunc(string name, int mCityId)
    {
        _mCityReNameUi.gameObject.SetActive(true);
        _mCityReNameUi.CityName.text = name;
       
        _mCityReNameUi.cityID = mCityId;

        // Castles are matched by name, not by mCityId; the first castle with that name becomes
        // ChoseCity and gets its face updated, and if none matches only the panel changes.
        List<UserCastleInfo> castles = DataMgr.Instance.CastlesInfo;
        for (int i = 0; i < castles.Count; i++)
        {
            if (castles[i].Name == name)
            {
                ChoseCity = castles[i].GUID;
                castles[i].SetCastleFace(castles[i].FaceId);//先保存一个数据
				
                // The face is then replaced by the icon held by the rename panel.
                castles[i].SetCastleFace(_mCityReNameUi.IconSp);
                break;
            }
        }
    }
}
