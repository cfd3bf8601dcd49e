/*
 * Popup listing captive heroes passed in as its argument data. The layout asset is loaded on open,
 * and fillContent instantiates one row per entry and fills it through SetInfo. It then repositions
 * the grid and resets the scroll view. Tapping the background or going back closes the window.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class UIPrisonPop : UIBase
{
    private List<PrisoHeroInfo> _datas;
    private UILabel lblTitle;
    private Transform prefab;
    private UIGrid grid;

    public override void ClickReturnBack()
    {
        CloseWindow();
    }
    private void CloseWindow()
    {
        Close();
    }
    # region generate code

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "CaptivePOP");
    }

    protected override void fillContent()
    {
        // The argument must be a List of PrisoHeroInfo; its Count drives the row loop below.
        _datas = GetArgData<List<PrisoHeroInfo>>();
        UIEventListener.Get(getChild("bg")).onClick = CloseWindow;
        lblTitle = getElement<UILabel>("Bg_pop/Lbl_title");
        prefab = getChild("Item");
        grid = getElement<UIGrid>("DragPanel/Panel/Grid");

        lblTitle.text = I18N.T("prison_13");

        // NOTE: instantiate here
        Transform tmp;
        int len = _datas.Count;
        for (int i = 0; i < len; i++)
        {
            tmp = prefab.InstantiateObj();
            tmp.SetGridChild(grid.transform);
            SetInfo(tmp.transform, _datas[i]);
        }
        grid.Reposition();
        grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();

	}

    // NOTE: default info setting method
    private void SetInfo(Transform tmp, PrisoHeroInfo info)
    {
        UILabel label = tmp.FindChild("IconGroup/lv_Label").GetComponent<UILabel>();
        label.text = info.hero_level.ToString();

        label = tmp.FindChild("Lbl_1").GetComponent<UILabel>();
        label.text = string.Format(I18N.T("prison_16"), info.hero_name);

        label = tmp.FindChild("Lbl_2").GetComponent<UILabel>();
        // The owner's tag, when present, is wrapped in parentheses before the name, e.g. tag T and
        // name N give the prison_14 text followed by :(T)N.
        if (string.IsNullOrEmpty(info.owner_tag))
        {
            label.text = I18N.T("prison_14") + ":" + info.owner_name;
        }
        else
        {
            label.text = I18N.T("prison_14") + ":(" + info.owner_tag + ")" + info.owner_name;
        }
        UISprite icon = getElement<UISprite>(tmp, "IconGroup/headIcon");
        // Uses the avatar's half entry here, while the prison list rows use the icon entry.
        icon.spriteName = FGetTableValue.Get_Hero_Avatar_Info(info.hero_icon, "half");
    }
	#endregion
}
