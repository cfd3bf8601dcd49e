/*
 * Wraps one row of the mail list. The constructor looks up the child widgets and wires a click on
 * the row, and SetInfo fills them from the Email_Title_Info: gather mails show a resource icon and
 * count in des2, and the rest show the title and a shortened body in des1. Edit mode is a flag
 * flipped by ToggleEdit. While it is on, a click flips Checked and raises a mail property event;
 * while it is off, a click requests the full mail. SetHadRead and SetHasGetGift update both Info
 * and the row, and SetHadRead also lowers the unread counters.
 */
using UnityEngine;
using System;
using DG.Tweening;
using Object = UnityEngine.Object;

public class UiEmailReadReterItem : UiComponent
{
    private readonly Transform _isRead;
    private readonly Transform _isGift;
    private readonly Transform _choiceBg;
    private readonly Transform _choiceBtn;
    public Email_Title_Info Info { get; private set; }
    public bool Checked { get; private set; }

    /// <summary>
    /// Starts false and only ToggleEdit changes it; the SetUnEdit and SetEdit methods alter the
    /// checkbox display but leave this flag as it is.
    /// </summary>
    private bool _editMode;

    readonly Transform _des1;
    readonly UILabel _des1Title;
    readonly UILabel _des1Body;

    readonly Transform _des2;
    readonly UILabel _des2Title;
    readonly UILabel _des2Count;
    readonly UISprite _des2ResIcon;
    readonly UISprite _mIcon;
    readonly UISprite _mIconPlayer;

    public UiEmailReadReterItem(Transform trans, Email_Title_Info info)
        : base(trans)
    {
        this.Info = info;
        this._isRead = GetChild("spr_isRead");
        this._isGift = GetChild("Icon_gift");
        this._choiceBg = GetChild("Choice_Bt");
        this._choiceBtn = GetChild("Choice_Bt/spr_icon");

        _des1 = GetChild("des1");
        _des1Title = this.GetElement<UILabel>(_des1, "lbl_Title");
        _des1Body = this.GetElement<UILabel>(_des1, "lbl_body");

        _des2 = GetChild("des2");
        _des2Title = this.GetElement<UILabel>(_des2, "lbl_Title");
        _des2Count = this.GetElement<UILabel>(_des2, "lbl_count");
        _des2ResIcon = this.GetElement<UISprite>(_des2, "spr_icon");
        _mIcon = this.GetElement<UISprite>("Icon");
        _mIconPlayer = this.GetElement<UISprite>("IconPlayer");
        UIEventListener.Get(Trans).onClick = ClickItem;
    }

    public void SetUnEdit()
    {
        // Three display states: not editing (no box), editing and unchecked (empty box), editing
        // and checked (box with tick).
        Checked = false;
        ShowCheckBg(false);
        ShowCheck(false);
    }

    public void SetEditUnCheck()
    {
        Checked = false;
        ShowCheckBg(true);
        ShowCheck(false);
    }

    public void SetEditCheck()
    {
        Checked = true;
        ShowCheckBg(true);
        ShowCheck(true);
    }

    private void ShowCheckBg(bool show)
    {
        if (_choiceBg)
            _choiceBg.gameObject.SetActive(show);
        else
            Log.ETag(GetType().Name, "_choiceBg为空");
    }

    public void ShowCheck(bool show)
    {
        if (_choiceBtn)
            _choiceBtn.gameObject.SetActive(show);
        else
            Log.ETag(GetType().Name, "_choiceBtn为空");
    }

    private void ClickItem()
    {
        if (_editMode)
        {

            if (Checked)
                SetEditUnCheck();
            else
                SetEditCheck();

            // Raised after Checked changes, so listeners read the new state.
            EventSysteam.RaiseMailPropertyChanged();
        }
        else
        {
            UIEmail_ReadEnter.Get_mail_Data_Ex_request(Info.email_id, 0);
        }
    }

    public void SetHadRead()
    {
        Info.isReaded = true;
        // Lowers both the global unread count and the per-type count at index m_type - 1, so a
        // type with value 1 uses slot 0.
        EmailDataMgr.Unread_Email_num--;
        DataMgr.Instance.EmailDataMgr.email_unread_num_list[(int)Info.m_type - 1] -= 1;
        if (_isRead)
        {
            _isRead.gameObject.SetActive(false);
        }
        else
        {
            Log.ETag("mail", "isRead已经销毁");
        }
        // Sends SHOW_NEWS with BtnMail so listeners can update the mail button.
        EventMgr.Instance.DispatchEvent<EButton>(new CoreEvent<EButton>((int)CoreEventType.SHOW_NEWS, EButton.BtnMail));
    }

    public void SetHasGetGift()
    {
        Info.get_reward = 1;
        if (_isGift)
        {
            _isGift.gameObject.SetActive(false);
        }
    }

    public void SetInfo()
    {

        _isRead.gameObject.SetActive(!Info.isReaded);
        // The gift icon shows while get_reward is 0; SetHasGetGift sets it to 1.
        _isGift.gameObject.SetActive(Info.get_reward == 0);
        _des1.gameObject.SetActive(false);
        _des2.gameObject.SetActive(false);
        if (Info.m_type == EmailType.gather_email)
        {
            _des2Title.text = Info.email_title;
            _des2Count.text = string.Format("+{0:N0}", Info.res_Count);
            _des2ResIcon.spriteName = ConfigMgr.Instance.getValue(Info.res_Id, "icon", "item_bag");
            _des2.gameObject.SetActive(true);
        }
        else
        {
            _des1Title.text = Info.email_title;
            _des1Body.text = Info.email_content.GetStrEx(32);
            _des1.gameObject.SetActive(true);
        }
        _mIcon.gameObject.SetActive(false);
        _mIconPlayer.gameObject.SetActive(false);
        // atlas 0 shows the sprite name on Icon, and any other value shows it on IconPlayer; the
        // other sprite stays hidden.
        if (Info.atlas == 0)
        {
            _mIcon.gameObject.SetActive(true);
            _mIcon.spriteName = Info.email_Icon;
        }
        else
        {
            _mIconPlayer.gameObject.SetActive(true);
            _mIconPlayer.spriteName = Info.email_Icon;
        }
        this.GetElement<UILabel>("lbl_time").text = DateTimeUtil.GetServerTime(Info.time_stamp.ToString()).ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss");
    }

    public override void Dispose()
    {
        Log.DTag("mail", "UiEmialReadReterItem Dispose");
        base.Dispose();
        // After base disposal the row's object is destroyed at once and Trans is cleared, so a
        // second Dispose skips this step.
        if (Trans)
        {
            Trans.DestroyImmediateObj();
            Trans = null;
        }
    }

    public void ToggleEdit()
    {
        _editMode = !_editMode;
    }
}
