/*
 * Shows a rule popup whose title, description lines, height and table offset depend on the
 * RulePopType argument. fillContent builds the lines, clones the Item template once per line under
 * the table, and starts a timer that repositions the table. Open loads the RulePopUI asset.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRulePop : UIBase {

    private RulePopType _rulePopType;
    private UILabel lblTitle;
    private List<string> list;
    private UIWidget bg_pop;
    private UITable table;
    private Transform btn_close;
    private readonly string UIAssetName = "RulePopUI";

    protected override void addEventListener()
    {
    }

    public override void ClickReturnBack()
    {
        // Back navigation does nothing unless IsMax() is true; otherwise it runs the mask's close
        // handler.
        if (!IsMax())
            return;

        UIEventListener.Get(btn_close).onClick();
    }

    protected override void fillContent()
    {
        _rulePopType = GetArgData<RulePopType>();
        lblTitle = getElement<UILabel>("bg_pop/title");
        bg_pop = getElement<UIWidget>("bg_pop");
        table = getElement<UITable>("bg_pop/DragPanel/Panel/uiTable");
        btn_close = getChild("BG_mask");
        UIEventListener.Get(btn_close).onClick = delegate()
        {
            Close();
        };

        //加入描述
        list = new List<string>();
        // Any type other than the two cases leaves the list empty, so no rows are added and the
        // title keeps its prefab text.
        switch (_rulePopType)
        {
            case RulePopType.AllianceDonate:
                lblTitle.text = I18N.T("union_116");
                list.Add(I18N.T("union_103_1"));
                list.Add(I18N.T("union_103_2"));
                list.Add(I18N.T("union_103_3"));
                bg_pop.height = 400;
                table.transform.localPosition = new Vector3(0, 20, 0);
                break;
            case RulePopType.AllianceWeekRank:
                lblTitle.text = I18N.T("union_119");
                list.Add(I18N.T("union_118"));
                bg_pop.height = 353;
                table.transform.localPosition = new Vector3(0, 15, 0);
                break;
        }
        //添加UI
        if (list != null && list.Count > 0)
        {
            Transform tfItem = getChild("bg_pop/Item");
            UILabel desc = getElement<UILabel>(tfItem.transform, "Label");
            Transform icon = getChild(tfItem.transform, "Icon");
            for (int i = 0, max = list.Count; i < max; i++)
            {
                desc.text = list[i];
                Transform tmp = tfItem.InstantiateObj();
                tmp.SetGridChild(table.transform);
            }

            UIScrollView scroll = table.transform.parent.GetComponent<UIScrollView>();

            // The table is repositioned from a timer callback started with 0.1f rather than right
            // after cloning. The callback returns false on both of its paths.
            TimerMgr.Instance.AddTimer( delegate()
            {
                if (table == null || scroll == null)
                {
                    return false;
                }
                    
                table.Reposition();

                return false;

            }, 0.1f, 0);
        }
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }
}
