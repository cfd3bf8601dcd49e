/*
 * Builds the buttons of the "more" menu from rows of the city_interior config table and binds each
 * one to an action. UiMoreBtnGroup filters rows by building, player level and alliance level,
 * creates a button for each row that passes, and pads the table to at least four entries. Each
 * UiMoreBtn reads its row for its label and icon and maps the row's Interface string to one of its
 * handler methods. Most handlers open a page, show a notice or send a request, and many also store
 * a usage timestamp in PlayerPrefs through SaveOperFunKey, which stops the set of stored keys from
 * growing past four.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UiMoreBtn : UiComponent
{
    /// <summary>
    /// Config key of this button, used by the handlers when they record usage through
    /// SaveOperFunKey.
    /// </summary>
    private int _funKey;
    /// <summary>
    /// Castle info taken once, when the button is built; the building checks in the handlers read
    /// this saved reference.
    /// </summary>
    private UserCastleInfo _castle;

    public UiMoreBtn(Transform trans)
        : base(trans)
    {
        _castle = DataMgr.CurCastleInfo;
    }

    /// <summary>
    /// Init btn
    /// </summary>
    /// <returns>btn icon spr</returns>
    public Transform Init(int key)
    {
        _funKey = key;

        // The "sprNum" child starts hidden and is handed back to the caller, which collects these
        // transforms in UiMoreBtnGroup.Init.
        Transform spr = Trans.Find("sprNum");
        spr.gameObject.SetActive(false);

        Dictionary<string, string> funline = ConfigMgr.Instance.getLine(key, "city_interior");
        // Resolved once at init; an unknown Interface value yields null, so the button still shows
        // but a click does nothing.
        System.Action fun = GetFunc(funline["Interface"]);

        SetFunBtnInfo(Trans.gameObject, I18N.T(funline["key_name"]), funline["icon"], () =>
        {
            if (fun != null)
            {
                fun();
            }
        });
        return spr;
    }

    void SetFunBtnInfo(GameObject btn, String name, String icon, EventDelegate.Callback callback)
    {
        if (btn != null)
        {
            // The icon column is used directly as the sprite name, and the localized key_name
            // column goes into the lbl_TName label.
            btn.GetComponent<UISprite>().spriteName = icon;
            GetElement<UILabel>(btn.transform, "lbl_TName").text = name;
            SetButtonClickEvent(btn.GetComponent<UIButton>(), callback);
        }
    }

    private System.Action GetFunc(string func)
    {
        // Each case maps an Interface string from the config to the handler method of the same
        // name; adding a new menu entry needs a case here as well as a config row.
        switch (func)
        {
            case "city_interior_fun_explain":
                return city_interior_fun_explain;

            case "city_interior_fun_debug":
                return city_interior_fun_debug;

            case "city_interior_fun_instructions":
                return city_interior_fun_instructions;

            case "city_interior_fun_bbs":
                return city_interior_fun_bbs;

            case "city_interior_fun_accounts":
                return city_interior_fun_accounts;

            case "city_interior_fun_player_data":
                return city_interior_fun_player_data;

            case "city_interior_fun_equip":
                return city_interior_fun_equip;

            case "city_interior_fun_recommend_friends":
                return city_interior_fun_recommend_friends;

            case "city_interior_fun_city_info":
                return city_interior_fun_city_info;

            case "city_interior_fun_hero":
                return city_interior_fun_hero;

            case "city_interior_fun_train_army":
                return city_interior_fun_train_army;

            case "city_interior_fun_making_trap":
                return city_interior_fun_making_trap;

            case "city_interior_fun_treatment":
                return city_interior_fun_treatment;

            case "city_interior_fun_repair":
                return city_interior_fun_repair;

            case "city_interior_fun_forging":
                return city_interior_fun_forging;

            case "city_interior_fun_march_management":
                return city_interior_fun_march_management;

            case "city_interior_fun_research":
                return city_interior_fun_research;

            case "city_interior_fun_system":
                return city_interior_fun_system;

            case "city_interior_fun_adventure":
                return city_interior_fun_adventure;

            case "city_interior_fun_magic":
                return city_interior_fun_magic;

            case "city_interior_fun_holy":
                return city_interior_fun_holy;

            case "city_interior_fun_union_donation":
                return city_interior_fun_union_donation;

            case "city_interior_fun_union_hire":
                return city_interior_fun_union_hire;

            case "city_interior_fun_union":
                return city_interior_fun_union;

            case "city_interior_fun_blog":
                return city_interior_fun_blog;

            case "city_interior_fun_notice":
                return city_interior_fun_notice;

            case "city_interior_fun_black_list":
                return city_interior_fun_black_list;

            case "city_interior_fun_option":
                return city_interior_fun_option;

            case "city_interior_push_messages":
                return city_interior_push_messages;

            case "city_interior_fun_task":
                return city_interior_fun_task;

            case "city_interior_fun_warehouse":
                return city_interior_fun_warehouse;

            case "city_interior_fun_ranking":
                return city_interior_fun_ranking;

            case "city_interior_fun_search":
                return city_interior_fun_search;

            case "city_interior_fun_makegoods":
                return city_interior_fun_makegoods;

            case "city_interior_restart":
                return city_interior_restart;
            case "city_interior_language":
                return city_interior_language;
            case "city_interior_customer_service":
                return city_interior_customer_service;

        }
        Log.ETag("ui", "UIMore unknown func {0}", func);
        return null;
    }
    private void SaveOperFunKey(int key)
    {
        // The key joins the function key and the user id with no separator, so key 12 and user 345
        // give "funKey_12345".
        String pref_key = String.Format("funKey_{0}{1}", key, DataMgr.Instance.UserData.UserId);
        // The stored value is ServerTime offset by Time.time minus ServerTimeTick, cut to a whole
        // number by the ulong cast.
        ulong v = DateTimeUtil.ServerTime + (ulong)((Time.time - DateTimeUtil.ServerTimeTick));
        // An entry that already exists only has its timestamp refreshed, so the number of stored
        // keys does not change.
        if (PlayerPrefs.HasKey(pref_key))
        {
            PlayerPrefs.SetString(pref_key, v.ToString());
            return;
        }

        string name = string.Empty;
        Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("city_interior");
        List<string> keys = new List<string>(table.Keys);
        int count = 0;
        // Counts how many city_interior rows already have a stored key for this user.
        for (int i = 0; i < keys.Count; i++)
        {
            name = String.Format("funKey_{0}{1}", keys[i], DataMgr.Instance.UserData.UserId); ;
            if (PlayerPrefs.HasKey(name))
            {
                count++;
            }
        }

        // While fewer than four keys are stored, the new one is added with no eviction.
        if (count < 4)
        {
            PlayerPrefs.SetString(pref_key, v.ToString());
            return;
        }

        ulong pVal = 0;
        string pName = string.Empty;
        // Finds the stored key with the smallest timestamp; a value of 0 counts as not yet found,
        // so the first existing key always becomes the candidate.
        for (int i = 0; i < keys.Count; i++)
        {
            name = String.Format("funKey_{0}{1}", keys[i], DataMgr.Instance.UserData.UserId);
            if (PlayerPrefs.HasKey(name))
            {
                ulong temp = UInt64.Parse(PlayerPrefs.GetString(name));
                if (pVal == 0 || temp < pVal)
                {
                    pVal = temp;
                    pName = name;
                }
            }
        }

        // Evicting the oldest entry before adding the new one keeps the stored count the same.
        PlayerPrefs.DeleteKey(pName);
        PlayerPrefs.SetString(pref_key, v.ToString());
        return;
    }


    void CloseMoreMenu()
    {
        UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
        // Closing the page also sends the OpenMenu event with the value 3.
        EventMgr.Instance.DispatchEvent<Int32>(new CoreEvent<Int32>(EventID.UIComponent_OpenMenu, 3));
    }

    /// <summary>
    /// Callback for the dialog shown by city_interior_restart: a result of 1 sends the
    /// recreate-role request, and any other result only writes a log line.
    /// </summary>
    private void Reset(int ret)
    {
        if (ret == 1)
        {
            Log.W("jdoe UIMoreMenu 向服务器发送切换剧情引导状态的消息");
            NetMgr.Instance.Recreate_Role_Request();
        }
        else
        {
            Log.W("不重置");
        }
    }
    void city_interior_fun_explain()
    {

    }
    void city_interior_fun_debug()
    {
        UIMgr.Instance.Open(EUIPage.UI_Debug);
    }
    void city_interior_fun_instructions()
    {
        SaveOperFunKey(_funKey);

        string lang = ConfigMgr.CurLangKey;
        // A leading underscore is removed from the language key before it is appended to the
        // decoded string passed to the SDK call.
        if (lang.StartsWith("_"))
            lang = lang.Substring(1);
        GalveniaSDK.OpenUrl(Base64.DecodeBase64("aHR0cHM6Ly9zZWNvbmRhZ2UuZWZ1bi5jb20vZmFxLmh0bWw/bGFuZ3VhZ2U9") + lang, "help");

        CloseMoreMenu();
    }
    void city_interior_fun_bbs()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_accounts()
    {
        SaveOperFunKey(_funKey);
        // Usage is saved before the restart, so the timestamp is written even though the game
        // restarts right after.
        GameMgr.Instance.RestartGame();
    }
    void city_interior_fun_player_data()
    {
        SaveOperFunKey(_funKey);
        UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo, DataMgr.Instance.UserData.UserId);
        CloseMoreMenu();

    }
    void city_interior_fun_equip()
    {
        SaveOperFunKey(_funKey);
        UIMgr.Instance.Open(EUIPage.UI_Equip_Forge); //装备信息
        CloseMoreMenu();
    }
    void city_interior_fun_recommend_friends()
    {
        //推荐好友

        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_city_info()
    {

        UIMgr.Instance.Open(EUIPage.UI_CityView); //打开城市预览
        SaveOperFunKey(_funKey);
        CloseMoreMenu();

    }
    void city_interior_fun_hero()
    {
        SaveOperFunKey(_funKey);
        UIMgr.Instance.Open(EUIPage.UI_HeroList);
        HeroMgr.Instance.IsMainMoreIn = true;
        CloseMoreMenu();
    }
    void city_interior_fun_train_army()
    {
        SaveOperFunKey(_funKey);
        // The highest-level barracks is stored in the shared CSGridInfo before the training page
        // opens; with no barracks, only the usage is saved and the menu stays open.
        CityBuildInfo build = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_barracks);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(0, 0)); //军队训练
            CloseMoreMenu();
        }
    }
    void city_interior_fun_making_trap()
    {
        SaveOperFunKey(_funKey);
        CityBuildInfo build = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_armory);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            // Same training page as the army handler, opened with a different argument and the
            // highest-level armory.
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(1, 0));

            CloseMoreMenu();
        }
    }
    void city_interior_fun_treatment()
    {
        // The highest-level hospital is required; with none, a notice is shown, and usage is saved
        // in both cases.
        CityBuildInfo build = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_hospital);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_TreatArmy, TreatType.Army);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_11"), false);
        }
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_repair()
    {
        CityBuildInfo build = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_wall);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            // Same page as treatment, opened with the Trap argument and the highest-level wall
            // building.
            UIMgr.Instance.OpenWithObj(EUIPage.UI_TreatArmy, TreatType.Trap);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_11"), false);
        }
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_forging()
    {
        //锻造工坊
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_march_management()
    {
        // Counts March time queues for the current castle; usage is saved only when at least one
        // march exists and the page opens.
        int queueCnt = DataMgr.Instance.GetTimeQueueCount(DataMgr.CCastleGuid, TimeQueueType.March);
        if (queueCnt <= 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_12"), false);
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_marchList); //城内战斗队列界面
            SaveOperFunKey(_funKey);
            CloseMoreMenu();
        }
    }
    void city_interior_fun_research()
    {
        // Requires an institute and records it in CSGridInfo before UiOpener opens the technology
        // page; otherwise notice prompt_info_13 is shown.
        CityBuildInfo build = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_institute);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;

            UiOpener.OpenTechnology();
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_13"), false);
        }
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_system()
    {
        CityBuildInfo build = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_school);
        if (build != null)
        {
            // A school building only gates this request and is not stored in CSGridInfo; the same
            // notice as research is shown when it is missing.
            SystemDataMgr.Instance.System_Info_Request(OpenSystemType.Research);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_13"), false);
        }
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_adventure()
    {

        //领地探险

        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_magic()
    {

        //魔法研究

        CityBuildInfo build = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_magic);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;

            // With a magic building present, a card stars time request is sent with the value 302
            // instead of a page being opened directly.
            NetMgr.Instance.UINetMagicMsg.Send_Card_stars_Time_Request(302);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_14"), false);
        }
        SaveOperFunKey(_funKey);

    }
    void city_interior_fun_holy()
    {

        //神谕预言
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);

    }
    void city_interior_fun_union_donation()
    {
        // Two checks in turn: the player must belong to a league (notice prompt_info_15 if not),
        // and the league castle state must be 1 (notice prompt_info_80 if not).
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID > 0)
        {

            if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 1)
            {
                NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_Donate_Res);
                CloseMoreMenu();
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_80"), false);
            }
        }
        else //一开始没有联盟时 联盟捐赠显示这
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_15"), false);
        }
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_union_hire()
    {
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID > 0)
        {
            // In a league, a barracks request is sent and the menu closes; otherwise notice
            // prompt_info_16 is shown.
            AllianceBarracksData.Instance.Send_Barracks_Request();
            CloseMoreMenu();
        }
        else //一开始没有联盟时 联盟雇佣显示这
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_16"), false);
        }
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_union()
    {
        // Uses SelfLeagueID rather than UserLeagueInfo.LeagueID; when the player has no league,
        // nothing happens and no usage is saved.
        if (DataMgr.Instance.LeagueData.SelfLeagueID != 0)
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, DataMgr.Instance.LeagueData.SelfLeagueID);
            CloseMoreMenu();
        }
    }
    void city_interior_fun_blog()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_notice()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_black_list()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_option()
    {
        UIMgr.Instance.Open(EUIPage.UI_SysteamSet);
        SaveOperFunKey(_funKey);
        CloseMoreMenu();
    }
    void city_interior_push_messages()
    {
        UIMgr.Instance.Open(EUIPage.UI_Push_Message);
        SaveOperFunKey(_funKey);
        CloseMoreMenu();
    }
    void city_interior_fun_task()
    {
        SaveOperFunKey(_funKey);
        UIMgr.Instance.Open(EUIPage.UI_TaskEnter);
        CloseMoreMenu();
    }
    void city_interior_fun_warehouse()
    {
        //仓库
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);

    }
    void city_interior_fun_ranking()
    {
        //排行榜
        UIMgr.Instance.Open(EUIPage.UI_Ranking_Main);
        // Here the menu is closed before usage is saved, the reverse of most handlers.
        CloseMoreMenu();
        SaveOperFunKey(_funKey);
    }
    void city_interior_fun_search()
    {//侻索
        UIMgr.Instance.Open(EUIPage.UI_Search);
        CloseMoreMenu();
        SaveOperFunKey(_funKey);
    }
    void city_interior_customer_service()
    {
        SaveOperFunKey(_funKey);
        GalveniaSDK.OpenUrl(Base64.DecodeBase64("aHR0cHM6Ly93d3cuZmFjZWJvb2suY29tLzQ4NDk0Nzk2NTI3ODAwMw=="), "services");
        CloseMoreMenu();
    }

    void city_interior_fun_makegoods()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
        SaveOperFunKey(_funKey);
    }
    void city_interior_language()
    {
        // Opens the language page without closing the menu or saving usage.
        UIMgr.Instance.Open(EUIPage.Ui_ChoiceLanguage);
    }
    void city_interior_restart()
    {
        // The localized dialog calls Reset with the player's choice.
        UIMgr.Instance.PopupDialog(Reset, I18N.T("alliance_administration_11_1"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("error_player_info_2"));
    }

}

//更多表的UIMore扩充页面
public class UiMoreBtnGroup : UiComponent
{
    /// <summary>
    /// Prefab that is cloned once for every button, including the invisible padding buttons.
    /// </summary>
    private readonly Transform _btnPrefab;
    private readonly UITable _btnTable;

    public UiMoreBtnGroup(Transform trans, Transform btnPrefab) : base(trans)
    {
        _btnPrefab = btnPrefab;
        _btnTable = this.GetElement<UITable>("table");
    }

    /// <summary>
    /// Creates one button per key that passes the filters, collects the sprNum transforms those
    /// buttons return, and repositions the table once at the end.
    /// </summary>
    public List<Transform> Init(List<int> keys)
    {
        List<Transform> sprs = new List<Transform>();

        for (int i = 0; i < keys.Count; i++)
        {
            // Key 31 is always skipped, before its config row is read.
            if (keys[i] == 31) //隐藏搜索功能--三期需求
                continue;

            Dictionary<string, string> funline = ConfigMgr.Instance.getLine(keys[i] + string.Empty, "city_interior", true);
            if (!CheckCondition(funline))//屏蔽表格内不需要开放的按钮
                continue;

            //Button
            Transform btnTrans = UnityEngineExtends.InstantiateObj(_btnPrefab);

            if (!btnTrans)
            {
                Log.ETag("more", "_btnPrefab ins fail");
                continue;
            }

            // Each button object is named after its config key.
            btnTrans.name = keys[i] + string.Empty;
            UIUsefulTool.SetGridChild(btnTrans, _btnTable.transform);

            UiMoreBtn moreBtn = new UiMoreBtn(btnTrans);
            sprs.Add(moreBtn.Init(keys[i]));
        }

        // Pads the table to at least four buttons: with two visible buttons, two more are added.
        // The padding copies the row of keys[0] and sets the sprite alpha to 0, and their sprNum
        // transforms are also returned.
        for (int i = sprs.Count; i < 4; i++)
        {//table 每行最少 4 个 collider
            Transform btnTrans = UnityEngineExtends.InstantiateObj(_btnPrefab);

            if (btnTrans == null)
            {
                Log.ETag("more", "_btnPrefab ins fail");
                continue;
            }

            UIUsefulTool.SetGridChild(btnTrans, _btnTable.transform);

            UiMoreBtn moreBtn = new UiMoreBtn(btnTrans);
            sprs.Add(moreBtn.Init(keys[0]));

            btnTrans.GetComponent<UISprite>().alpha = 0;
        }

        // Reposition runs once, after every child, padding included, has been added.
        _btnTable.Reposition();
        return sprs;
    }

    /// <summary>
    /// Returns false at the first column that fails. An empty column means no restriction. For
    /// example, a player_level of "10" hides the button for a level 8 player.
    /// </summary>
    private bool CheckCondition(Dictionary<string, string> funline)
    {
        int build;
        // The build column holds a BuildingType value. The castle must have at least one building
        // of that type, and when build_id is set, at least one of them must have a BuildID of that
        // value or higher.
        if (funline["build"] != string.Empty)
        {
            build = int.Parse(funline["build"]);
            int count = DataMgr.Instance.GetCityBuildCountByType(DataMgr.CCastleGuid, (BuildingType)build);
            if (count == 0)//若不存在任务类型的build 返回
                return false;
            if (!string.IsNullOrEmpty(funline["build_id"]))
            {
                int buildId = int.Parse(funline["build_id"]);
                List<CityBuildInfo> list = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, (BuildingType)build);
                if (list.Find(delegate (CityBuildInfo x) { return x.BuildID >= buildId; }) == null)//寻找等级大于 案例表build_id
                    return false;
            }
        }
        int player_level;
        if (!string.IsNullOrEmpty(funline["player_level"]))
        {
            player_level = int.Parse(funline["player_level"]);
            if (player_level > DataMgr.Instance.UserData.Level)
            {
                return false;
            }
        }
        int union_level;
        if (!string.IsNullOrEmpty(funline["union_level"]))
        {
            // A union_level requirement fails outright when the player has no league, before the
            // level is compared.
            if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0)
                return false;
            union_level = int.Parse(funline["union_level"]);
            if (union_level > DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel)
            {
                return false;
            }
        }
        return true;
    }

    public void HideSlider()
    {
        // Destroys the Slider child immediately if it exists; without one, nothing happens.
        Transform trans = Trans.FindChild("Slider");
        if (trans)
        {
            UnityEngineExtends.DestroyImmediateObj(trans);
        }
    }


}
