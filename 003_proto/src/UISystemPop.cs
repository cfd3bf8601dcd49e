/*
 * Shows a pop-up for one policy entry described by the TargetSystemData passed as the open
 * argument. Open starts loading the "System_researchPOP" asset. fillContent stores the argument in
 * data, then OnInit fills every label, bar, effect and button from the entry's "policies" config
 * row and from the current castle's culture resource. The text built by CreateCondition and
 * PrebCondition decides which bottom section is shown and whether the buttons are enabled.
 * MaxLevel runs last so it can override those choices. While the listener is registered,
 * UpTargetPop reacts to SYSTEM_FOLLOW_COMP events by lighting the follow effects and posting a
 * notice.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using DG.Tweening;

public class UISystemPop : UIBase
{
    /// <summary>
    /// Set from the open argument in fillContent; OnInit, the button closures and UpTargetPop all
    /// read it.
    /// </summary>
    TargetSystemData data;
    readonly string UIAssetName = "System_researchPOP";

    /// <summary>
    /// These four are looked up in OnInit and kept so UpTargetPop can switch the effects on and
    /// refill the preview bar without searching the hierarchy again.
    /// </summary>
    Transform focusFx;
    Transform selectFx;
    Transform systemFx;
    UISprite selectBar;

    public UISystemPop() { }

    public override void Open( UIData uidata, object data = null )
    {
        base.Open( uidata, data );
        // onLoadRes receives the objects loaded from the "ui.ab" bundle.
        AssetsMgr.Instance.GetAsset( onLoadRes, "ui.ab", new string[] { UIAssetName } );
    }

    protected override void onLoadRes( List<GameObject> gos )
    {
        base.onLoadRes( gos );
    }

    protected override void addEventListener()
    {
        // Removed in removeEventListener with the same handler, so follow events are handled only
        // between these two calls.
        EventMgr.Instance.AddEventListener<TargetSystemData>( EventName.SYSTEM_FOLLOW_COMP, UpTargetPop );
    }

    protected override void fillContent()
    {
        data = GetArgData<TargetSystemData>();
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
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        // Goes through CloseWindow rather than Close so SystemDataMgr.IsTarget is reset as well.
        CloseWindow();
    }

    /// <summary>
    /// Level fractions here use systemLv over the row's maxlv. For example, systemLv 3 with maxlv
    /// 10 gives a main bar of 0.3 and, when followed, a preview bar of 0.4.
    /// </summary>
    void OnInit()
    {
        ShowTarget();

        var castle = DataMgr.Instance.GetCastleInfoByGuid( DataMgr.CCastleGuid );
        ShowKey();
        // follow is true when the opened entry (systemId) and the shown entry (selectSystem) have
        // the same "type2" value. It turns on the three FX_UI021 effects, fills the preview bar
        // and makes the focus button do nothing.
        bool follow = ConfigMgr.Instance.getValue(data.systemId,"type2","policies") == ConfigMgr.Instance.getValue(data.selectSystem,"type2","policies");
        UISprite icon = getElement<UISprite>( "bg_pop/Mid_info/Icon_picture/icon" );
        icon.spriteName = ConfigMgr.Instance.getValue( data.selectSystem, "icon", "policies" );

        icon = getElement<UISprite>( "bg_pop/Mid_info/Icon_system/icon" );
        icon.spriteName = ConfigMgr.Instance.getValue( data.selectSystem, "icon", "policies" );
        selectFx = getElement<Transform>( "bg_pop/Mid_info/Icon_picture/icon/FX_UI021" );
        selectFx.gameObject.SetActive( follow );
        systemFx = getElement<Transform>( "bg_pop/Mid_info/Icon_system/icon/FX_UI021" );
        systemFx.gameObject.SetActive( follow );
        UISprite bar = getElement<UISprite>( "bg_pop/Mid_info/Icon_picture/bar" );
        bar.fillAmount = data.systemLv * 1f / int.Parse( ConfigMgr.Instance.getValue( data.selectSystem, "maxlv", "policies" ) );
        selectBar = getElement<UISprite>( "bg_pop/Mid_info/Icon_picture/Spr_2" );
        // When not followed, the preview bar keeps the fill it already had.
        if ( follow )
        {
            selectBar.fillAmount = ( data.systemLv + 1 ) * 1f / int.Parse( ConfigMgr.Instance.getValue( data.selectSystem, "maxlv", "policies" ) );
        }

        UILabel lvLabel = getElement<UILabel>( "bg_pop/Mid_info/Icon_picture/level" );
        lvLabel.text = string.Format( "{0}/{1}", data.systemLv, ConfigMgr.Instance.getValue( data.selectSystem, "maxlv", "policies" ) );

        UILabel desLabel = getElement<UILabel>( "bg_pop/Mid_info/Lbl_des" );
        desLabel.text = I18N.T( ConfigMgr.Instance.getValue( data.selectSystem, "key_description", "policies" ) );

        // A non-empty condition shows the red text and hides the culture section; an empty one
        // does the reverse.
        UILabel condition = getElement<UILabel>( "bg_pop/Bottom/Lbl_red" );
        string conditionStr = CreateCondition( data.selectSystem );
        condition.text = conditionStr;
        condition.gameObject.SetActive( !string.IsNullOrEmpty( conditionStr ) );
        getElement<Transform>( "bg_pop/Bottom/Fore" ).gameObject.SetActive( string.IsNullOrEmpty( conditionStr ) );

        UISlider forceBar = getElement<UISlider>( "bg_pop/Bottom/Fore/back" );
        UILabel forceNum = getElement<UILabel>( "bg_pop/Bottom/Fore/Lbl_num" );

        // Required culture is the castle's protected amount plus the row's "culturepoint". For
        // example, ProtectNum 500 and culturepoint 1000 give 1500, so CurrentNum 750 shows
        // "750/1,500" and a half-filled slider.
        var culture = castle.Res_culture.ProtectNum + int.Parse( ConfigMgr.Instance.getValue( data.selectSystem, "culturepoint", "policies" ) );
        forceNum.text = string.Format( "{0:N0}/{1:N0}", castle.Res_culture.CurrentNum, culture );
        forceBar.value = castle.Res_culture.CurrentNum * 1f / culture;

        // Tapping the mask also goes through CloseWindow, so IsTarget is reset.
        UIEventListener.Get( getElement<Transform>( "Bg_Mask" ) ).onClick = CloseWindow;

        UIButton detailBtn = getElement<UIButton>( "bg_pop/Bottom/Btn_left" );
        detailBtn.onClick.Add( new EventDelegate( () =>
        {
            DataMgr.Instance.dasType = Des_Type.System;
            UIMgr.Instance.OpenWithObj( EUIPage.UI_DetailList, data );
        } ) );

        UIButton reformBtn = getElement<UIButton>( "bg_pop/Bottom/Btn_right" );
        reformBtn.onClick.Add( new EventDelegate( () =>
        {
            SystemDataMgr.Instance.Develop_System_Request( data );
        } ) );
        // Reform needs both an empty condition and enough culture; MaxLevel may still disable the
        // button afterwards.
        reformBtn.isEnabled = string.IsNullOrEmpty( conditionStr ) && castle.Res_culture.CurrentNum >= culture;

        UIButton focusBtn = getElement<UIButton>( "bg_pop/Top/Btn_Focus" );
        focusBtn.onClick.Add( new EventDelegate( () =>
        {
            // Once the entry is followed, tapping focus sends no further request.
            if ( follow ) { return; }
            SystemDataMgr.Instance.Set_Target_System_Request( data );
        } ) );
        // Focus checks only the prerequisite entries, starting from an empty string, so an unmet
        // laboratory level does not disable it.
        focusBtn.isEnabled = string.IsNullOrEmpty( PrebCondition( data.selectSystem, string.Empty ) );
        focusFx = getElement<Transform>( "bg_pop/Top/Btn_Focus/FX_UI021" );
        focusFx.gameObject.SetActive( follow );


        // Runs last so that its disabling and hiding win over the states set above.
        MaxLevel();
    }

    void CloseWindow()
    {
        Close();
        SystemDataMgr.Instance.IsTarget = false;
    }

    /// <summary>
    /// Picks the icon group by the "type" of data.systemId, not selectSystem: interior and military
    /// show Icon_system, and every other type shows Icon_picture.
    /// </summary>
    void ShowTarget()
    {
        Transform picture = getElement<Transform>( "bg_pop/Mid_info/Icon_picture" );
        Transform system = getElement<Transform>( "bg_pop/Mid_info/Icon_system" );

        var type = int.Parse( ConfigMgr.Instance.getValue( data.systemId, "type", "policies" ) );
        switch ( type )
        {
            case (int)SystemType.system_type_interior:
            case (int)SystemType.system_type_military:
                picture.gameObject.SetActive( false );
                system.gameObject.SetActive( true );
                break;
            default:
                system.gameObject.SetActive( false );
                picture.gameObject.SetActive( true );
                break;
        }
    }

    void ShowKey()
    {
        UILabel title = getElement<UILabel>( "bg_pop/Top/Lbl_title" );
        title.text = I18N.T( ConfigMgr.Instance.getValue( data.selectSystem, "key_1", "policies" ) );

        title = getElement<UILabel>( "bg_pop/Top/Btn_Focus/Lbl" );
        title.text = I18N.T( "system_14" );

        title = getElement<UILabel>( "bg_pop/Mid_info/Lbl_effect" );
        title.text = I18N.T( "system_13" );

        title = getElement<UILabel>( "bg_pop/Bottom/Btn_left/Lbl" );
        title.text = I18N.T( "system_16" );

        title = getElement<UILabel>( "bg_pop/Bottom/Btn_right/Lbl" );
        title.text = I18N.T( "system_17" );

        title = getElement<UILabel>( "bg_pop/Bottom/Fore/Lbl" );
        title.text = I18N.T( "system_15" );
    }

    void MaxLevel()
    {
        // Reached when systemLv has hit maxlv, e.g. 10 of 10. The reform button is relabelled and
        // disabled, and the focus button and the culture section are hidden.
        if ( data.systemLv >= int.Parse( ConfigMgr.Instance.getValue( data.selectSystem, "maxlv", "policies" ) ) )
        {
            UILabel title = getElement<UILabel>( "bg_pop/Bottom/Btn_right/Lbl" );
            title.text = I18N.T( "policies_tips_8" );

            UIButton button = getElement<UIButton>( "bg_pop/Bottom/Btn_right" );
            button.isEnabled = false;

            UIButton bt_focus = getElement<UIButton>( "bg_pop/Top/Btn_Focus" );
            bt_focus.gameObject.SetActive( false );

            var forcebg = getElement<Transform>( "bg_pop/Bottom/Fore" );
            forcebg.gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// When the row has research_laboratory_level, the requirement text stays unless any school
    /// building of the current castle has at least that BuildLv. For example, with level 5, schools
    /// at 3 and 6 clear it, while schools at 3 and 4 keep it. An empty field means there is no
    /// laboratory requirement. Prerequisite text is then appended.
    /// </summary>
    string CreateCondition( int systemId )
    {
        string condition = string.Empty;
        string buildLv = ConfigMgr.Instance.getValue( systemId, "research_laboratory_level", "policies" );
        if ( !string.IsNullOrEmpty( buildLv ) )
        {
            var level = int.Parse( buildLv );
            condition = string.Format( "{0}{1}", I18N.T( "system_18" ), string.Format( I18N.T( "system_20" ), level ) );
            var schoolList = DataMgr.Instance.GetCityBuildListByType( DataMgr.CCastleGuid, BuildingType.btype_school );
            for ( int i = 0; i < schoolList.Count; i++ )
            {
                if ( schoolList[i].BuildLv >= level )
                {
                    condition = string.Empty;
                    break;
                }
            }
        }
        return PrebCondition( systemId, condition );
    }

    /// <summary>
    /// Checks up to three prerequisite ids, preb1 to preb3, and adds the localized name of each one
    /// missing from systemData.systemDatas. preb1 always starts a new line with the "system_19"
    /// heading and a full-width colon. preb2 and preb3 add that heading only if the text does not
    /// already contain it, and otherwise join with "、". An empty result means every listed
    /// prerequisite is present.
    /// </summary>
    string PrebCondition( int systemId, string condition )
    {
        //前置解锁
        string sys = ConfigMgr.Instance.getValue( systemId, "preb1", "policies" );
        if ( !string.IsNullOrEmpty( sys ) && !SystemDataMgr.Instance.systemData.systemDatas.Contains( int.Parse( sys ) ) )
        {
            condition += string.Format( "{0}{1}", string.Format( "\n{0}：", I18N.T( "system_19" ) ), I18N.T( ConfigMgr.Instance.getValue( sys, "key_1", "policies", true ) ) );
        }
        sys = ConfigMgr.Instance.getValue( systemId, "preb2", "policies" );
        if ( !string.IsNullOrEmpty( sys ) && !SystemDataMgr.Instance.systemData.systemDatas.Contains( int.Parse( sys ) ) )
        {
            condition += string.Format( "{0}{1}", ( !condition.Contains(I18N.T("system_19")) ? string.Format( "\n{0}：", I18N.T( "system_19" ) ):"、" ), I18N.T( ConfigMgr.Instance.getValue( sys, "key_1", "policies", true ) ) );
        }
        sys = ConfigMgr.Instance.getValue( systemId, "preb3", "policies" );
        if ( !string.IsNullOrEmpty( sys ) && !SystemDataMgr.Instance.systemData.systemDatas.Contains( int.Parse( sys ) ) )
        {
            condition += string.Format( "{0}{1}", ( !condition.Contains( I18N.T( "system_19" ) ) ? string.Format( "\n{0}：", I18N.T( "system_19" ) ) : "、" ), I18N.T( ConfigMgr.Instance.getValue( sys, "key_1", "policies", true ) ) );
        }
        return condition;
    }

    void UpTargetPop( CoreEvent<TargetSystemData> e )
    {
        // Events for an entry whose "position" differs from selectSystem's are ignored.
        if ( !ConfigMgr.Instance.getValue( data.selectSystem, "position", "policies" ).Equals( ConfigMgr.Instance.getValue( e.Data.systemId, "position", "policies" ) ) )
        { return; }

        // The preview bar takes the event entry's level over its maxlv; level 4 of 10 gives 0.4.
        int lv = int.Parse( ConfigMgr.Instance.getValue( e.Data.systemId, "level", "policies" ) );
        int maxLv = int.Parse( ConfigMgr.Instance.getValue( e.Data.systemId, "maxlv", "policies" ) );
        selectBar.fillAmount = lv * 1f / maxLv;
        focusFx.gameObject.SetActive( true );
        selectFx.gameObject.SetActive( true );
        systemFx.gameObject.SetActive( true );
        // Posts a main UI notice with the followed entry's localized name.
        UIMgr.Instance.AddMainUINotify(  string.Format( I18N.T( "policies_tips_1" ), I18N.T( ConfigMgr.Instance.getValue( e.Data.systemId, "key_1", "policies" ) ) ), false );
    }
}
