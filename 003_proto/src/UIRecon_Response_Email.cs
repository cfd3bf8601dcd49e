/*
 * Displays one scouting-report mail. Open requests the prefab from the UI bundle, and fillContent
 * passes the Email_Recon_Info argument to UpdateMail, then shows the previous and next buttons
 * unless this mail is the first or the last. UpdateMail runs a fixed order: InitPage finds widgets
 * and wires handlers, Init rebuilds the shared ReconMgr.Instance.ReconInfo for some subtypes,
 * SetBaseInfoShow fills the common header, and OpenCorrespondingUIByNotify_type picks the layout
 * for the subtype. The last step must follow Init, because the ReconInfoWidget builds its rows
 * from the ReconInfo that Init writes.
 */
using UnityEngine;

public class UIRecon_Response_Email : Email_Base
{
    #region Varialbes
    private UILabel _title;
    private UILabel _reconState;
    private UILabel _timeLable;
    private Transform _fivestars;
    private UISprite _sprDes;
    private UISprite _tarPersonIcon;
    private Transform _closeButton;
    private UILabel _playerName;
    private UILabel _coordinate;
    private UILabel _magicLv;
    private GameObject _magicGroup;
    private GameObject _typeTargetA;
    private GameObject _typeTargetB;
    private UILabel _lableType;
    private GameObject _targetBIcon;
    private GameObject _targetBLable;
    /// <summary>
    /// Component on this window's own transform that builds the detail rows from a recon info
    /// collection.
    /// </summary>
    private ReconInfoWidget _mReconInfoWidget;
    /// <summary>
    /// The mail being shown; UpdateMail sets it, and every handler below reads it.
    /// </summary>
    private Email_Recon_Info _mCurEmailInfo;
    #endregion

