/*
 * Shows a magic-card experience selection window. fillContent resolves a template item, the grid
 * and three buttons, then InitShowItem clones the template into the grid, giving each clone a
 * UIMagicfrgShowItem initialised with an empty card list. Back and Cancel only close the window,
 * while Confirm closes it and shows the UI_MagicExp page.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
//魔卡经验使用
public class UIMagicChoiceExp : UIBase
{
    private Transform m_Grid_All;
    private Transform m_SearchItem;
    private UIButton m_Btn_Comfirm;
    private UIButton m_Btn_Cancle;
    private UIButton m_Btn_Back;
    #region 基类函数   
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "MagicChoiceExpUI");
    }
    protected override void fillContent()
    {
        m_SearchItem = getChild("SearchItem");
        // The template is hidden so that only its clones appear in the grid.
        m_SearchItem.SetActive(false);
        m_Grid_All = getChild("ExpGrid/ExpPanel/Grid_All");

        m_Btn_Back = getChild("BlackBg/Btn_Back").GetComponent<UIButton>();
        m_Btn_Cancle = getChild("Btn_Cancle").GetComponent<UIButton>();
        m_Btn_Comfirm = getChild("Btn_Comfirm").GetComponent<UIButton>();
        SetButtonClickEvent(m_Btn_Back, OnClosePanel);
        SetButtonClickEvent(m_Btn_Cancle, OnClosePanel);
        SetButtonClickEvent(m_Btn_Comfirm, Send_Strength_Devour);
        InitShowItem();

    }

    public override void ClickReturnBack()
    {
        OnClosePanel();
    }
    private void InitShowItem()
    {
        //暂时测试数据
        int open_slot = 0;
        int crystal_slot = 0;
        List<int> m_Apts = new List<int>(4);
        // With open_slot and crystal_slot both 0, this branch is skipped and the loop below
        // creates four items, named SearchItem1 to SearchItem4.
        if (crystal_slot >= 1)
        {
            fillshowItem(m_Apts, open_slot);
            
            
        }
        for (int i = open_slot + 1; i < 5; i++)
        {
            m_Apts = new List<int>(4);
            fillshowItem(m_Apts, i);
            
        }
    }
    private void fillshowItem(List<int> cards, int cont)
    {
        Transform go = UnityEngineExtends.InstantiateObj(m_SearchItem);
        go.gameObject.AddComponent<UIMagicfrgShowItem>().Init(cards);
        // The name carries the slot number given to fillshowItem.
        go.name = string.Format("SearchItem{0}", cont);
        UIUsefulTool.SetGridChild(go, m_Grid_All, true);
    }
    
    private void Send_Strength_Devour()
    {
        Close();
        UIMgr.Instance.Show(EUIPage.UI_MagicExp);
    }
    private void OnClosePanel()
    {
        Close();
    }
}
#endregion
