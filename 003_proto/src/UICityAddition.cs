/*
 * Shows a city's attribute bonuses grouped into titled tabs. After the prefab loads, fillContent
 * binds the widgets and sends one attribute request for config rows whose position is "2" and
 * target is "3". The reply arrives as an OnRefreshCityAddition event carrying values keyed by
 * attribute id. OnSetCityAddition then walks every position-2 row of player_information and takes
 * each display value from the reply, the row's default or the magic_exp table. It skips zero or
 * empty values and lays the rest into tabs, which SetTabObj sizes and stacks downward in the
 * scroll grid.
 */
using proto.new_message;
using System.Collections.Generic;
using UnityEngine;

public class UICityAddition : UIBase
{

    /// <summary>
    /// Template for one tab, cloned once for each run of consecutive shown rows that share the same
    /// type.
    /// </summary>
    private Transform _cityTabItem;
    /// <summary>
    /// Template for one name/value row, cloned into the current tab's Info/Grid.
    /// </summary>
    private Transform _infoItem;
    /// <summary>
    /// Scroll grid that receives the finished tabs; SetTabObj places each tab here at the running
    /// offset.
    /// </summary>
    private Transform _cityTabGrid;


    public UICityAddition()
        : base()
    { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "CityAdditionUI" });
    }

    public override void ClickReturnBack()
    {
        if(!IsMax())
            return;
         
        BtnEvent_Close();
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<Dictionary<int, attr_info>>(EventConst.OnRefreshCityAddition, OnSetCityAddition);
    }

    protected override void fillContent()
    {
        // Widgets are bound before the request goes out, because the reply handler clones
        // _cityTabItem and _infoItem and writes into _cityTabGrid.
        InitFields();
        SendValueMsg();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<Dictionary<int, attr_info>>(EventConst.OnRefreshCityAddition, OnSetCityAddition);
    }

    public override void Dispose()
    {
        _cityTabItem = null;
        _infoItem = null;
        _cityTabGrid = null;

        base.Dispose();
    }

    void InitFields()
    {
        _cityTabItem = getChild("ContItem");
        _infoItem = getChild("LblItem");
        _cityTabGrid = getChild("Info/ScrollView/Grid");

        SetButtonClickEvent(this.getElement<UIButton>("Title/btn_Close"), BtnEvent_Close);
        this.getElement<UILabel>("Title/lbl_Title").text = I18N.T("city_message_1");
        this.getElement<UILabel>("Info/lbl_Explain").text = I18N.T("city_message_2");
    }

    void BtnEvent_Close()
    {
        Close();
    }

    // 发送显示数值的消息
    void SendValueMsg()
    {
        // Table rows are keyed by attribute id as a string; copying Keys into a list gives indexed
        // access in the dictionary's enumeration order.
        Dictionary<string, Dictionary<string, string>> allData = ConfigMgr.Instance.getTable("player_information");
        List<string> keys = new List<string>(allData.Keys);

        List<int> attrIds = new List<int>();

        for (int i = 0; i < keys.Count; i++)
        {
            Dictionary<string, string> vAttr = allData[keys[i]];
            if (vAttr["position"] != "2" || vAttr["target"] != "3")
                continue;

            attrIds.Add(int.Parse(keys[i]));
        }

        // The request carries the current castle GUID, the user id, a zero value and the collected
        // ids; it is sent even when no row matched and the array is empty.
        NetMgr.Instance.SendAttrRequest(DataMgr.CCastleGuid, DataMgr.Instance.UserData.UserId, 0u, attrIds.ToArray());
    }

    void OnSetCityAddition(CoreEvent<Dictionary<int, attr_info>> e)
    {
        Dictionary<int, attr_info> showInfo = e.Data;
        if (showInfo == null)
            showInfo = new Dictionary<int, attr_info>();

        //藩王献荣
        for (int i = 1; i <= 5; i++)
        {
            // Ids 1001 through 1005 are always overwritten with int32 values 121 through 125 and
            // fieldType 1, replacing whatever the reply held for them.
            showInfo[1000 + i] = new attr_info()
            {
                int32value = 120 + i,
                fieldType = 1,
            };
        }

        Dictionary<string, Dictionary<string, string>> allData = ConfigMgr.Instance.getTable("player_information");
        List<string> keys = new List<string>(allData.Keys);

        // 当前显示的类型
        string curType = string.Empty;
        // 当前页
        Transform curPage = null;

        // Running vertical offset for the next tab; it starts at 0 and SetTabObj moves it downward
        // after each tab.
        int y = 0;

        // Rows are visited in the same key order as SendValueMsg, so tab order and grouping follow
        // the table's enumeration order.
        for (int i = 0; i < keys.Count; i++)
        {
            Dictionary<string, string> vAttr = allData[keys[i]];
            if (vAttr["position"] != "2")
                continue;

            // 属性值;类型;属性值的值类型
            string[] attrs = vAttr["value_type"].Split('#');
            // The first '#' field is both the fallback display text and the selector for which
            // attr_info field to read; e.g. "1#3" reads int32value and uses formula field 3.
            string val = attrs[0];
            string formula_str = string.Empty;
            if (attrs.Length > 1)
                formula_str = attrs[1];

            int keyId = int.Parse(keys[i]);
            if (showInfo.ContainsKey(keyId))
            {
                // When the reply lacks this id, or the selector is not 1 to 4, val keeps the raw
                // selector text from value_type.
                switch (attrs[0])
                {
                    case "1":
                        //注意，这里读取的值是用于显示的。
                        val = showInfo[keyId].int32value.ToString();
                        break;
                    case "2":
                        val = showInfo[keyId].int64value.ToString();
                        break;
                    case "3":
                        val = showInfo[keyId].floatvalue + string.Empty;
                        break;
                    case "4":
                        val = showInfo[keyId].stringvalue;
                        break;
                }
            }

            // 如果是计谋属性
            if (vAttr["type"] == "8")
            {
                // The current castle's unlocked card with this magic id supplies its level to key
                // magic_exp; e.g. id 12 at level 3 gives 12003.
                int mid = int.Parse(vAttr["magic_id"]);
                try
                {
                    List<MagicCard> cards = new List<MagicCard>(DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.Values);
                    for (int m = 0; m < cards.Count; m++)
                    {
                        if (cards[m].id != mid)
                            continue;

                        int magicExpID = mid * 1000 + cards[m].level;
                        val = ConfigMgr.Instance.getValue(magicExpID, "passive_value", "magic_exp");
                        break;
                    }
                }
                catch (System.Exception exc)
                {
                    // Any failure here, such as no magic info for the current castle, is logged
                    // and val keeps the value chosen above.
                    Log.ETag("cityaddtion", "exception {0}", exc.Message);
                }
            }

            // 如果格式化为0或最终值为0则不显示
            if (val == "0" || val == string.Empty)
                continue;

            // A new tab starts whenever the type differs from the previous shown row, so one type
            // appearing in two separated runs yields two tabs; the finished tab is laid out before
            // the next is cloned.
            if ((curType == string.Empty) || (curType != vAttr["type"]))//属性类型改变的情况下
            {
                curType = vAttr["type"];
                if (curPage != null)//不是第一项，则设置相关的Obj
                {
                    SetTabObj(curPage, ref y);
                }
                curPage = UnityEngineExtends.InstantiateObj(_cityTabItem);
                this.getElement<UILabel>(curPage.transform, "Title/lbl_title").text = I18N.T(vAttr["key_type_name"]);
            }

            if (curPage != null)
            {
                Transform obj = UnityEngineExtends.InstantiateObj(_infoItem);
                obj.name = keys[i];
                this.getElement<UILabel>(obj.transform, "lbl_name").text = string.Format("{0}：", I18N.T(vAttr["key_name"]));

                if (formula_str != string.Empty)
                {
                    // With formula field 3 and value 250 the text becomes 250 / 100 * 2 = 5%; with
                    // field 1 on a row whose type is not "8", 250 becomes 250%.
                    int fno = int.Parse(formula_str);
                    int forV = int.Parse(val);
                    //不等于1，或等于色泽计谋（色泽为等级加了）
                    if (fno > 1 || vAttr["type"] == "8")
                        val = string.Format("{0}%", forV / 100.0f * (fno - 1));
                    else
                        val = string.Format("{0}%", forV);
                }

                int valInt = 0;
                // Plain integers get group separators, e.g. 12345 becomes 12,345 under an English
                // culture; percentage or decimal text fails TryParse and stays as it is.
                if (int.TryParse(val, out valInt))
                {
                    val = string.Format("{0:N0}", valInt);
                }

                this.getElement<UILabel>(obj.transform, "lbl_value").text = val;
                obj.SetGridChild(getChild(curPage.transform, "Info/Grid"), true);
            }
        }

        // The last tab is never closed by a type change, so it is laid out here.
        if (curPage != null)
        {
            SetTabObj(curPage, ref y);
        }
    }

    void SetTabObj(Transform tab, ref int botY)
    {
        UIGrid grid = this.getElement<UIGrid>(tab.transform, "Info/Grid");
        // Each row counts 35 units plus 10 padding: 4 rows give 150, and botY then moves from 0 to
        // -195, leaving a 45-unit gap before the next tab.
        int totalHeight = grid.transform.childCount * 35 + 10;
        this.getElement<UIWidget>(tab.transform, "Info").height = totalHeight;
        grid.Reposition();

        tab.SetGridChild(_cityTabGrid, 1, new Vector3(0, botY), true);
        botY = botY - (totalHeight + 45);
    }
}
