/*
 * Builds reward and notice payloads for the reward popup and decides whether to queue or show
 * them. Player and city level-ups read the config row for that level and turn its columns into
 * RewardItem entries. Server reward messages become either a monster-kill popup or, for building
 * output, floating gold effects in the city scene. Every popup payload passes through Add_Reward,
 * with RewardQueue as the shared backlog.
 */
using System.Collections.Generic;
using LitJson;
using proto.new_message;
using UnityEngine;

public class RewardMgr
{
    public Queue<RewardUIData> RewardQueue = new Queue<RewardUIData>();

    public RewardMgr()
    {

    }

    //首次进入城池 升级了
    public void UserLevelUpView(int level)
    {
        Dictionary<string, string> item = ConfigMgr.Instance.getLine(level, "player_level");
        // Only levels whose row has show set to "1" produce a popup; other level-ups are silent.
        if (item["show"] == "1")
        {
            RewardUIData tmpRenData = new RewardUIData((int)Reward_Type.NOTICE_TYPE_USERLEVEL);
            tmpRenData.ROprValue = level;
            // Tip columns run tips1 to tipsN, with N taken from NoticeLvUp.nUserLvTips; empty tips
            // are skipped, and the matching iconN column supplies each icon.
            for (int i = 1; i <= (int)NoticeLvUp.nUserLvTips; i++)
            {
                if (item[string.Format("tips{0}",i)] != "")
                {
                    RewardItem RewardItem = new RewardItem(RewardItemType.Word);
                    RewardItem.RWordValue = I18N.T(item[string.Format("tips{0}",i)]);
                    RewardItem.IconName = item[string.Format("icon{0}",i)];
                    tmpRenData.RItemList.Add(RewardItem);
                }
            }
            Add_Reward(tmpRenData);
        }
        
    }

    //主城升级
    public void CityLevelUpView(int level)
    {
        Dictionary<string, string> item = ConfigMgr.Instance.getLine(level, "city_level");
        RewardUIData tmpRenData = new RewardUIData((int)Reward_Type.NOTICE_TYPE_CITYLEVEL);
        tmpRenData.ROprValue = level;
        RewardItem RewardItem = new RewardItem(RewardItemType.CityAttr);
        // Three fixed entries are built, one each for culture, army_scale and hire_scale;
        // int.Parse throws on a missing or non-numeric column before anything is queued.
        RewardItem.RItemCount = int.Parse(item["culture"]);
        // Icons come from appkeyicon rows levelup_btn_1 to levelup_btn_3, and descriptions from
        // item_bag rows 110001 to 110003, in the same order.
        RewardItem.IconName = ConfigMgr.Instance.getValue("levelup_btn_1","name","appkeyicon");
        RewardItem.RWordValue = I18N.T("city_level_1");
        RewardItem.IsItem = true; //弹kuang 文字
        RewardItem.Des = I18N.T(ConfigMgr.Instance.getValue(110001, "key_description", "item_bag"));
        tmpRenData.RItemList.Add(RewardItem);

        RewardItem = new RewardItem(RewardItemType.CityAttr);
        RewardItem.RItemCount = int.Parse(item["army_scale"]);
        RewardItem.IconName = ConfigMgr.Instance.getValue("levelup_btn_2","name","appkeyicon");
        RewardItem.RWordValue = I18N.T("city_level_2");
        RewardItem.Des = I18N.T(ConfigMgr.Instance.getValue(110002, "key_description", "item_bag"));
        RewardItem.IsItem = true; //弹kuang 文字
        tmpRenData.RItemList.Add(RewardItem);

        RewardItem = new RewardItem(RewardItemType.CityAttr);
        RewardItem.RItemCount =int.Parse(item["hire_scale"]);
        RewardItem.IconName =ConfigMgr.Instance.getValue("levelup_btn_3","name","appkeyicon");
        RewardItem.RWordValue = I18N.T("city_level_3");
        RewardItem.Des = I18N.T(ConfigMgr.Instance.getValue(110003, "key_description", "item_bag"));
        RewardItem.IsItem = true; //弹kuang 文字
        tmpRenData.RItemList.Add(RewardItem);

        Add_Reward(tmpRenData);
    }

    public void HandleRewardMsg(int reType, int reID, List<reward_info> reList)
    {
        // Monster kills map each server reward_info one-to-one onto a RewardItem and go through
        // the popup queue.
        if (reType == (int)Reward_Type.NOTICE_TYPE_KILL_MONSTER)
        {
            RewardUIData tmpRenData = new RewardUIData((int)Reward_Type.NOTICE_TYPE_KILL_MONSTER);
            tmpRenData.ROprValue = reID;
            for (int i = 0; i < reList.Count; i++)
            {
                RewardItem RewardItem = new RewardItem(reList[i].reward_type, reList[i].reward_id, reList[i].reward_value);
                tmpRenData.RItemList.Add(RewardItem);
            }
            Add_Reward(tmpRenData);
        }
        else if (reType == (int)Reward_Type.NOTICE_TYPE_BUILD_PRODUCE || reType == (int)Reward_Type.NOTICE_TYPE_BUILD_ADD)
        {
            // Building output is shown only while the city scene is active and the building's land
            // object exists; otherwise the message is dropped.
            if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City) return;
            Transform m_CityBuild = CitySceneMgr.Instance.GetCityLandObj(reID);
            if (m_CityBuild == null) return;
            List<UIFxInfo> UIFxs = new List<UIFxInfo>();
            for (int i = 0; i < reList.Count; i++)
            {
                // Each reward value is passed through ToPermil before it goes to the effect.
                UIFxInfo m_UIFxInfo = new UIFxInfo(m_CityBuild.gameObject, reList[i].reward_type, reList[i].reward_value.ToPermil());
                UIFxs.Add(m_UIFxInfo);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<List<UIFxInfo>>(CEvent.GoldFxAddSprite, UIFxs));
            // BUILD_ADD also calls SetBuildLvUpEffect for that building, after the gold effects
            // have been dispatched.
            if (reType == (int)Reward_Type.NOTICE_TYPE_BUILD_ADD)
            {
                CitySceneMgr.Instance.SetBuildLvUpEffect(reID);

            }
        }
    }

    public void Add_Reward(RewardUIData reData)
    {
        // If the reward page is already open, the payload is queued, or discarded while a guide is
        // running. If the page is closed, the payload is queued and the page opened, so the guide
        // check does not apply.
        UIData udai = UIMgr.Instance.GetPage(EUIPage.UI_Reward);
        if (udai != null)
        {
            if (!GuideMgr.Instance.IsGuideing)
            {
                RewardQueue.Enqueue(reData);
            }
        }
        else
        {
            RewardQueue.Enqueue(reData);
            UIMgr.Instance.Open(EUIPage.UI_Reward);
        }
    }
}
