/*
 * Shows the spy report for the march last tapped in ReconMgr. fillContent reads the cached
 * Email_Info by CurTouchInfoMarId and hands DcReconPasivaInfo to ReconInfoWidget, so ReconMgr must
 * have stored both before the page opens. InitPage must run before SetBaseInfoShow, which writes
 * into the labels InitPage finds. Tapping the coordinate moves to the target and closes this page
 * and the alarm list.
 */
using UnityEngine;

public class UIRecon_Pasiva_ArmyInfo : UIBase
{
    Transform _closeButton;
    private UILabel _playerName;
    private UILabel _coordinate;
    private UILabel _magicLv;
    private UISprite _sprIcon;
    private ReconInfoWidget _mReconInfoWidget;

    private Email_Info _myEmailInfo;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Recon_Pasiva_ArmyInfo");
    }

    protected override void fillContent()
    {
        _myEmailInfo = ReconMgr.Instance.EmailInfoGroup[ReconMgr.Instance.CurTouchInfoMarId];
        InitPage();
        SetBaseInfoShow();
        _mReconInfoWidget.StartCreatItem(ReconMgr.Instance.DcReconPasivaInfo);

    }

    private void InitPage()
    {
        _mReconInfoWidget = SelfTrans.GetComponent<ReconInfoWidget>();
        _closeButton = getChild("Top/Btn_close");
        _playerName = getElement<UILabel>("Mid_Grid/DetialPanel/Grid/Type_target/lbl_name");
        _coordinate = getElement<UILabel>("Mid_Grid/DetialPanel/Grid/Type_target/Btn_address");
        // For tribe_attack the icon is hidden and _magicLv is never fetched. SetBaseInfoShow tests
        // the same condition before using _magicLv, so both checks must change together.
        if (_myEmailInfo.MType == proto.new_message.MarchType.tribe_attack)
        {
            //野蛮人的时候不需要显示头像和战力
            var iconTrans = getChild("Mid_Grid/DetialPanel/Grid/Type_target/icon");
            if(iconTrans)
                iconTrans.gameObject.SetActive(false);
        }
        else
        {
            _magicLv = getElement<UILabel>("Mid_Grid/DetialPanel/Grid/Type_target/icon/Label");            
        }
        _sprIcon = getElement<UISprite>("Mid_Grid/DetialPanel/Grid/Type_target/spr_icon");
        UIEventListener.Get(_closeButton).onClick = CloseButtonFunc;
        UIEventListener.Get(_coordinate).onClick = CoordinateFunc;
        getElement<UILabel>("Top/bg/lbl_name").text = I18N.T("btn_city_management_army_1");
    }
    public override void ClickReturnBack()
    {
        CloseButtonFunc();
    }
    private void CloseButtonFunc()
    {
        UIMgr.Instance.Close(EUIPage.UI_Recon_Pasiva_ArmyInfo);
    }
    private void SetBaseInfoShow()
    {
        _playerName.text = _myEmailInfo.playerName;
        if (_myEmailInfo.MType == proto.new_message.MarchType.tribe_attack)
        {
            _sprIcon.spriteName = "Email_Tribes";
        }
        else
        {
            _sprIcon.spriteName = _myEmailInfo.iconID.Get_Player_Avatar_Info("icon");
            _magicLv.text = ReconMgr.Instance.IsValueFuzzy(_myEmailInfo.magicPower, _myEmailInfo.mp_isValueFuzzy);
        }        
        // Shows the kingdom and position, for example K:3 X:120 Y:45, wrapped in colour and
        // underline markup.
        _coordinate.text = string.Format("[1C86EE][u]K:{0} X:{1} Y:{2}[/u][-]", _myEmailInfo.kingdomID, _myEmailInfo.pos.x, _myEmailInfo.pos.y);
    }
    private void CoordinateFunc()
    {
        // GoToWildLand already closes the email pages; this also closes both recon pages.
        ReconMgr.Instance.GoToWildLand(_myEmailInfo.kingdomID, _myEmailInfo.pos);
        UIMgr.Instance.Close(EUIPage.UI_Recon_Pasiva_ArmyInfo);
        UIMgr.Instance.Close(EUIPage.UI_Recon_Pasiva_Info);
    }
}
