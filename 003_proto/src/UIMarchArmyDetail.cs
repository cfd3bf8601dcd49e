/*
 * Lists what one march contains, either army units or resources, in a grid. fillContent resolves
 * the panel, a template row and the grid, then reads a marchinfo argument. The title texts depend
 * on whether its Alist has entries. ShowDetail then clears the grid and clones the template once
 * for each Alist entry. The bg button and the back key close the page.
 */
using UnityEngine;


public class UIMarchArmyDetail : UIBase
{
    Transform DetailPanel;
    Transform DetailItem;
    UILabel lbl_Name;
    UILabel lbl_Num;
    Transform DetailGrid;
    readonly string UIAssetName = "ArmyDetail";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void fillContent()
    {
        OnInit();
    }
    void OnInit()
    {
        DetailPanel = m_PageUI.transform;
        DetailItem = DetailPanel.FindChild("InfoItem");
        lbl_Name = DetailItem.transform.FindChild("lbl_name").GetComponent<UILabel>();
        lbl_Num = DetailItem.transform.FindChild("lbl_num").GetComponent<UILabel>();
        DetailGrid = DetailPanel.FindChild("Panel/Info/Grid");

        marchinfo info = GetArgData<marchinfo>();
        // A missing argument is logged and stops setup before the close button is wired.
        if (info == null)
        {
            Log.ETag("assets", "参数异常");
            return;
        }

        // 显示行军队列中的部队构成，部队数据结构，或者是资源构成，封在同一个 UI 界面中。
        // 这里是根据参数类型分为两种，详情显示设定不同
        if (info.Alist != null && info.Alist.Count > 0)
        {
            Log.I("march", "显示部队组成");
            DetailPanel.FindChild("Panel/temp_BG/PosName").GetComponent<UILabel>().text = I18N.T("March_Army_Detail_0");
            DetailPanel.FindChild("Panel/InfoTitle/lbl_num").GetComponent<UILabel>().text = I18N.T("mail_6_3");
            DetailPanel.FindChild("Panel/InfoTitle/lbl_name").GetComponent<UILabel>().text = I18N.T("March_Army_Detail_1");
        }
        else
        {
            Log.I("march", "显示资源组成");
            DetailPanel.FindChild("Panel/temp_BG/PosName").GetComponent<UILabel>().text = I18N.T("March_Army_Detail_2");
            DetailPanel.FindChild("Panel/InfoTitle/lbl_num").GetComponent<UILabel>().text = I18N.T("mail_6_3");
            DetailPanel.FindChild("Panel/InfoTitle/lbl_name").GetComponent<UILabel>().text =I18N.T("March_Army_Detail_3");
        }
        // 关闭 UI 界面
        SetButtonClickEvent(this.getElement<UIButton>(DetailPanel, "bg"), CloseArmyDetPanel);
        ShowDetail(info);
    }
    public override void ClickReturnBack()
    {
        CloseArmyDetPanel();
    }
    void ShowDetail(marchinfo info)
    {
        if (DetailGrid.childCount > 0)
        {
            // Children are destroyed from the last index down.
            for (int i = DetailGrid.childCount - 1; i >= 0; i--)
            {
                DetailGrid.GetChild(i).DestroyObj();
            }
        }
        // A null or empty Alist adds no rows.
        for (int i = 0; info.Alist != null && i < info.Alist.Count; i++)
        {
            // The template labels are written before each clone, so every clone carries its own
            // entry's name and count. The template itself keeps the last entry's values.
            lbl_Name.text = I18N.T(FGetTableValue.Get_Fght_Armstring(info.Alist[i].AID, "key_name"));

            lbl_Num.text = info.Alist[i].ACount.ToString();
            Transform item = DetailItem.InstantiateObj();
            UIUsefulTool.SetGridChild(item, DetailGrid, true);
        }

        // The grid is repositioned once, after all rows are added.
        DetailGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    void CloseArmyDetPanel()
    {
        Close();
    }
}
