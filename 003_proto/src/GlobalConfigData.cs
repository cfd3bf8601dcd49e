/*
 * Reads one server-sent JSON config object and copies its values into many shared singletons and
 * static fields, including DataMgr and its alliance castle manager, chat limits, seven-day data,
 * the world-map camera and March_Time_Compute. Parse is the only entry point. It clears
 * DataMgr.configbyServer and then reads keys in a fixed order. Keys read without a Contains check
 * are expected to exist and to hold numbers. Keys read after a Contains check are optional: some
 * fall back to fixed client defaults, and the rest keep whatever value was there before. Parse
 * ends by calling March_Time_Compute.Init and returns true.
 */
using System;
using System.Collections.Generic;
using LitJson;
using Loading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GlobalConfigData : ConfigData
{
    public GlobalConfigData()
    {
    }

    public override void Dispose()
    {
    }

    public override bool Parse(string json)
    {
        // Clearing first lets a repeated Parse rebuild the map; otherwise Add would throw on the
        // existing "changeRace" key.
        DataMgr.Instance.configbyServer.Clear();   
        string text = json;
        JsonData jsonData = JsonMapper.ToObject(text);
        // changeRace values stay as strings under their own names, e.g.
        // configbyServer["changeRace"]["need_gold"].
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("need_time", jsonData["changeRace"]["need_time"].ToString());
        dictionary.Add("need_gold", jsonData["changeRace"]["need_gold"].ToString());
        DataMgr.Instance.configbyServer.Add("changeRace", dictionary);
        Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
        dictionary2.Add("AdvanceFinishTime", jsonData["OTHER_STRUCT"]["AdvanceFinishTime"].ToString());
        string value = jsonData["OTHER_STRUCT"]["AdvanceFinishTime"].ToString();
      
        DataMgr.Instance.InitHeroSpeed = int.Parse(jsonData["InitHeroSpeed"].ToString());
        // Keeps the whole vip_point subtree as raw JsonData; it is not parsed here.
        DataMgr.Instance.VipJsonData = jsonData["vip_point"];

        // Read as long, unlike the int and float fields around it.
        DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost = long.Parse(jsonData["UNION_STRUCT"]["Union_Castle_Money_Need"].ToString());
        DataMgr.Instance.AlliaCasDataMgr.Donate_Gold_Ctri = float.Parse(jsonData["league_donation"]["GoldContribute"].ToString());
        DataMgr.Instance.AlliaCasDataMgr.Donate_Gold_Mony = float.Parse(jsonData["league_donation"]["GoldUMoney"].ToString());

        DataMgr.Instance.AlliaCasDataMgr.Donate_Silver_Ctri = float.Parse(jsonData["league_donation"]["SilverContribute"].ToString());

        DataMgr.Instance.AlliaCasDataMgr.Donate_Spice_UBoom = float.Parse(jsonData["league_donation"]["SpiceUBoom"].ToString());
        DataMgr.Instance.AlliaCasDataMgr.Donate_Spice_Ctri = float.Parse(jsonData["league_donation"]["SpiceContribute"].ToString());
        DataMgr.Instance.AlliaCasDataMgr.Donate_Indenture_Ctri = float.Parse(jsonData["league_donation"]["IndentureContribute"].ToString());
        DataMgr.Instance.AlliaCasDataMgr.Donate_Manuscript_Ctri = float.Parse(jsonData["league_donation"]["ManuscriptContribute"].ToString());

        // The integer is divided by 100f, so a server value of 250 is stored as 2.5.
        DataMgr.Instance.AlliaCasDataMgr.SysLeagueTechAdd = int.Parse(jsonData["SysLeagueTechAdd"].ToString()) / 100f;
        DataMgr.Instance.AlliaCasDataMgr.RefreshUnionSysTechGold = int.Parse(jsonData["RefreshUnionSysTechGold"].ToString());


        DataMgr.Instance.AlliaCasDataMgr.Price_Refresh_Time = int.Parse(jsonData["RefreshPriceTime"].ToString());

        DataMgr.Instance.spySpeed = float.Parse(jsonData["SpySpeed"].ToString());
        DataMgr.Instance.BuyGrowthFundLimit = int.Parse(jsonData["BuyGrowthFundLimit"].ToString());

        // If LeagueRebuildCD is absent, no default is assigned and the previous value stays.
        if (jsonData.Contains("LeagueRebuildCD"))
        {
            DataMgr.Instance.AlliaCasDataMgr.Caslte_Can_ReBuild_Time = int.Parse(jsonData["LeagueRebuildCD"].ToString());
        }

        // A missing leftEquipLevel only logs a warning; EquipLeftLimit keeps its previous value.
        if (jsonData.Contains("leftEquipLevel"))
        {
            DataMgr.Instance.EquipLeftLimit = int.Parse(jsonData["leftEquipLevel"].ToString());
        }
        else
        {
            Log.W("s2c_get_config_response 服务器 leftEquipLevel");
        }

		// If the server omits SelectRaceLevel, the client uses 5.
		if (jsonData.Contains("SelectRaceLevel"))
		{
			DataMgr.Instance.SelectRaceLevel = int.Parse(jsonData["SelectRaceLevel"].ToString());
		}
		else 
		{
			DataMgr.Instance.SelectRaceLevel = 5;
		}

        if (jsonData.Contains("rightEquipLevel"))
        {
            DataMgr.Instance.EquipRightLimit = int.Parse(jsonData["rightEquipLevel"].ToString());
        }
        else
        {
            Log.W("s2c_get_config_response 服务器 rightEquipLevel");
        }

        // Only OpenLevel is read, so when MShopCfg is present it must contain OpenLevel.
        if (jsonData.Contains("MShopCfg"))
        {
            DataMgr.Instance.MySticalShop = int.Parse(jsonData["MShopCfg"]["OpenLevel"].ToString());
        }

        if (jsonData.Contains("BossDistanceLimit"))
        {
            DataMgr.Instance.BossDistanceLimit = int.Parse(jsonData["BossDistanceLimit"].ToString());
        }

        // If the server omits these keys, the second city falls back to level 15 and the third to
        // level 21.
        if (jsonData.Contains("CreateSecondCityLevel"))
        {
            DataMgr.Instance.SecondCastleLevel = int.Parse(jsonData["CreateSecondCityLevel"].ToString());
        }
        else
        {
            DataMgr.Instance.SecondCastleLevel = 15;
        }

        if (jsonData.Contains("CreateThirdCityLevel"))
        {
            DataMgr.Instance.ThirdCastleLevel = int.Parse(jsonData["CreateThirdCityLevel"].ToString());
        }
        else
        {
            DataMgr.Instance.ThirdCastleLevel = 21;
        }

        ChatSytemData.Instance.chatLimit.chat_level = int.Parse(jsonData["chat"]["chat_level"].ToString());
        ChatSytemData.Instance.chatLimit.chat_check_time = int.Parse(jsonData["chat"]["chat_check_time"].ToString());
        ChatSytemData.Instance.chatLimit.chat_check_limit = int.Parse(jsonData["chat"]["chat_check_limit"].ToString());

        // Only slots 1 to 3 of UnlockPosLevelData are written here; slot 0 is left untouched.
        DataMgr.Instance.UnlockPosLevelData[1] = int.Parse(jsonData["relicData"]["FirstRelicWorship"].ToString());
        DataMgr.Instance.UnlockPosLevelData[2] = int.Parse(jsonData["relicData"]["SecondRelicWorship"].ToString());
        DataMgr.Instance.UnlockPosLevelData[3] = int.Parse(jsonData["relicData"]["ThreeRelicWorship"].ToString());
        SystemDataMgr.Instance.ReformSystemTime = int.Parse(jsonData["systemData"]["ReformSystemTime"].ToString());

        // The black-forest rectangle corners and SnowValue are stored as statics on
        // March_Time_Compute before the Init call at the end of Parse.
        March_Time_Compute.LBX = int.Parse(jsonData["black_forest"]["LeftBottomX"].ToString());
        March_Time_Compute.LBY = int.Parse(jsonData["black_forest"]["LeftBottomY"].ToString());
        March_Time_Compute.RUX = int.Parse(jsonData["black_forest"]["RightUpX"].ToString());
        March_Time_Compute.RUY = int.Parse(jsonData["black_forest"]["RightUpY"].ToString());
        March_Time_Compute.SnowValue = float.Parse(jsonData["black_forest"]["SnowValue"].ToString());

        // The maximum contribution is passed through UpdateMaxContribute instead of being assigned
        // directly.
        DataMgr.Instance.LeagueData.HelpRewards.UpdateMaxContribute(int.Parse(jsonData["help_reward"]["Max_Contribute"].ToString()));

        DataMgr.Instance.Relic_Rich_Count = int.Parse(jsonData["relicData"]["RichCount"].ToString());
        SevenDayData.Instance.FinishDays = int.Parse(jsonData["SevenDays"]["FinishDays"].ToString());
        SevenDayData.Instance.GetDays = int.Parse(jsonData["SevenDays"]["GetDays"].ToString());
        SevenDayData.Instance.OpenActivity = int.Parse(jsonData["SevenDays"]["StartLevel"].ToString());

        NetMgr.Instance.UIMsgActivity.SignLevelNeed = int.Parse(jsonData["SignLevelNeed"].ToString());
        NetMgr.Instance.UIMsgActivity.FirstChargeLevelNeed = int.Parse(jsonData["FirstPayLevelNeed"].ToString());

        KindomSceneMgr.Instance.m_Mass_Need_Target = int.Parse(jsonData["LeagueCastleMoveDis"].ToString());

        DataMgr.Instance.TaskMgr.Low_Level = int.Parse(jsonData["NewbieInfo"]["NewbieLevel"].ToString());
        DataMgr.Instance.TaskMgr.Low_second = int.Parse(jsonData["NewbieInfo"]["NewbieInterval"].ToString());

        DataMgr.Instance.TaskMgr.High_Level = int.Parse(jsonData["NewbieInfo"]["OlderLevel"].ToString());
        DataMgr.Instance.TaskMgr.High_second = int.Parse(jsonData["NewbieInfo"]["OlderInterval"].ToString());

        AreaNodeData.Instance.ZoneMinContribution = long.Parse(jsonData["ZoneData"]["ZoneMinContribution"].ToString());

        // Both yaw limits are divided by 1000f, so 45000 becomes 45.0.
        CameraWorldMap.Instance.m_Maxidealxaw = int.Parse(jsonData["WorldMapInfo"]["WorldmapCameraXaw"].ToString()) / 1000f;
        CameraWorldMap.Instance.m_Maxidealyaw = int.Parse(jsonData["WorldMapInfo"]["WorldmapCameraYaw"].ToString()) / 1000f;

        UIActiviteCenter.cachingDelayTime = int.Parse(jsonData["client_const"]["ActivePictureInterVal"].ToString());

        // UpdateProperty receives the property type, the current DKLS value and the new parsed
        // value.
        if(jsonData.Contains("dkls"))
            DataMgr.Instance.UpdateProperty(DataPropertyType.DKLSType, DataMgr.Instance.DKLS, int.Parse(jsonData["dkls"].ToString()));

        // The whole gamble subtree is handed to the casino data parser.
        if(jsonData.Contains("gamble"))
            DataMgr.Instance.GambleCasinoData.ParseCasinoData(jsonData["gamble"]);   

        // When HERO_STRUCT is present, Hero_Confinement_Time must exist inside it.
        if(jsonData.Contains("HERO_STRUCT"))
            UIPrisonMsg.TotalTime = long.Parse(jsonData["HERO_STRUCT"]["Hero_Confinement_Time"].ToString());

        if(jsonData.Contains("ShopCD"))
            AllianceShopMgr.Instance.GroupPurchaseMaxTime = int.Parse(jsonData["ShopCD"].ToString());


        // WorkshopRefreshTime changes here only when both MillData and MinIntervalTime are
        // present; otherwise the zero check below may fill it in.
        if (jsonData.Contains("MillData"))
        {
            JsonData MillData = jsonData["MillData"];
            if (MillData.Contains("MinIntervalTime")) {
                DataMgr.Instance.UserData.WorkshopRefreshTime = int.Parse(MillData["MinIntervalTime"].ToString());
            }
        }
        // A missing GetTrainArmyMinValue is logged as an error and replaced with 100.
        if (jsonData.Contains("GetTrainArmyMinValue"))
        {
            DataMgr.Instance.UserData.GetTrainArmyMinValue = int.Parse(jsonData["GetTrainArmyMinValue"].ToString());
        }
        else
        {
            Log.ETag("config", "no json Data GetTrainArmyMinValue client default 100");
            DataMgr.Instance.UserData.GetTrainArmyMinValue = 100;
        }
        
        // This check runs after the MillData block, so a missing key and an explicit server value
        // of 0 both end as 600; a non-zero value left from an earlier Parse is kept.
        if (DataMgr.Instance.UserData.WorkshopRefreshTime == 0) {
            Log.ETag("config", "no json Data MillData MinIntervalTime client default 600");
            DataMgr.Instance.UserData.WorkshopRefreshTime = 600;
        }
        // Init runs last, after every static it shares with this method has been assigned.
        March_Time_Compute.Init();
        return true;
    }
     
}
