using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 邮件主界面
/// </summary>
public class UIEmail_Total : UIBase
{
    private readonly string UIAssetName = "Email_TotalUI";

    private UILabel _mLblNum;

    private Transform _mGridAll;

    private Transform _mEmailItem;

    private readonly Dictionary<int, UiMailTypeItem> _mailTypeDic = new Dictionary<int, UiMailTypeItem>();

    #region 重载

    public override void ClickReturnBack()
    {
        OnClosePanel();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    /// <summary>
    /// Finance is refreshed only after the page assets have loaded.
    /// </summary>
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EGameEvent.EGET_FINANCE_UPDATE, true));
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(EGameEvent.EGET_MAIL_UPDATE_NUM, UpdateEmailItem);
    }

    protected override void fillContent()
    {
        var btnBack = getChild("Title/btn_Back").GetComponent<UIButton>();
        SetButtonClickEvent(btnBack, OnClosePanel);

        var btnWrite = getChild("Title/btn_WriteEmail").GetComponent<UIButton>();
        SetButtonClickEvent(btnWrite, Write_Email);
        var lblName = getChild("Title/lbl_Title").GetComponent<UILabel>();
        _mLblNum = getChild("Title/lbl_num").GetComponent<UILabel>();


        _mGridAll = getChild("DragPanel/Grid");
        _mEmailItem = getChild("EmailItem");
        _mEmailItem.SetActive(false);
        lblName.text = I18N.T("mail");
        // With no unread mail the counter is left blank rather than showing 0.
        if (EmailDataMgr.Unread_Email_num > 0)
        {
            _mLblNum.text = EmailDataMgr.Unread_Email_num.ToString();
        }
        else
        {
            _mLblNum.text = string.Empty;
        }

        InitAllTypesMail();
    }

    protected override void afterFillContent()
    {
        UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EGameEvent.EGET_MAIL_UPDATE_NUM, UpdateEmailItem);
    }

    public override void Dispose()
    {
        // Dispose restores the kingdom view that afterFillContent hid.
        UIMgr.Instance.Show(EUIPage.UI_Kingdom);
        // The unread list is emptied, so it must be refilled before the next open;
        // InitAllTypesMail builds one row per entry.
        DataMgr.Instance.EmailDataMgr.email_unread_num_list.Clear();
        EventMgr.Instance.DispatchEvent(new CoreEvent<EButton>(EGameEvent.EGET_LBUTTON_CHANGSELECTURE, EButton.BtnMail));
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EGameEvent.EGET_FINANCE_UPDATE, true));
        base.Dispose();
    }

    #endregion

    /// <summary>
    /// Type ids are 1-based, and list entry i-1 holds type i. If a clone fails, later types get no
    /// row and are logged on update.
    /// </summary>
    private void InitAllTypesMail()
    {
        for (int i = 1; i <= DataMgr.Instance.EmailDataMgr.email_unread_num_list.Count; i++)
        {
            var item = _mEmailItem.InstantiateObj();
            if (item == null)
            {
                Log.ETag("assets", "邮件类型项克隆失败");
                return;
            }
            item.SetGridChild(_mGridAll, true);
            var uiMailTypeItem = new UiMailTypeItem(item);
            uiMailTypeItem.SetInfo(i, DataMgr.Instance.EmailDataMgr.email_unread_num_list[i - 1]);
            _mailTypeDic.Add(i, uiMailTypeItem);
        }
    }

    private void UpdateEmailItem(CoreEvent<int> info)
    {
        Update_email_item();
    }

    /// <summary>
    ///     更新邮件列表
    /// </summary>
    private void Update_email_item()
    {
        Log.I("mail", "更新各类邮件未读数目");
        if (EmailDataMgr.Unread_Email_num > 0)
        {
            _mLblNum.text = EmailDataMgr.Unread_Email_num.ToString();
        }
        else
        {
            _mLblNum.text = string.Empty;
        }
        for (int i = 1; i <= DataMgr.Instance.EmailDataMgr.email_unread_num_list.Count; i++)
        {
            // The last type is favourites, which never shows an unread count.
            if (i == DataMgr.Instance.EmailDataMgr.email_unread_num_list.Count)
            {
                Log.I("mail", "收藏类型的邮件不需要显示未读数目");
            }
            else if (_mailTypeDic.ContainsKey(i))
            {
                _mailTypeDic[i].ShowNumAndPot(DataMgr.Instance.EmailDataMgr.email_unread_num_list[i - 1]);
            }
            else
            {
                Log.ETag("mail", "不包含这种类型的邮件,type:{0}", i);
            }
        }
    }

    protected void Write_Email()
    {
        UIMgr.Instance.Open(EUIPage.UI_Email_Write);
    }

    private void OnClosePanel()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EGameEvent.EGET_LBUTTON_CHANGESTATE, 4));
    }

    #region 邮件类型项

    private class UiMailTypeItem : UiComponent
    {
        private int _typeId;
        private readonly Transform _tips;
        private readonly UILabel _lblNum;
        private readonly UISprite _icon;
        private readonly UILabel _name;

        public UiMailTypeItem(Transform trans) : base(trans)
        {
            _lblNum = GetElement<UILabel>("lbl_Num");
            _tips = GetChild("Icon/Icon_red");
            _icon = GetElement<UISprite>("Icon");
            _name = GetElement<UILabel>("lbl_Name");
        }

        public void SetInfo(int typeId, int unReadNums)
        {
            _typeId = typeId;
            _icon.spriteName = string.Format("Mail_{0}", typeId);
            // The favourites row takes its name in ShowNumAndPot instead. Other names use config
            // id typeId*10000+1, so type 3 reads 30001.
            if (typeId != EmailDataMgr.Email_Type_Count)
            {
                _name.text = I18N.T(ConfigMgr.Instance.getValue(typeId*10000 + 1, "tpye_name_key", "mail_type"));
            }
            UIEventListener.Get(Trans).onClick = OnClickTotalItem;
            ShowNumAndPot(unReadNums);

            Show();
        }

        public void ShowNumAndPot(int unReadNums)
        {
            if (unReadNums > 0 && _typeId != EmailDataMgr.Email_Type_Count)
            {
                _tips.gameObject.SetActive(true);
                // "N0" adds culture group separators, so 1234 can show as "1,234".
                _lblNum.text = unReadNums.ToString("N0");
            }
            else
            {
                _tips.gameObject.SetActive(false);
                _lblNum.text = string.Empty;
            }
            if (_typeId == EmailDataMgr.Email_Type_Count)
            {
                _tips.gameObject.SetActive(false);
                GetElement<UILabel>(Trans, "lbl_Name").text =
                    I18N.T(ConfigMgr.Instance.getValue(1000000, "tpye_name_key",
                        "mail_type"));
            }
        }

        private void OnClickTotalItem()
        {
            if (_typeId == EmailDataMgr.Email_Type_Count)
            {
                // The favourites row is passed to the read screen as type 100 instead of its
                // index.
                _typeId = 100;
            }
            UIMgr.Instance.OpenWithInt(EUIPage.UI_Email_ReadEnter, _typeId);
        }
    }

    #endregion
}
