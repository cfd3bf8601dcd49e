/*
 * Shows the main policy research screen from a SystemInfoData open argument. Each of three branch
 * buttons sets SystemDataMgr.systemType before opening the tree page with that same argument. A
 * "scelet" child marks the branch whose "type" matches target_system's config row ("1", "2" or
 * "3"). UpTargetPop moves that mark after SYSTEM_FOLLOW_COMP events. afterFillContent starts a
 * guide when all five lists in the argument exist and are empty.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class UISystemResearch : UIBase
{
    readonly string UIAssetName = "System_researchUI";

    /// <summary>
    /// Kept so UpTargetPop can toggle them. At most one is active at a time, because a single type
    /// string can equal only one of "1", "2" and "3".
    /// </summary>
    Transform freedomSelect;
    Transform reasonSelect;
    Transform honorSelect;
    static EventDelegate.Callback bak;

    public UISystemResearch() { }

    public override void Open( UIData uidata, object data = null )
    {
        base.Open( uidata, data );
        
        // onLoadRes receives the loaded asset objects and passes them to the base class.
        AssetsMgr.Instance.GetAsset( onLoadRes, "ui.ab", new string[] { UIAssetName } );
    }

    protected override void onLoadRes( List<GameObject> gos )
    {
        base.onLoadRes( gos );
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<TargetSystemData>( EventName.SYSTEM_FOLLOW_COMP, UpTargetPop );
    }

    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<TargetSystemData>( EventName.SYSTEM_FOLLOW_COMP, UpTargetPop );
    }
    protected override void afterFillContent()
    {
        var systemList = GetArgData<SystemInfoData>();
        // Every list must be non-null and empty. A missing argument, a null list or any entry in
        // any list skips the guide.
        if (systemList != null 
            && systemList.freedomDatas != null && systemList.freedomDatas.Count == 0 
            && systemList.honourDatas != null && systemList.honourDatas.Count == 0
            && systemList.interiorDatas != null && systemList.interiorDatas.Count == 0
            && systemList.militaryDatas != null && systemList.militaryDatas.Count == 0
            && systemList.ressonDatas != null && systemList.ressonDatas.Count == 0)
        {
            GuideConstants.Start("1101", 91101);
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        Close();
    }

    void OnInit()
    {
        var data = GetArgData<SystemInfoData>();

        ShowKey();

        UIButton closeBtn = getElement<UIButton>( "Top/Btn_Return" );
        closeBtn.onClick.Add( new EventDelegate( Close ) );

        UIButton descriptionBtn = getElement<UIButton>( "Top/explain" );
        descriptionBtn.onClick.Add( new EventDelegate( () => { UIMgr.Instance.Open(EUIPage.UI_System_Explain); } ) );

        UIButton freedomBtn = getElement<UIButton>( "Bottom/Icon_left" );
        freedomBtn.onClick.Add( new EventDelegate( () =>
        {
            // The shared systemType is set before the tree page opens; the three branch buttons
            // differ only in this value.
            SystemDataMgr.Instance.systemType = SystemType.system_type_freedom;
            UIMgr.Instance.OpenWithObj( EUIPage.UI_System_Tree, data );
        } ) );
        freedomSelect = getElement<Transform>( freedomBtn.transform, "scelet" );
        // The mark is shown only when the target's type string is exactly "1"; a missing row
        // leaves it hidden.
        freedomSelect.gameObject.SetActive( ConfigMgr.Instance.getValue( data.target_system, "type", "policies" ).Equals( "1" ) );

        UIButton reasonBtn = getElement<UIButton>( "Bottom/Icon_middle" );
        reasonBtn.onClick.Add( new EventDelegate( () =>
        {
            SystemDataMgr.Instance.systemType = SystemType.system_type_reason;
            UIMgr.Instance.OpenWithObj( EUIPage.UI_System_Tree, data );
        } ) );
        reasonSelect = getElement<Transform>( reasonBtn.transform, "scelet" );
        reasonSelect.gameObject.SetActive( ConfigMgr.Instance.getValue( data.target_system, "type", "policies" ).Equals( "2" ) );

        UIButton honorBtn = getElement<UIButton>( "Bottom/Icon_right" );
        honorBtn.onClick.Add( new EventDelegate( () =>
        {
            SystemDataMgr.Instance.systemType = SystemType.system_type_honour;
            UIMgr.Instance.OpenWithObj( EUIPage.UI_System_Tree, data );
        } ) );
        honorSelect = getElement<Transform>( honorBtn.transform, "scelet" );
        honorSelect.gameObject.SetActive( ConfigMgr.Instance.getValue( data.target_system, "type", "policies" ).Equals( "3" ) );

        UIButton countryBtn = getElement<UIButton>( "Mid/Icon_zhuangshi" );
        // Bound directly to the manager's method rather than wrapped in a closure.
        countryBtn.onClick.Add( new EventDelegate( SystemDataMgr.Instance.OpenSystemCountry ) );

    }

    void ShowKey()
    {
        UILabel title = getElement<UILabel>( "Top/Titile/lbl_Titile" );
        title.text = I18N.T( "system_12" );
        
        title = getElement<UILabel>( "Mid/Icon_zhuangshi/Lbl_title" );
        title.text = I18N.T( "system_21" );
        
        title = getElement<UILabel>( "Bottom/Icon_left/Lbl" );
        title.text = I18N.T( "policies_name_city_1" );
        
        title = getElement<UILabel>( "Bottom/Icon_middle/Lbl" );
        title.text = I18N.T( "policies_name_city_2" );
        
        title = getElement<UILabel>( "Bottom/Icon_right/Lbl" );
        title.text = I18N.T( "policies_name_city_3" );
    }

    void UpTargetPop(CoreEvent<TargetSystemData> e)
    {
        // Reads the target from SystemDataMgr rather than from the event or the open argument, so
        // the marks follow the manager's current target.
        var data = SystemDataMgr.Instance.systemData;
        freedomSelect.gameObject.SetActive( ConfigMgr.Instance.getValue( data.target_system, "type", "policies" ).Equals( "1" ) );
        reasonSelect.gameObject.SetActive( ConfigMgr.Instance.getValue( data.target_system, "type", "policies" ).Equals( "2" ) );
        honorSelect.gameObject.SetActive( ConfigMgr.Instance.getValue( data.target_system, "type", "policies" ).Equals( "3" ) );
    }
}
