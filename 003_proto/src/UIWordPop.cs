/*
 * Shows an information popup for a world-map item and provides a small helper base for UI lookups.
 * UIWordPop loads its asset when opened. fillContent reads the WordPopInfo argument, closes the
 * touch panel, and fills description, title, headline and icon by switching on PopType. Closing
 * through the return button or the Mask button reopens the touch panel with the same LandInfo when
 * there is one. UiMonoClazz finds child components under a given transform, wires single button
 * handlers and sets label text only when it changes.
 */
using DG.Tweening;
using UnityEngine;

public class UIWordPop : UIBase
{
    private readonly string UIAssetName = "word_introducePOP";
    /// <summary>
    /// Set in OnInit and read again by CloseWindow, so closing depends on fillContent having run.
    /// </summary>
    private WordPopInfo wordPopType;

    public UIWordPop()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Asset loading goes through the onLoadRes callback; the labels are filled in fillContent,
        // not here.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        OnInit();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    private void OnInit()
    {
        this.wordPopType = this.GetArgData<WordPopInfo>();
        // The touch panel stays closed while the popup shows, and CloseWindow reopens it with
        // LandInfo.
        UIMgr.Instance.Close(EUIPage.UI_TouchPanel);
        UILabel mainTextLabel = this.getElement<UILabel>("Bottom_info/Lbl_1");
        mainTextLabel.text = this.CreateDes();
        UILabel titleTextLabel = this.getElement<UILabel>("Top_title");
        titleTextLabel.text = this.CreateTitle();
        UILabel mainIconLabel = this.getElement<UILabel>("Icon_picture/Top/Lbl_title");
        mainIconLabel.text = this.CreateHeadline();
        UISprite mainIconSprite = this.getElement<UISprite>("Icon_picture");
        mainIconSprite.spriteName = this.CreateIcon();
        UIButton mask = this.getElement<UIButton>("Mask");
        // Clicking the Mask button closes the popup the same way as the return button.
        mask.onClick.Add(new EventDelegate(CloseWindow));
    }

    /// <summary>
    /// Close runs first; the touch panel then reopens only for items that carried LandInfo.
    /// </summary>
    private void CloseWindow()
    {
        this.Close();
        if (this.wordPopType.LandInfo != null)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_TouchPanel, this.wordPopType.LandInfo);
        }
    }

    /// <summary>
    /// Picks a sprite name per type; Fengyin and Shengdi share one sprite, and unlisted types get
    /// an empty name.
    /// </summary>
    private string CreateIcon()
    {
        string icon = string.Empty;
        switch (this.wordPopType.PopType)
        {
            case WordPopType.Gather:
                icon = "CaiJi";
                break;
            case WordPopType.AttackBarbare:
                icon = "ManZu";
                break;
            case WordPopType.AttackMonster:
                icon = "DaGuai";
                break;
            case WordPopType.Zhixu:
                icon = "ZhiXu";
                break;
            case WordPopType.Fengyin:
                icon = "JiTan";
                break;
            case WordPopType.Shengdi:
                icon = "JiTan";
                break;
        }

        return icon;
    }

    /// <summary>
    /// Zhixu, Fengyin and Shengdi share one title key, and every other type uses the default.
    /// </summary>
    private string CreateTitle()
    {
        switch (this.wordPopType.PopType)
        {
            case WordPopType.Zhixu:
                return I18N.T("node_help_03");
            case WordPopType.Fengyin:
                return I18N.T("node_help_03");
            case WordPopType.Shengdi:
                return I18N.T("node_help_03");
            default:
                return I18N.T("world_info_2");
        }
    }

    /// <summary>
    /// Types without a case leave the headline empty, and CreateDes follows the same rule for
    /// descriptions.
    /// </summary>
    private string CreateHeadline()
    {
        string headline = string.Empty;
        switch (this.wordPopType.PopType)
        {
            case WordPopType.Gather:
                headline = I18N.T("world_info_3");
                break;
            case WordPopType.AttackBarbare:
                headline = I18N.T("world_info_5");
                break;
            case WordPopType.AttackMonster:
                headline = I18N.T("world_info_4");
                break;
            case WordPopType.Fengyin:
                headline = I18N.T("node_help_04");
                break;
            case WordPopType.Zhixu:
                headline = I18N.T("node_help_05");
                break;
            case WordPopType.Shengdi:
                headline = I18N.T("node_tips_6");
                break;
        }

        return headline;
    }

    private string CreateDes()
    {
        string description = string.Empty;
        switch (this.wordPopType.PopType)
        {
            case WordPopType.Gather:
                description = I18N.T("world_info_6");
                break;
            case WordPopType.AttackBarbare:
                description = I18N.T("world_info_8");
                break;
            case WordPopType.AttackMonster:
                description = I18N.T("world_info_7");
                break;
            case WordPopType.Zhixu:
                description = I18N.T("node_help_02");
                break;
            case WordPopType.Fengyin:
                description = I18N.T("node_help_01");
                break;
            case WordPopType.Shengdi:
                description = I18N.T("node_tips_7");
                break;
        }

        return description;
    }
}

public class UiMonoClazz
{

    /// <summary>
    /// Returns null and logs an error when the child is missing.
    /// </summary>
    protected T GetElement<T>(Transform parent, string childName) where T : Component
    {
        Transform child = GetChild(parent, childName);
        if (child)
            return child.GetComponent<T>();
        Log.E("[ GetElement ]No child {1} in UILogic:{0}.", parent.name, childName);
        return null;
    }

    /// <summary>
    /// Clearing the list first leaves the given method as the only click handler.
    /// </summary>
    protected void SetButtonClickEvent(UIButton go, EventDelegate.Callback method)
    {
        EventDelegate d = new EventDelegate(method);
        go.onClick.Clear();
        go.onClick.Add(d);
    }



    /// <summary>
    /// A missing parent is logged as an error, a missing child only at debug level, and both return
    /// null.
    /// </summary>
    protected Transform GetChild(Transform parent, string childName)
    {
        if (!parent)
        {
            Log.E("[ getChild ]No gameObject UILogic:{0}.", parent);
            return null;
        }

        Transform child = parent.FindChild(childName);
        if (!child)
        {
            Log.D("[ getChild ]No child {1} in UILogic:{0}.", parent.name, childName);
            return null;
        }

        return child;
    }

    /// <summary>
    /// Combines lookup with SetText; a missing label yields null and nothing is written.
    /// </summary>
    protected UILabel SetText(Transform parent, string labelPath, string text, params object[] args)
    {
        UILabel label = GetElement<UILabel>(parent, labelPath);
        return SetText(label, text, args);
    }

    /// <summary>
    /// Formats only when the text is non-empty and args were given, so "{0}/{1}" with 3 and 5 gives
    /// 3/5. Null or empty text clears the label. The label is assigned only on change and then
    /// returned, possibly as null.
    /// </summary>
    protected UILabel SetText(UILabel label, string text, params object[] args)
    {
        if (label)
        {
            if (!string.IsNullOrEmpty(text))
            {
                if (args.Length > 0)
                {
                    text = string.Format(text, args);
                }
            }
            else
            {
                text = string.Empty;
            }

            if (label.text != text)
            {
                label.text = text;
            }
        }

        return label;
    }
}