    public UIRecon_Response_Email()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", new string[] { "Email_ReconUI" });
    }

    protected override void fillContent()
    {
        base.fillContent();
        UpdateMail(GetArgData<Email_Recon_Info>());
        BtnLeft.gameObject.SetActive(!UIEmail_ReadEnter.IsFirstMail);
        BtnRight.gameObject.SetActive(!UIEmail_ReadEnter.IsLastMail);
    }

    #region Init
    protected override void UpdateMail(EmailDetailInfo info)
    {
        // info must be an Email_Recon_Info; any other type turns the cast into null, and
        // InitPage's read of isCollceted then throws.
        _mCurEmailInfo = info as Email_Recon_Info;
        InitPage();
        Init();
        SetBaseInfoShow();

        OpenCorrespondingUIByNotify_type(_mCurEmailInfo.Email_Sub_Type);
    }

    private void InitPage()
    {
        _mReconInfoWidget = SelfTrans.GetComponent<ReconInfoWidget>();
        _title = this.getElement<UILabel>("Top/bg/lbl_name");
        _title.text = I18N.T("mail_4_2");
        _reconState = this.getElement<UILabel>("Upper/lbl_title");
        _timeLable = this.getElement<UILabel>("Upper/lbl_time");
        _fivestars = this.getChild("Upper/Btn_collect");
        // The star sprite inside the collect button, kept in the base class field that
        // SetBaseInfoShow updates.
        m_spr_Collect = _fivestars.transform.FindChild("spr_bg").GetComponent<UISprite>();
        _sprDes = this.getElement<UISprite>("Mid_Grid/DetialPanel/spr_des");
        _closeButton = this.getChild("Top/Btn_Back");
        _playerName = this.getElement<UILabel>("Mid_Grid/DetialPanel/Type_target_a/lbl_name");
        _coordinate = this.getElement<UILabel>("Mid_Grid/DetialPanel/Type_target_a/Btn_address");
        _magicLv = this.getElement<UILabel>("Mid_Grid/DetialPanel/Type_target_a/MagicIcon/Label");
        _magicGroup = getChild("Mid_Grid/DetialPanel/Type_target_a/MagicIcon").gameObject;
        _typeTargetA = getChild("Mid_Grid/DetialPanel/Type_target_a").gameObject;
        _typeTargetB = getChild("Mid_Grid/DetialPanel/Type_target_b").gameObject;
        _lableType = this.getElement<UILabel>("Mid_Grid/DetialPanel/Lable_type");
        // Hidden by default; only the rank-out, null and unspy-item layouts show it again.
        _lableType.gameObject.SetActive(false);
        _targetBIcon = getChild("Mid_Grid/DetialPanel/Type_target_b/spr_icon").gameObject;
        _tarPersonIcon = this.getElement<UISprite>("Mid_Grid/DetialPanel/Type_target_a/spr_icon");
        _targetBLable = getChild("Mid_Grid/DetialPanel/Type_target_b/lbl_name").gameObject;

        BtnDel = getChild("Bottom/Btn_panel/Btn_delete").gameObject.GetComponent<UIButton>();

        // Handlers are assigned with =, so running UpdateMail again replaces them instead of
        // adding copies.
        UIEventListener.Get(_closeButton).onClick = CloseButtonFunc;
        UIEventListener.Get(_fivestars).onClick = Collect_email_Btn;
        SetButtonClickEvent(BtnDel, Delete_email);
        UIEventListener.Get(_coordinate.gameObject).onClick = coordinateFunc;
        // A collected mail cannot be deleted.
        BtnDel.isEnabled = !_mCurEmailInfo.isCollceted;
    }

    private void coordinateFunc()
    {
        // Jumps to the kingdom and coordinates recorded in the mail, then closes this window.
        ReconMgr.Instance.GoToWildLand(_mCurEmailInfo.kingdomID,new Vctor2(_mCurEmailInfo.posX,_mCurEmailInfo.posY));
        Close();
    }

    private void CloseButtonFunc()
    {
        UIEmail_ReadEnter.curKey = string.Empty;
        UIMgr.Instance.Close(EUIPage.UI_Recon_Response_Email);
    }

    /// <summary>
    /// Only city scouting, army scouting and being-scouted mails rebuild the shared recon data; the
    /// other subtypes leave ReconMgr.Instance.ReconInfo untouched.
    /// </summary>
    private void Init()
    {
        if (_mCurEmailInfo.Email_Sub_Type == (int)SubMailType_Fight.spy_city ||
            _mCurEmailInfo.Email_Sub_Type == (int)SubMailType_Fight.spy_army ||
            _mCurEmailInfo.Email_Sub_Type == (int)SubMailType_Fight.be_spyed)
        {
            ReconMgr.Instance.RechangeReconInfo(_mCurEmailInfo);
            // An army scouting mail carries no resources, so its blank resource section is dropped.
            if (_mCurEmailInfo.Email_Sub_Type == (int)SubMailType_Fight.spy_army)
                ReconMgr.Instance.ReconInfo.Remove(1);
        }
    }

    private void SetBaseInfoShow()
    {
        Vector3 vect = _playerName.transform.localPosition;
        // Filled or empty star sprite according to the collected flag.
        if (_mCurEmailInfo.isCollceted)
        {
            m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
        }
        else
        {
            m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
        }
        // Rank-out mails hide the coordinate link and move the player name down to y = -50; all
        // other subtypes show the link and the mail's own title.
        if (_mCurEmailInfo.Email_Sub_Type == (int)SubMailType_Fight.spy_rank_out)
        {
            _reconState.text = I18N.T("mail_4_3");
            _coordinate.gameObject.SetActive(false);
            vect.y = -50;
            _playerName.transform.localPosition = vect;
        }
        else
        {
            _coordinate.gameObject.SetActive(true);
            _reconState.text = _mCurEmailInfo.email_title;
        }

        _sprDes.spriteName = _mCurEmailInfo.email_Pic;
        _timeLable.text = DateTimeUtil.GetServerTime(_mCurEmailInfo.time_stamp.ToString()).ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss");
        _playerName.text = _mCurEmailInfo.playerName;
        // NGUI colour and underline markup around the location, so kingdom 3 at 120, 45 reads as a
        // blue underlined "K:3 X:120 Y:45".
        _coordinate.text = string.Format("[1C86EE][u]K:{0} X:{1} Y:{2}[/u][-]", _mCurEmailInfo.kingdomID, _mCurEmailInfo.posX,_mCurEmailInfo.posY);
        // ReconMgr formats the magic power according to the mail's fuzzy flag.
        _magicLv.text = ReconMgr.Instance.IsValueFuzzy(_mCurEmailInfo.magicPower, _mCurEmailInfo.mp_isValueFuzzy);
    }

    private void OpenCorrespondingUIByNotify_type(int notifyType)
    {
        string _playerNameStr = string.Empty;
        switch ((SubMailType_Fight)notifyType)
        {
            case SubMailType_Fight.spy_city:
                // An empty spy_tip means the scouting succeeded: layout A with the avatar and the
                // item list from ReconInfo. Otherwise layout B shows only the mail text.
                if (_mCurEmailInfo.spy_tip == string.Empty)
                {
                    _typeTargetA.SetActive(true);
                    _typeTargetB.SetActive(false);
                    _tarPersonIcon.spriteName = FGetTableValue.Get_Player_Avatar_Info(_mCurEmailInfo.iconID,"icon");
                    _targetBIcon.SetActive(true);
                    _mReconInfoWidget.StartCreatItem(ReconMgr.Instance.ReconInfo);

                }
                else
                {
                    _typeTargetA.SetActive(false);
                    _typeTargetB.SetActive(true);
                    _targetBIcon.SetActive(false);
                    _targetBLable.GetComponent<UILabel>().text = _mCurEmailInfo.email_content;
                }
                break;
            case SubMailType_Fight.be_spyed:
                _typeTargetA.SetActive(true);
                _typeTargetB.SetActive(false);
                _magicGroup.SetActive(false);
                _playerNameStr = _mCurEmailInfo.playerName;
                // The scouting player's name is inserted into a localized format string.
                _playerNameStr = string.Format(I18N.T("mail_4_1_preview"), _playerNameStr);
                _playerName.text = _playerNameStr;
                break;
            case SubMailType_Fight.spy_army:
                _typeTargetA.SetActive(true);
                _typeTargetB.SetActive(false);
                _magicGroup.SetActive(false);
                // Builds from the ReconInfo that Init rebuilt, with the resource section already
                // removed for army scouting.
                _mReconInfoWidget.StartCreatItem(ReconMgr.Instance.ReconInfo);
                break;
            case SubMailType_Fight.spy_rank_out:
                _typeTargetA.SetActive(true);
                _lableType.gameObject.SetActive(true);
                _typeTargetB.SetActive(false);
                _magicGroup.SetActive(false);
                _playerNameStr = _mCurEmailInfo.playerName;
                _playerName.text = _playerNameStr;
                _lableType.text = _mCurEmailInfo.email_content;
                break;
            case SubMailType_Fight.spy_null:
                _typeTargetA.SetActive(false);
                _typeTargetB.SetActive(false);
                _magicGroup.SetActive(false);
                _lableType.gameObject.SetActive(true);
                _lableType.text = _mCurEmailInfo.email_content;
                // With both target sections hidden, the text label's top anchor moves to -20.
                _lableType.topAnchor.absolute = -20;
                break;
            case SubMailType_Fight.unspy_item:
                _typeTargetA.SetActive(true);
                _lableType.gameObject.SetActive(true);
                _typeTargetB.SetActive(false);
                _magicGroup.SetActive(false);
                _playerNameStr = _mCurEmailInfo.playerName;
                _playerName.text = _playerNameStr;
                _lableType.text = _mCurEmailInfo.email_content;
                break;
        }
    }


    #endregion

    private void Collect_email_Btn()
    {
        // Passes the mail id and its current collected state to the base collect routine.
        Collect_email_Base(_mCurEmailInfo.email_id, _mCurEmailInfo.isCollceted);
    }

    private void Delete_email()
    {
        Delete_email_Base();
    }
}
