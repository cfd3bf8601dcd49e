using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The research: the academy's land opens the technology tree with the server's levels, a
    /// tech's details show its needs, research starts on the academy's timer, and a speed-up item
    /// finishes it and raises the tech's level.
    /// </summary>
    public class ResearchTests
    {
        private const string Tree = Root + "UITechnology/Mid/DragPanel/Panel/Grid/";
        private const string Details = Root + "UITechnologyDetails/";
        // The research's row in the main screen's list of the city's queues: its timer.
        private const string Queue = Root + "UIMainMenu/TimeBarList/Grid/Develop/root/Lbl_num";

        private static void OpenTree(GameSession session)
        {
            for (int i = 0; i < 500 && (DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 31) == null
                || DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 31).Build == null); i++)
            {
                session.Host.Frame();
            }
            session.Click("MainCity_2.0/CityBuild/land31");
            Assert.Equal("Academy Lv.1", Text(Root + "UITouchPanel/Popup/bm_Build/lbl_Name"));
            session.Click(Root + "UITouchPanel/Popup/BtnRoot/research", 60);
        }

        [Fact]
        public void AcademyOpensTheTreeAndResearchRunsOnItsTimerUntilASpeedUpFinishesIt()
        {
            using (var session = new GameSession("researcher"))
            {
                OpenTree(session);
                Assert.Equal("1/3", Text(Tree + "10101/main_bg/lbl_Lv"));
                Assert.Equal("0/2", Text(Tree + "10201/main_bg/lbl_Lv"));

                // Hull Armour needs Shipbuilding Lv.2: the code's own refusal.
                session.Click(Tree + "10201/main_bg");
                Assert.Equal(I18N.T("city_info_7"), Text(Details + "Upper_bg/Lbl_warning"));
                Assert.False(GameObject.Find(Details + "Upper_bg/Btn_Item1/btn_develop").GetComponent<UIButton>().isEnabled);
                session.Click(Details + "Top/btn_Return", 10);
                // Fishing Fleets needs more food than the city has.
                session.Click(Tree + "10202/main_bg");
                Assert.Equal(I18N.T("city_info_8"), Text(Details + "Upper_bg/Lbl_warning"));
                session.Click(Details + "Top/btn_Return", 10);

                // Shipbuilding's next level: its needs, then the research starts on the academy's timer.
                session.Click(Tree + "10101/main_bg");
                Assert.Equal("Shipbuilding", Text(Details + "Top/lbl_Title"));
                Assert.Equal(UIUsefulTool.FormatTimeStr(120), Text(Details + "Upper_bg/Btn_Item/Lbl_Originally_Time"));
                session.Click(Details + "Upper_bg/Btn_Item1/btn_develop");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Technology));
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Develop);
                Assert.True(bar.IsBusy);
                Assert.Equal(1010102, bar.TechInfo.ID);
                Assert.Equal(120, bar.Seconds);
                Assert.Equal(31, bar.BuildInfos[0].LandID);
                Assert.InRange(System.TimeSpan.Parse(Text(Queue)).TotalSeconds, 110, 120);

                // The tree shows the running research; its speed-up uses the bag's speed-up item.
                OpenTree(session);
                Assert.Equal("Shipbuilding", Text(Root + "UITechnology/Upper/BarUpper_BG/ProgressBar/lbl_Name"));
                session.Click(Tree + "10101/main_bg");
                session.Click(Details + "Upper_bg/Btn_Item2/btn_speedup");
                session.Click(Root + "UISpeedUp/ListBg/ItemPanel/Grid/10101/UseButton");
                // The item is longer than the time left: the code asks first.
                session.Click("MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/Btn_Speed");
                // The speed-up's answers finish it (they may take their time on a busy machine).
                Assert.True(session.FramesUntil(() => DataMgr.Instance.TechMgr.GetCityTechInfo(10101).Level == 2, 600), "the speed-up did not finish the research");
                CityTechInfo tech = DataMgr.Instance.TechMgr.GetCityTechInfo(10101);
                Assert.Equal((int)ResearchState.RESEARCH_FINISH, tech.ReseState);
                Assert.Equal(4, ItemMgr.Instance.GetHaveCountByItemID_Bag(10101));
                // The finished bar leaves the academy's land: its tap opens the panel again.
                OpenTree(session);
                Assert.Equal("2/3", Text(Tree + "10101/main_bg/lbl_Lv"));

                // Hull Armour's need is met now: its details no longer refuse it.
                session.Click(Tree + "10201/main_bg");
                Assert.Equal("Hull Armour", Text(Details + "Top/lbl_Title"));
                Assert.False(GameObject.Find(Details + "Upper_bg").transform.Find("Lbl_warning").gameObject.activeSelf);

                // The second research runs on the academy's land in place of the finished one.
                session.Click(Details + "Upper_bg/Btn_Item1/btn_develop");
                bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Develop);
                Assert.True(bar.IsBusy);
                Assert.Equal(1020101, bar.TechInfo.ID);
                Assert.Equal(31, bar.BuildInfos[0].LandID);
                // The main screen's list shows its own timer.
                Assert.InRange(System.TimeSpan.Parse(Text(Queue)).TotalSeconds, bar.Seconds - 10, bar.Seconds);

                // Its speed-up finishes it too: Hull Armour's first level, the academy's land idle again.
                OpenTree(session);
                Assert.Equal("Hull Armour", Text(Root + "UITechnology/Upper/BarUpper_BG/ProgressBar/lbl_Name"));
                session.Click(Tree + "10201/main_bg");
                session.Click(Details + "Upper_bg/Btn_Item2/btn_speedup");
                session.Click(Root + "UISpeedUp/ListBg/ItemPanel/Grid/10101/UseButton");
                session.Click("MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/Btn_Speed");
                Assert.True(session.FramesUntil(() => DataMgr.Instance.TechMgr.GetCityTechInfo(10201).Level == 1, 600), "the speed-up did not finish Hull Armour");
                Assert.False(DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Develop).IsBusy);
            }
        }

        [Fact]
        public void FishingFleetsFinishedAtItsLastLevelStillOpensTheAcademyAndItsDetailsShowItsBonus()
        {
            // Food enough for Fishing Fleets (9,000).
            using (var session = new GameSession("fisher", state => state["responses"]["s2c_castle_resourece_response"]["food"]["res_current_value"] = 10000))
            {
                OpenTree(session);
                session.Click(Tree + "10202/main_bg");
                Assert.Equal("--", Text(Details + "Mid/BG1/Lbl_Info2"));
                Assert.Equal("5%", Text(Details + "Mid/BG2/Lbl_Info4"));
                session.Click(Details + "Upper_bg/Btn_Item1/btn_develop");
                OpenTree(session);
                session.Click(Tree + "10202/main_bg");
                session.Click(Details + "Upper_bg/Btn_Item2/btn_speedup");
                session.Click(Root + "UISpeedUp/ListBg/ItemPanel/Grid/10101/UseButton");
                session.Host.Command("click MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/Btn_Speed");
                // Its answers come on slow frames (a busy machine), in each of which the bar's own second ticks over.
                for (int i = 0; i < 6 && DataMgr.Instance.TechMgr.GetCityTechInfo(10202).Level == 0; i++)
                {
                    System.Threading.Thread.Sleep(1100);
                    session.Host.Frame();
                }
                Assert.True(session.FramesUntil(() => DataMgr.Instance.TechMgr.GetCityTechInfo(10202).Level == 1, 600), "the speed-up did not finish Fishing Fleets");

                OpenTree(session);
                Assert.Equal("1/1", Text(Tree + "10202/main_bg/lbl_Lv"));
                session.Click(Tree + "10202/main_bg");
                Assert.Equal("5%", Text(Details + "Mid/BG1/Lbl_Info2"));
                Assert.Equal("--", Text(Details + "Mid/BG2/Lbl_Info4"));
            }
        }

        [Fact]
        public void MoreMenuOpensThePoliciesWithTheirExplanationAndTheTechnologyTree()
        {
            using (var session = new GameSession("scholar"))
            {
                const string More = Root + "UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/btnTypeItem(Clone)/table/";
                session.FramesUntil(() => SystemDataMgr.Instance.systemData != null, 500);
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "10", 60);
                Assert.Equal(I18N.T("system_12"), Text(Root + "UISystemResearch/Top/Titile/lbl_Titile"));
                session.Click(Root + "UISystemResearch/Top/explain", 60);
                Assert.Equal("About Policies", Text(Root + "UISystemExplain/Title/lbl_Title"));
                Assert.StartsWith("1、" + I18N.T("help_zhidu_06"), Text(Root + "UISystemExplain/Detial_Grid/DetialPanel/Grid/bottom/Label"));
                session.Click(Root + "UISystemExplain/Title/btn_Back", 10);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_System_Explain));
                session.Click(Root + "UISystemResearch/Top/Btn_Return", 10);

                // The research row opens the academy's tree with the server's levels.
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "8", 60);
                Assert.Equal("1/3", Text(Tree + "10101/main_bg/lbl_Lv"));
            }
        }
    
        [Fact]
        public void SchoolOpensThePoliciesWhoseAdoptionAndFocusTheServerAnswers()
        {
            using (var session = new GameSession("reformer"))
            {
                const string Policies = Root + "UISystemTree/Tab_System/Darg_panel/Panel/table/";
                const string Pop = Root + "UISystemPop/bg_pop/";
                for (int i = 0; i < 500 && SystemDataMgr.Instance.systemData == null; i++)
                {
                    session.Host.Frame();
                }
                session.Click("MainCity_2.0/CityBuild/land32");
                Assert.Equal("School Lv.1", Text(Root + "UITouchPanel/Popup/bm_Build/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/policy");
                Assert.Equal(I18N.T("policies_name_city_1"), Text(Root + "UISystemResearch/Bottom/Icon_left/Lbl"));

                // The government list: the server's adopted council, the standing army still open.
                session.Click(Root + "UISystemResearch/Mid/Icon_zhuangshi");
                Transform rows = GameObject.Find(Root + "UISystemCountry/View/view/Mid").transform;
                Assert.Equal(3, rows.childCount);
                Assert.Equal(I18N.T("policies_name_51"), rows.GetChild(0).Find("Label_Title").GetComponent<UILabel>().text);
                Assert.True(rows.GetChild(0).Find("Btn_Research").GetComponent<UIButton>().isEnabled);
                Assert.False(rows.GetChild(1).Find("Btn_Research").GetComponent<UIButton>().isEnabled);
                // The standing army is focused from its row: on the server's answer the list's highlight moves to it.
                session.Click(Root + "UISystemCountry/View/view/Mid/" + rows.GetChild(0).name + "[1]/Btn_Research");
                session.Click(Pop + "Top/Btn_Focus");
                Assert.Equal(new[] { true, false, false }, Enumerable.Range(0, 3)
                    .Select(i => rows.GetChild(i).Find("IconBox/Icon_picture/FX_UI021").gameObject.activeSelf).ToArray());
                // It is adopted from its row: on the server's answer the list shows it adopted.
                session.Click(Pop + "Bottom/Btn_right");
                Assert.Equal(3, rows.childCount);
                Transform army = rows.GetChild(2);
                Assert.Equal(I18N.T("policies_name_51"), army.Find("Label_Title").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T("system_22"), army.Find("Btn_Research/Lbl_NEW").GetComponent<UILabel>().text);
                Assert.False(army.Find("Btn_Research").GetComponent<UIButton>().isEnabled);
                session.Click(Root + "UISystemCountry/Top/Btn_Return", 10);

                // The freedom tree with the server's levels.
                session.Click(Root + "UISystemResearch/Bottom/Icon_left");
                Assert.Equal("1/3", Text(Policies + "101/Icon_box/Lbl_num"));
                Assert.Equal("0/2", Text(Policies + "201/Icon_box/Lbl_num"));

                // Open Ports needs Free Markets Lv.2: the code names it and refuses.
                session.Click(Policies + "201/Icon_box/research");
                Assert.Contains(I18N.T("policies_name_11"), Text(Pop + "Bottom/Lbl_red"));
                Assert.False(GameObject.Find(Pop + "Bottom/Btn_right").GetComponent<UIButton>().isEnabled);
                session.Click(Root + "UISystemPop/Bg_Mask", 10);

                // Free Markets' next level is adopted: the server's answer raises it in the tree.
                session.Click(Policies + "101/Icon_box/Icon_picture");
                Assert.Equal(I18N.T("policies_name_11"), Text(Pop + "Top/Lbl_title"));
                session.Click(Pop + "Bottom/Btn_right");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_System_Pop));
                Assert.Equal("2/3", Text(Policies + "101/Icon_box/Lbl_num"));
                Assert.Contains(1102, SystemDataMgr.Instance.systemData.systemDatas);

                // Town Charters becomes the focus.
                session.Click(Policies + "102/Icon_box/research");
                session.Click(Pop + "Top/Btn_Focus");
                Assert.Equal(1301, SystemDataMgr.Instance.systemData.target_system);
                UIData notify = UIMgr.Instance.GetPage(EUIPage.UI_Notify);
                Assert.Contains(notify.UIGo.GetComponentsInChildren<UILabel>(true),
                    l => l.text == string.Format(I18N.T("policies_tips_1"), I18N.T("policies_name_13")));

                // Its adoption, open to the client, the server refuses for too little culture:
                // the code's own message, and Town Charters stays unadopted.
                session.Click(Pop + "Bottom/Btn_right");
                Assert.True(Notified("policies_tips_4"));
                Assert.Equal("0/1", Text(Policies + "102/Icon_box/Lbl_num"));
                Assert.DoesNotContain(1301, SystemDataMgr.Instance.systemData.systemDatas);
            }
        }
    
        [Fact]
        public void SchoolsGovernmentListReformsToAnAdoptedGovernmentOnItsTimer()
        {
            using (var session = new GameSession("reformer"))
            {
                const string School = Root + "UISystemSchool/Bottom/Left_info/";
                session.FramesUntil(() => SystemDataMgr.Instance.systemData != null, 500);
                session.Click("MainCity_2.0/CityBuild/land32");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/reform", 60);
                Assert.Equal(string.Format(I18N.T("system_2"), I18N.T("policies_name_41")), Text(School + "Top/Lbl"));
                session.Click(School + "Btn_l", 60);

                // The current government can't be chosen again; the other adopted one offers its reform.
                Transform rows = GameObject.Find(Root + "UISystemCountry/View/view/Mid").transform;
                Assert.Equal(I18N.T("system_7"), rows.GetChild(0).Find("Btn_Research/Lbl_NEW").GetComponent<UILabel>().text);
                Assert.False(rows.GetChild(0).Find("Btn_Research").GetComponent<UIButton>().isEnabled);
                Assert.Equal(I18N.T("policies_name_42"), rows.GetChild(1).Find("Label_Title").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T("system_btn_1"), rows.GetChild(1).Find("Btn_Research/Lbl_NEW").GetComponent<UILabel>().text);
                session.Click(Root + "UISystemCountry/View/view/Mid/item(Clone)[2]/Btn_Research");
                Assert.Equal(string.Format(I18N.T("system_24"), 24), Text(Root + "UIReformSystemPop/Bg_pop/Lbl_info"));

                // The server's answer starts the reform: the pages close, the notice shows and
                // the school's government panel counts the reform down in place of its button.
                session.Click(Root + "UIReformSystemPop/Bg_pop/Btn_right", 20);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_System_Reform));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_System_Country));
                Assert.True(Notified("policies_tips_3"));
                Assert.Equal(2, SystemDataMgr.Instance.systemData.interiorDatas.Find(d => d.system_id == 4201).system_active);
                Assert.Equal(UIUsefulTool.FormatTimeStr(3600), Text(School + "Lbl"));
                Assert.False(GameObject.Find(Root + "UISystemSchool/Bottom").transform.Find("Left_info/Btn_l").gameObject.activeSelf);
            }
        }

        [Fact]
        public void MainMenusOnlineChestShowsItsRewardWhichATapClaimsAndTheNextCountdownStarts()
        {
            using (var session = new GameSession("onliner"))
            {
                const string Pop = Root + "UISystemOnLine/panel/Icon_item/";
                // The server's chest is ready: the main menu offers it.
                Assert.Equal(I18N.T("dragon_gift_7"), Text(Root + "UIMainMenu/Top/Treasure_Line/lbl_Time"));
                session.Click(Root + "UIMainMenu/Top/Treasure_Line");
                Assert.Equal(I18N.T("item_name_10101"), Text(Pop + "Lbl"));
                Assert.Equal("x2", Text(Pop + "Lbl2"));

                // The tap claims it; the popup closes and the server's next chest counts down on the main menu.
                session.Click(Root + "UISystemOnLine/bg", 90);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_System_OnLine));
                Assert.Equal(1, TickMgr.Instance.onLineBox.itemcount);
                Assert.Null(GameObject.Find(Root + "UIMainMenu/Top/Treasure_Line"));
                Assert.StartsWith(UIUsefulTool.FormatTimeStr(3599).Substring(0, 5), Text(Root + "UIMainMenu/Top/Treasure_Line2/lbl_Time"));
            }
        }

        [Fact]
        public void ServersAnnouncementScrollsOnTheBannerForItsPassesAndTheWorldBossNoticeFollows()
        {
            // The server pushes an announcement and a world boss's notice after the city's buildings.
            using (var session = new GameSession("herald", state => state["notifies"]["s2c_tile_build_response"] = JObject.Parse(
                "{'s2c_system_announcement_ntf': {'content': 'The harvest festival starts at noon.', 'speed': 6000, 'times': 2, 'interval': 1000},"
                + " 's2c_WorldBoss_Notify': {'notify_type': 1, 'key': 'world_boss_notice_1', 'speed': 3, 'times': 1, 'interval': 1}}")))
            {
                const string Banner = Root + "UISystemMargin/TopBg";
                // The banner scrolls the announcement.
                Assert.True(session.FramesUntil(() => UIMgr.Instance.GetPage(EUIPage.UI_System_Margin) != null, 300));
                Assert.Equal("The harvest festival starts at noon.", Text(Banner + "/lbl_Title"));
                Transform label = GameObject.Find(Banner + "/lbl_Title").transform;
                float x = label.localPosition.x;
                session.Host.Frames(10);
                Assert.True(label.localPosition.x < x);

                // It hides between its two passes, then closes; the world boss's notice, queued
                // behind it, takes the banner and closes after its one pass.
                Transform bg = label.parent;
                Assert.True(session.FramesUntil(() => !bg.gameObject.activeSelf, 400));
                Assert.True(session.FramesUntil(() => GameObject.Find(Banner + "/lbl_Title") != null
                    && Text(Banner + "/lbl_Title") == I18N.T("world_boss_notice_1"), 400));
                Assert.True(session.FramesUntil(() => UIMgr.Instance.GetPage(EUIPage.UI_System_Margin) == null, 300));
                // The notice also stands in the kingdom's chat under the world boss's name.
                Assert.Contains(ChatSytemData.Instance.ChatMessageList,
                    c => c.role_name == I18N.T("world_boss_20") && c.chatInfo == I18N.T("world_boss_notice_1"));
            }
        }
    }
}
