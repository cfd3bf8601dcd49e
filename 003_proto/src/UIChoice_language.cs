/*
 * Language picker window. Open loads the Choice_languageUI prefab, and fillContent sets the
 * titles, the return button and one tab per UIToggle under Grid. Tabs are tagged 1, 2, 3 and so on
 * by their order. The tag that matches the current language key is stored in both _srcLan and
 * _targetLan, and clicking a tab changes only _targetLan. On close the two are compared; when they
 * differ, the new tag is saved under the gameLan preference and the game restarts.
 */
using UnityEngine;
public class UIChoice_language : UIBase
{
    int _srcLan;
    int _targetLan;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Choice_languageUI");
        
    }

    protected override void fillContent()
    {
        UIButton returnBack = this.getElement<UIButton>("Top_title/Btn_Return");

        UILabel lblTitle = getElement<UILabel>("Top_title/Bg/lbl_Title");
        lblTitle.text = I18N.T("alliance_2_2");

        UILabel lblTabTitle = getElement<UILabel>("BG/title_bg/Lbl");
        lblTabTitle.text = I18N.T("alliance_2_4");

        SetButtonClickEvent(returnBack, CloseWindow);
        
        Transform menu = getChild("Grid");
        CreateBottomTabs(menu);

    }

    void CloseWindow()
    {
        Close();
        Log.I("lan", "CloseWindow _targetLan {0} _srcLan {1}",_targetLan,_srcLan);
        // For example, starting on _ru_RU gives _srcLan 3; picking the first tab sets _targetLan
        // to 1, so gameLan becomes 1 and the game restarts. Closing on the same tab only closes
        // the window.
        if (_targetLan > 0 && _srcLan != _targetLan)
        {
            UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
			PlayerPrefs.SetInt("gameLan", _targetLan);
			GameMgr.Instance.RestartGame();

        }
    }


    /// <summary>
    /// 创建下面的选项卡
    /// </summary>
    void CreateBottomTabs(Transform tabGroup)
    {

        UiTabControls tabs = new UiTabControls();
        tabs.OnTabPanelClicked += Tabs_OnTabPanelClicked;

        UIToggle[] tabItems = tabGroup.GetComponentsInChildren<UIToggle>(true);

        string curLan = ConfigMgr.CurLangKey;
        // Maps the language key to a tab tag: _zh_HK, _tw and _zh_CH give 2, _ru_RU gives 3, and
        // any other key gives 1.
        int initSelectIndex = curLan == "_zh_HK" || curLan == "_tw" || curLan == "_zh_CH" ? 2 : curLan == "_ru_RU" ? 3 : 1;
        _targetLan = _srcLan = initSelectIndex;
        for (int i = 0, imax = tabItems.Length; i < imax; i++)
        {
            UIToggle toggle = tabItems[i];
            if (initSelectIndex > 0)
            {
                if (initSelectIndex == (i + 1))
                    toggle.value = true;
                else
                    toggle.value = false;
            }
            // Tags start at 1, so tag n belongs to the nth toggle found under the group, counting
            // inactive ones too.
            tabs.AddTab(toggle).SetTag(i + 1);
        }

    }

   

    void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
        if (args.Toggle.value)
        {
            if (args.Toggle.value)
                _targetLan = args.Panel.GetTag<int>();
        }
    }
   
}
