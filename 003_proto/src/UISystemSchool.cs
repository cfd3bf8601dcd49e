/*
 * Shows the school screen for policy reform. It covers the castle's culture stock, output and
 * expense, two reform panels (interior and military) and the current research target. fillContent
 * caches widgets, builds the panels, reads SystemInfoData from the argument, then runs BindInfo,
 * BindEvent, ShowTarget and UpSystemData in that order; BindInfo loads _castle, which ShowTarget
 * and PopTarget need. SYSTEM_RESEARCH_TARGET refills the panels from SystemDataMgr.systemData.
 * SYSTEM_RESEARCH_COMP also redraws the target. SYSTEM_FOLLOW_COMP redraws the target from the
 * data already held. Tapping a target icon opens the pop-up with a TargetSystemData built from
 * this state.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using DG.Tweening;

public class UISystemSchool : UIBase
{
    private const string UIAssetName = "SchoolUI";
    private ReformItemComponent _domesticCom;
    private ReformItemComponent _militaryCom;
    private UISprite _targetIcon;
    private UILabel _targeName;
    private UISlider _targetBar;
    private UISprite _targeBarSpr;
    private UILabel _targetLv;
    private UILabel _targetCulture;
    private UISprite _systemBar;
    /// <summary>
    /// Set only by ShowPictureTarget, to the config level minus one. PopTarget passes it as
    /// systemLv, so for interior or military targets it keeps whatever value it last had, starting
    /// at 0.
    /// </summary>
    private int _currentLv;
    /// <summary>
    /// Culture detail sub-panel, opened from Mid/Bg and closed before the screen itself on return.
    /// </summary>
    private CommonAnomalyheightWidget _anomaly;
    private SystemInfoData _systemData;
    private UserCastleInfo _castle;
    private Transform _picture;
    private Transform _system;

    public UISystemSchool() {}

    public override void Open( UIData uidata, object data = null )
    {
        base.Open( uidata, data );
        AssetsMgr.Instance.GetAsset( onLoadRes, "ui.ab", new string[] {UIAssetName} );
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<TargetSystemData>( EventName.SYSTEM_RESEARCH_TARGET, UpReformStstem );
        EventMgr.Instance.AddEventListener<TargetSystemData>( EventName.SYSTEM_FOLLOW_COMP, UpTargetPop );
        EventMgr.Instance.AddEventListener<TargetSystemData>( EventName.SYSTEM_RESEARCH_COMP, UpResearchStstem );
    }

    protected override void fillContent()
    {
        _picture = getElement<Transform>( "Top/Icon_picture" );
        _system = getElement<Transform>( "Top/Icon_system" );
        _targetIcon = getElement<UISprite>( "Top/Icon_picture/Icon_info" );
        _targeName = getElement<UILabel>( "Top/Lbl_R" );
        _targetBar = getElement<UISlider>( "Top/Bar" );
        _targetLv = getElement<UILabel>( "Top/Icon_picture/Lbl_num" );
        _targetCulture = getElement<UILabel>( "Top/Bar/Lbl_num" );
        _systemBar = getElement<UISprite>( "Top/Icon_picture/Icon_energy" );
        _targeBarSpr = getElement<UISprite>( "Top/Icon_picture/Spr_2" );
        _anomaly = getElement<CommonAnomalyheightWidget>( "SecondUI_property" );

        Transform t = getChild("Bottom/Left_info");
        // Each panel is built only if its child exists; its button routes to ClickDomestic or
        // ClickMilitary.
        if ( t )
        {
            _domesticCom = new ReformItemComponent(t, 1) {OnClickBtn = ClickDomestic};
        }
        t = getChild("Bottom/Right_info");
        if ( t )
        {
            _militaryCom = new ReformItemComponent(t, 2) { OnClickBtn = ClickMilitary };
        }

        _systemData = GetArgData<SystemInfoData>();
        BindInfo();
        BindEvent();
        ShowTarget();
        UpSystemData();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<TargetSystemData>( EventName.SYSTEM_RESEARCH_TARGET, UpReformStstem );
        EventMgr.Instance.RemoveEventListener<TargetSystemData>( EventName.SYSTEM_FOLLOW_COMP, UpTargetPop );
        EventMgr.Instance.RemoveEventListener<TargetSystemData>( EventName.SYSTEM_RESEARCH_COMP, UpResearchStstem );
    }

    public override void ClickReturnBack()
    {
        // The first return closes the visible detail sub-panel and clears its items; only a later
        // return closes the screen.
        if ( _anomaly && _anomaly.gameObject.activeInHierarchy )
        {
            _anomaly.gameObject.SetActive( false );
            _anomaly.destroyEleme();
        }
        else
        {
            Close();
        }
    }

    private void BindInfo()
    {
        _castle = DataMgr.Instance.GetCastleInfoByGuid( DataMgr.CCastleGuid );
		UILabel desLabel = getElement<UILabel>( "Top/Titile/lbl_Titile" );
		desLabel.text = I18N.T( "64" );

        desLabel = getElement<UILabel>( "Top/Lbl_L" );
        desLabel.text = I18N.T( "system_1" );

		desLabel = getElement<UILabel>( "Bottom/Left_info/Top/Lbl" );
		desLabel.text = I18N.T( "system_25" );

		desLabel = getElement<UILabel>( "Bottom/Right_info/Top/Lbl" );
		desLabel.text = I18N.T( "system_26" );

        desLabel = getElement<UILabel>("Mid/Lbl_info/Lbl_1");
        desLabel.text = string.Format("{0}：", I18N.T("system_8"));
        desLabel = getElement<UILabel>("Mid/Lbl_info/Lbl_1/Lbl_num");
        // N0 formatting adds group separators, e.g. 12345 shows as "12,345" under a comma-grouping
        // culture.
        desLabel.text = string.Format("{0:N0}", _castle.Res_culture.CurrentNum);

        desLabel = getElement<UILabel>("Mid/Lbl_info/Lbl_2");
        desLabel.text = string.Format("{0}：", I18N.T("system_9"));
        desLabel = getElement<UILabel>("Mid/Lbl_info/Lbl_2/Lbl_num");
        desLabel.text = string.Format("{0:N0}/h", _castle.Res_culture.OutputNum);

        desLabel = getElement<UILabel>("Mid/Lbl_info/Lbl_3");
        desLabel.text = string.Format("{0}：", I18N.T("system_10"));
        desLabel = getElement<UILabel>("Mid/Lbl_info/Lbl_3/Lbl_num");
        // ExpendNum is scaled by 0.01 for a percent label, so 250 shows "2.5%".
        desLabel.text = string.Format("{0}%", _castle.Res_culture.ExpendNum * 0.01f);

        desLabel = getElement<UILabel>("SecondUI_property/Top/Bg/TitleName");
        desLabel.text = I18N.T("64");
        getElement<UILabel>("Mid/Icon_picture/GameObject").text = I18N.T("resources_10");

        desLabel = getElement<UILabel>("Bottom/Right_info/Btn_l/Lbl");
        desLabel.text = I18N.T( "system_26" );

        desLabel = getElement<UILabel>("Bottom/Left_info/Btn_l/Lbl");
        desLabel.text = I18N.T( "system_25" );
    }

    /// <summary>
    /// Sets openSystemType and systemType on the manager before opening the country page with the
    /// interior list; ClickMilitary does the same for military.
    /// </summary>
    private void ClickDomestic( ReformItemComponent item )
    {
        SystemDataMgr.Instance.openSystemType = OpenSystemType.System;
        SystemDataMgr.Instance.systemType = SystemType.system_type_interior;
        List<SystemData> tempSystemData = SystemDataMgr.Instance.GetSystemData(SystemType.system_type_interior);
        UIMgr.Instance.OpenWithObj( EUIPage.UI_System_Country, tempSystemData);
    }

    private void ClickMilitary( ReformItemComponent item )
    {
        SystemDataMgr.Instance.openSystemType = OpenSystemType.System;
        SystemDataMgr.Instance.systemType = SystemType.system_type_military;
        List<SystemData> tempSystemData = SystemDataMgr.Instance.GetSystemData(SystemType.system_type_military);
        UIMgr.Instance.OpenWithObj( EUIPage.UI_System_Country, tempSystemData);
    }

    private void BindEvent()
    {
        UIButton btn = getElement<UIButton>( "Top/Btn_Return" );
        btn.onClick.Add(new EventDelegate(Close));

        btn = getElement<UIButton>( "Mid/Bg" );
        btn.onClick.Add( new EventDelegate( () =>
        {
            _anomaly.gameObject.SetActive( true );
            // Items are created from TownHallMgr's culture group each time the sub-panel opens and
            // destroyed when it closes.
            _anomaly.StartCreatItem( TownHallMgr.Instance.Second_cultureInfoGroup );
        } ) );

        btn = getElement<UIButton>( "SecondUI_property/Top/Btn_Return" );
        btn.onClick.Add( new EventDelegate( () => 
        { 
            _anomaly.gameObject.SetActive( false );
            _anomaly.destroyEleme();
        } ) );

        // Only one of the two icons is visible at a time (see ShowTarget), and both open the same
        // pop-up.
        UIEventListener.Get( _targetIcon ).onClick = PopTarget;
        UIEventListener.Get(_system.Find("Icon_info")).onClick = PopTarget;
    }

    private void PopTarget()
    {
        TargetSystemData data = new TargetSystemData();
        data.systemId = _systemData.target_system;
        data.systemLv = _currentLv;
        // systemId and selectSystem are both the current target, so the pop-up shows the target
        // itself.
        data.selectSystem = _systemData.target_system;
        data.cityId = _castle.GUID;
        // The target's "type" config value is cast straight to SystemType.
        data.type = (SystemType)int.Parse(ConfigMgr.Instance.getValue(_systemData.target_system, "type", "policies"));
        UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Pop, data);
    }

    private void UpSystemData()
    {
        if(_systemData == null)
        {
            Debug.LogError("system data is null");
            return;
        }
        // Each panel gets its list, the matching reform time field, a title key and an icon name.
        _domesticCom.Init(_systemData.interiorDatas, new ReformItemComArg() { KeyTitle = "system_2", Time = _systemData.reformInterior, Icon = "System_2_601" });
        _militaryCom.Init(_systemData.militaryDatas, new ReformItemComArg() { KeyTitle = "system_3", Time = _systemData.reformMilitary, Icon = "System_3_702" });
    }

    private void UpReformStstem(CoreEvent<TargetSystemData> e)
    {
        // Replaces the open argument with the manager's current data before refilling the panels.
        _systemData = SystemDataMgr.Instance.systemData;
        UpSystemData();
    }

    private void ShowTarget()
    {
        if (_systemData == null)
        {
            Log.ETag("cfg", "systemData is null");
            return;
        }
        // The panels are refreshed first, so UpSystemData runs twice when the screen is filled.
        UpSystemData();
        string typeStr = ConfigMgr.Instance.getValue(_systemData.target_system, "type", "policies");
        // With no "type" row, the method logs and stops, leaving the name and culture labels as
        // they were.
        if(string.IsNullOrEmpty(typeStr))
        {
            Log.ETag("cfg", "can not found {0} table:{1}",_systemData.target_system,"policies");
            return;
        }
        var type = int.Parse(typeStr);
        switch (type)
        {
            case (int)SystemType.system_type_interior:
            case (int)SystemType.system_type_military:
                ShowSystemTarget();
                break;
            default:
                ShowPictureTarget();
                break;
        }

        if(_targeName)
        {
            _targeName.text = I18N.T( ConfigMgr.Instance.getValue( _systemData.target_system, "key_1", "policies" ) );
        }
        
        // Same requirement as the pop-up: ProtectNum plus the row's culturepoint. For example,
        // CurrentNum 300 against 1200 gives a slider value of 0.25.
        var culture = _castle.Res_culture.ProtectNum + int.Parse( ConfigMgr.Instance.getValue(_systemData.target_system,"culturepoint","policies") );
        if ( _targetCulture)
        {
            _targetCulture.text = string.Format( "{0:N0}/{1:N0}", _castle.Res_culture.CurrentNum, culture );
        }

        if ( _targetBar )
        {
            _targetBar.value = _castle.Res_culture.CurrentNum * 1f / culture;
        }

    }

    private void ShowPictureTarget()
    {
        _system.gameObject.SetActive(false);
        _picture.gameObject.SetActive(true);
        _targetIcon.spriteName = ConfigMgr.Instance.getValue( _systemData.target_system, "icon", "policies" );
        // Level minus one is shown as the reached level. With level 4 and maxlv 10, _currentLv is
        // 3, the label reads "3/10", the energy bar is 0.3 and Spr_2 is 0.4.
        _currentLv = int.Parse( ConfigMgr.Instance.getValue( _systemData.target_system, "level", "policies" ) ) - 1;
        _targeBarSpr.fillAmount = ( _currentLv + 1 ) * 1f / int.Parse( ConfigMgr.Instance.getValue( _systemData.target_system, "maxlv", "policies" ) );
        _systemBar.fillAmount = _currentLv * 1f / int.Parse( ConfigMgr.Instance.getValue( _systemData.target_system, "maxlv", "policies" ) );
        
        _targetLv.text = string.Format( "{0}/{1}", _currentLv, ConfigMgr.Instance.getValue( _systemData.target_system, "maxlv", "policies" ) );
    }

    private void ShowSystemTarget()
    {
        _system.gameObject.SetActive(true);
        _picture.gameObject.SetActive(false);
        UISprite icon = getElement<UISprite>( _system,"Icon_info" );
        icon.spriteName = ConfigMgr.Instance.getValue( _systemData.target_system, "icon", "policies" );
    }

    private void UpTargetPop(CoreEvent<TargetSystemData> e)
    {
        // Redraws from the _systemData already held, without re-reading the manager.
        ShowTarget();
    }

    private void UpResearchStstem(CoreEvent<TargetSystemData> e)
    {
        // The manager's data replaces the held copy before the target is redrawn.
        _systemData = SystemDataMgr.Instance.systemData;
        ShowTarget();
    }
}
