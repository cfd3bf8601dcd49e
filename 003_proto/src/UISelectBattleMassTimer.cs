/*
 * A popup for choosing the mass preparation time, which then opens the march preparation page.
 * Each button under POP_bg/Btn_Grid is named with a minute count; its label shows minutes below an
 * hour and whole hours otherwise. A click stores the choice in seconds as MassLastTimer, closes
 * the popup, and opens the march page only if a free march bar exists. Buff info is requested
 * after OnInit.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISelectBattleMassTimer : UIBase
{
    private readonly string UIAssetName = "Aggregation_timePOP";
    private UIButton black;
    private UILabel title;
    private UILabel selectDes;
    private Transform gridList;

    #region system function
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    #endregion

    #region event
    protected override void addEventListener()
    {
    }

   
    #endregion

    protected override void fillContent()
    {
        OnInit();
        NetMgr.Instance.UINetCastleMsg.ReqBuffInfo(DataMgr.CCastleGuid, 0);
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
    public override void ClickReturnBack()
    {
        // Closes only when IsMax() is true.
        if (!IsMax()) return;
        Close();
    }

    public override void Dispose()
    {
        base.Dispose();
    }
    private void OnInit()
    {
        black = getElement<UIButton>("Bg_black");
        title = getElement<UILabel>("POP_bg/Title");
        title.text = I18N.T("mass_1");
        selectDes = getElement<UILabel>("POP_bg/Lbl_info");
        selectDes.text = I18N.T("mass_2");
        gridList = getElement<Transform>("POP_bg/Btn_Grid");
        // Tapping the dark background closes the popup without choosing a time.
        UIEventListener.Get(black.gameObject).onClick = () =>
        {
            Close();
        };
        // Cleared on each open so that an earlier choice is not kept.
        BattleMassDataMgr.Instance.MassLastTimer = 0;
        UIButton[] btn = gridList.GetComponentsInChildren<UIButton>();
        for (int i = 0; i < btn.Length; i++)
        {
            UILabel lable = btn[i].gameObject.GetComponentInChildren<UILabel>();
            // Integer division makes "30" give 0, which selects mass_3 showing 30, while "120"
            // gives 2, which selects mass_4 showing 2.
            int time = int.Parse(btn[i].gameObject.name)/60;
            lable.text = time < 1 ? string.Format(I18N.T("mass_3"), btn[i].gameObject.name) : string.Format(I18N.T("mass_4"), time);
            UIEventListener.Get(btn[i].gameObject).onClickTransform = (go) =>
            {
                // Reads the clicked object's name, so choosing "120" stores 7200 seconds.
                BattleMassDataMgr.Instance.MassLastTimer = int.Parse(go.name)*60;
                march_pre_info info = new march_pre_info();
                info.m_type = march_Type.mass_prepare;
                info.Pos = DataMgr.Instance.CSPointInfo.GridPos;
                // The popup closes before the march bar check, so it is already gone when the
                // not-enough-army notice appears.
                Close();
                if (DataMgr.Instance.HasNotFreeMarchBar())
                {
                    UIMgr.Instance.ShowNotHaveEnoughArmy();
                    return;
                }
                UIMgr.Instance.OpenWithObj(EUIPage.UI_marchPrepare, info);  
            };
        }
    }

   
}
