/*
 * Shows the world map page with a title, a return button and a kingdom search field. A search
 * switches the current kingdom and closes the world map when the entered id is listed with state
 * 1; any other outcome posts a notice. Returning restores the thumbnail view before this page
 * closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWorldMap : UIBase
{
    UIInput m_Search_Input;
	private readonly string UIAssetName = "WorldMapUI";

    public UIWorldMap()
	{
	}

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {

    }

    protected override void fillContent()
    {
        //加载数据
        InitPage();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {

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
        OnReturn();
    }

    #region button

    public void InitPage()
    {
        getElement<UILabel>("Top/Title").text = I18N.T("country_exterior_4");
        SetButtonClickEvent(getElement<UIButton>("Btn_Return"), OnReturn);
        m_Search_Input = getElement<UIInput>("Top/Search");
        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Search"), Btn_OnSearch);
    }

    private void Btn_OnSearch()
    {
        // An empty field does nothing and posts no notice.
        if (m_Search_Input.value == string.Empty)
        {
            return;
        }
        // The input is parsed directly; text that is not an integer is treated as an unknown kingdom.
        int _kindomID;
        if (!int.TryParse(m_Search_Input.value, out _kindomID))
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("country_exterior_11"), false);
            return;
        }
        // Only a listed kingdom with state 1 is entered: its id becomes DataMgr.CKingID before the
        // world map closes. Listed kingdoms in any other state and unlisted ids get different
        // notices.
        if (WorldSceneMgr.Instance.Dic_kindom_info.ContainsKey(_kindomID))
        {
            if (WorldSceneMgr.Instance.Dic_kindom_info[_kindomID].state == 1)
            {
                DataMgr.CKingID = _kindomID;
                WorldSceneMgr.Instance.Close_WorldMap();
                UIMgr.Instance.AddMainUINotify(I18N.T("country_exterior_10"), false);
            } 
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("country_exterior_8"), false);
            }
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("country_exterior_11"), false);
        }
    }

    private void OnReturn()
    {
        // The thumbnail view is restored before this page closes.
        WorldSceneMgr.Instance.Back_To_Thumbnail();
        Close();
    }
    #endregion
}
