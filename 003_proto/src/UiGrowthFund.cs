/*
 * Shows the growth fund popup in two modes, a list of funds (_status 1) and one fund's level rows
 * (_status 2). fillContent builds both lists and hides them. ReqFundInfo then uses the fund info
 * cached on the user data, or asks the game server and handles the reply in RespFundInfo.
 * ProcessFundInfo picks the mode: a positive found_id shows that fund's rows from gold_jijin_cz
 * together with the server's list of claimed levels. Event listeners switch to the detail view
 * after a detail click or a payment, and CloseWindow either closes the window or goes back to the
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class UiGrowthFund : UIBase
{
    UIGrid _grid1;
    UIGrid _grid2;
    Transform _item1;
    Transform _item2;
    GrowthFundInfoList _list1;
    GrowthFundDetailInfoList _list2;
    List<int> _keys;
    int _fundId;
    readonly string _tableName = "gold_jijin_cz";
    //1 进度界面 2 详情界面
    int _status = 1;
    #region UIBase

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Fund_POP");
    }

    protected override void fillContent()
    {
        Transform mask = getChild("Mask");
        UIEventListener.Get(mask).onClick = CloseWindow;
        _grid1 = getElement<UIGrid>("List/Panel/Grid");
        _item1 = getChild("Item1");

        _grid2 = getElement<UIGrid>("List2/Panel/Grid");
        _item2 = getChild("Item2");

        UILabel title = getElement<UILabel>("Lbl_title");
        if (title)
        {
            title.text = I18N.T("huodong_06");
        }

        UILabel content = getElement<UILabel>("Peitu/Lbl");
        if (content)
        {
            content.color = Color.white;
            content.text = I18N.T("huodong_jijin_06");
        }
        Transform parentWordTransform = getChild("Peitu/word");
        ActLanMgr mmgr = new ActLanMgr(parentWordTransform);
        mmgr.Init();
        _list1 = new GrowthFundInfoList(_grid1.transform, _item1);
        _list2 = new GrowthFundDetailInfoList(_grid2.transform, _item2);
        // _keys holds every row key of the table, and GetFundInfo and GetFundDetail scan all of it
        // on each call.
        _keys = ConfigMgr.Instance.get_All_key(_tableName);
        _list1.Hide();
        _list2.Hide();
        ReqFundInfo();
    }

    void ReqFundInfo()
    {
        if (DataMgr.Instance.UserData.GrowthFundInfo!=null)
        {
            ProcessFundInfo(DataMgr.Instance.UserData.GrowthFundInfo);
            return;
        }

        Log.ETag("fund", "ReqFundInfo");
        c2s_get_found_info_request req = new c2s_get_found_info_request();
        // The request block opened here is closed in RespFundInfo.
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_found_info_request,
          Serialize.GetProtocolBuffer(req), RespFundInfo);
    }

    void RespFundInfo(byte[] msg)
    {
        Log.I("fund", "RespFundInfo");
        UIMgr.Instance.CloseReqBlock();
        s2c_get_found_info_response resp =
            Serialize.Gamelogic_Deserialize<s2c_get_found_info_response>(msg);
        ProcessFundInfo(resp);
    }

    void ProcessFundInfo(s2c_get_found_info_response resp)
    {
        Log.I("fund", "ProcessFundInfo id {0}", resp.found_id);
        // A _fundId above zero marks an owned fund, and CloseWindow then closes directly instead
        // of going back to the list.
        _fundId = (int)resp.found_id;
        if (resp.found_id > 0)
        {
            // Appending string.Empty turns the numeric id into a string, to compare against the
            // table's id column.
            List<Dictionary<string, string>> list =
                GetFundDetail(resp.found_id + string.Empty);
            ShowFundDetailInfoList(list, resp.get_list);
        }
        else
        {
            List<int> list = GetFundInfo();
            ShowFundInfoList(list);
        }
    }
    
    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_ClickFundDetail, OnClickFundDetail);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_AfterPaySuc, OnAfterPaySuc);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_ClickFundDetail, OnClickFundDetail);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_AfterPaySuc, OnAfterPaySuc);
    }
    #endregion

    void OnAfterPaySuc(CoreEvent<int> arg)
    {
        string pm = GalveniaSDK.GetPayTable();
        // The paid item id in the event is looked up in the pay table's packetID column to get the
        // fund id; int.Parse throws if that value is not numeric.
        string paiId = ConfigMgr.Instance.getValue(arg.Data, "packetID", pm);
        Log.I("fund", "OnAfterPaySuc payid {0} table {1} fundid {2}", paiId, pm, paiId);
        _fundId = int.Parse(paiId);
        List<Dictionary<string, string>> list = GetFundDetail(paiId);
        // With no claimed list, rows keep table order and the detail event carries null.
        ShowFundDetailInfoList(list, null);
    }

    #region 成长基金 private

    void OnClickFundDetail(CoreEvent<string> arg)
    {
        string id = arg.Data;
        List<Dictionary<string, string>> list = GetFundDetail(id);
        List<int> getList = new List<int>();
        // Levels 21 down to 1 are passed as claimed. ShowFundDetailInfoList then moves the rows
        // for those levels behind any other rows, ending in descending order 21 to 1.
        for (int i = 21; i >= 1; i--)
        {
            getList.Add(i);
        }
        ShowFundDetailInfoList(list, getList);
    }

    List<int> GetFundInfo()
    {
        List<int> list = new List<int>();
        for (int i = 0, icnt = _keys.Count; i < icnt; i++)
        {
            int key = _keys[i];
            Dictionary<string, string> line = ConfigMgr.Instance.getLine(key, _tableName);
            // Several rows share one id, one row per level, so ids are deduplicated while keeping
            // the order they were first seen.
            int id = int.Parse(line["id"]);
            if(!list.Contains(id))
            {
                list.Add(id);
            }
        }
        return list;
    }

    List<Dictionary<string, string>> GetFundDetail(string fundId)
    {
        List<Dictionary<string, string>> list =
            new List<Dictionary<string, string>>();
        for (int i = 0, icnt = _keys.Count; i < icnt; i++)
        {
            int key = _keys[i];
            Dictionary<string, string> line = ConfigMgr.Instance.getLine(key, _tableName);
            // Rows are matched by string comparison with the id column and come back in key order.
            if (line["id"] == fundId)
            {
                list.Add(line);
            }
        }
        return list;
    }

    void ShowFundInfoList(List<int> list)
    {
        _list2.Hide();
        _list1.Show();
        _list1.Init(list);
        _status = 1;
    }

    void ShowFundDetailInfoList(List<Dictionary<string, string>> list,
        List<int> getList)
    {
        _list1.Hide();
        _list2.Show();
        if (getList != null)
        {
            int icnt = getList.Count;
            for (int i = 0; i < icnt; i++)
            {
                int level = getList[i];
                // Each claimed level's row is moved to the end, so claimed rows follow unclaimed
                // rows in getList order. For example, rows for levels 1, 2, 3 with getList [2]
                // become 1, 3, 2. This reorders the list that was passed in.
                int index = list.FindIndex(item=>item["level"]==level+string.Empty);
                if (index > -1)
                {
                    Dictionary<string, string> item = list[index];
                    list.RemoveAt(index);
                    list.Add(item);
                }
            }
            // The fund id is appended after the claimed levels, so the last element of the list
            // sent with event 821 is the fund id and not a level. It goes on a copy, so the
            // caller's list (the cached fund info's) keeps only the levels.
            getList = new List<int>(getList) { _fundId };
        }
        _list2.Init(list);
        // The event goes out after the detail list is initialised; with a null getList it carries
        // null.
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<int>>(ECoreEventType.EID_Get_FundDetail_Info,getList));
        _status = 2;
    }

    void CloseWindow()
    {
        // Closes from the fund list or when a fund is owned; otherwise the detail view was opened
        // as a preview, so closing goes back to the fund list.
        if (_status == 1
            || _fundId>0)
        {
            Close();
        }
        else
        {
            ShowFundInfoList(GetFundInfo());
        }
    }
    #endregion
}
