using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// A rally on another lord's castle from the kingdom map: a lord of an alliance picks the rally's
    /// time and troops, and the rally screen lists the leader's march with its troops and time; an
    /// ally's rally from the alliance's war screen, joined with the troops it can take and a speed-up item.
    /// </summary>
    public class RallyTests
    {
        [Fact]
        public void RallyOnACastleShowsTheLeadersMarchInTheRallyScreen()
        {
            // A lord of level 6, who can found an alliance; the rest of the start data as it is.
            using (var session = new GameSession("rallier", state =>
            {
                state["responses"]["s2c_playerinfo_response"]["role_info"]["level"] = 6;
                // Two of the items that send a rally off early.
                ((JArray)state["responses"]["s2c_getplayeritem_response"]["ItemGroup"]).Add(JObject.Parse(@"{""Item_Id"": 43211, ""Item_count"": 2}"));
                // A second after the rally starts, the server tells of an ally's join: Corwin's 800.
                state["notifies"]["c2s_Create_Mass_response"] = JObject.Parse(@"{""c2s_Get_Mass_response"": {""delay"": 1, ""mass_info"": {
                    ""mass_info"": {""mass_id"": 8001, ""left_time"": 1799, ""allow_army"": 5000, ""cur_army"": 900, ""castle"": {""userID"": ""{user_id}""}, ""target"": {""Ptype"": 2, ""castle_info"": {""userName"": ""Osric""}}},
                    ""march_info"": [{""userID"": ""{user_id}"", ""march_id"": 9301, ""Mtype"": 11, ""Alist"": [{""AID"": 101, ""ACount"": 25}, {""AID"": 201, ""ACount"": 75}]},
                        {""userID"": 30003, ""userName"": ""Corwin"", ""march_id"": 9401, ""Mtype"": 14, ""Alist"": [{""AID"": 101, ""ACount"": 800}]}]}}}");
            }))
            {
                AllianceTests.Found(session);
                Assert.True(DataMgr.Instance.LeagueData.SelfLeagueID > 0, "no alliance");

                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                KingdomMapTests.Tap(session, 253, 248);
                session.Click(KingdomMapTests.Panel + "BtnRoot/buildup", 30);
                Assert.Equal(string.Format(I18N.T("mass_3"), 30), Text(Root + "UISelectBattleMassTimer/POP_bg/Btn_Grid/30/Label"));
                session.Click(Root + "UISelectBattleMassTimer/POP_bg/Btn_Grid/30", 60);
                Assert.Equal(1800, BattleMassDataMgr.Instance.MassLastTimer);

                // Two kinds: 25 spearmen and 75 archers, none of the others the preparation offers.
                const string Grid = Root + "UImarchPrepare/Mid/SoldierPanel/InfoPanel/Bg/ScrollView/Grid/";
                session.Host.Command("type " + Grid + "101/NumSlider/spr_Input 25");
                session.Host.Command("type " + Grid + "201/NumSlider/spr_Input 75");
                session.Host.Command("type " + Grid + "10001/NumSlider/spr_Input 0");
                session.Host.Command("type " + Grid + "10002/NumSlider/spr_Input 0");
                session.Host.Frames(10);
                session.Click(Root + "UImarchPrepare/Mid/Btn_March", 60);

                Assert.Null(GameObject.Find(Root + "UImarchPrepare"));
                const string Mass = Root + "UIBattleMass/";
                Assert.Equal("rallier", Text(Mass + "Top_info/Info/Top/Lbl_name"));
                Assert.Equal("Osric", Text(Mass + "Top_info/Info/Lbl_targetName"));
                Assert.Equal("Osric's Hold", Text(Mass + "Top_info/Info/Lbl_cityname"));
                // The rally's answer holds the time and the troops chosen.
                Assert.Equal(1800, BattleMassDataMgr.Instance.JoinBattleMassTimer.totalTimer);
                Assert.Equal("100/5,000", Text(Mass + "Top_info/Info/Bar_left/Lbl_num"));
                // The rally's list: the leader's march first, with the alliance's tag and its troops.
                const string First = Mass + "Drag_panel/Grid/Item(Clone)/massInfo/";
                Assert.Equal("1", Text(First + "Lbl_order"));
                Assert.Equal("(MNW)rallier", Text(First + "Lbl_name"));
                Assert.Equal(I18N.T("mass_23") + ":100", Text(First + "Lbl_Dispatch"));

                // The ally's join: the open rally counts its troops and lists it second.
                Assert.True(session.FramesUntil(() => Text(Mass + "Top_info/Info/Bar_left/Lbl_num") == "900/5,000", 3000), "the ally's troops are not counted");
                Transform second = GameObject.Find(Mass + "Drag_panel/Grid").transform.GetChild(1).Find("massInfo");
                Assert.Equal("2", second.Find("Lbl_order").GetComponent<UILabel>().text);
                Assert.Equal("(MNW)Corwin", second.Find("Lbl_name").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T("mass_23") + ":800", second.Find("Lbl_Dispatch").GetComponent<UILabel>().text);

                // Attacking at once needs an item for each five minutes left, six here: two are too few.
                session.Click(Mass + "Top_info/Info/Btn_attack", 60);
                Assert.Equal("/6", Text(Root + "UIUserBattleMassItem/Attack_bg/Bottom_info/Icon_Box/Lbl_info"));
                session.Click(Root + "UIUserBattleMassItem/Attack_bg/Btn_attack", 30);
                Assert.True(NotifiedText(I18N.T("prompt_info_9")), "no notice of the missing items");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Battle_Mass_User_Item));
            }
        }

        [Fact]
        public void JoiningAnAlliesRallyFromTheWarScreensRallyListSendsTheTroopsTheRallyCanTake()
        {
            using (var session = new GameSession("rallyjoiner", "alliance_member.json"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Alliance", 90);
                session.Click(Root + "UIAllianceCity/Top/AllianceFlag/Icon_Flag", 60);
                session.Click(Root + "UIAllianceMain/AllMain/Mid/Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_War", 60);

                // The alliance's rallies: Corwin's on Brand, with the troops it holds of those it takes.
                const string Row = Root + "UIAlliance_war/Drag_panel/Mass/Grid/8101/";
                Assert.Equal(I18N.T("union_battle_22") + "(SLV)Corwin", Text(Row + "Lbl_Sponsor"));
                Assert.Equal(I18N.T("union_battle_23") + "(OAK)Brand", Text(Row + "Lbl_Targert"));
                Assert.Equal(I18N.T("union_battle_24") + "4,800/5,000", Text(Row + "Bar_left/Lbl_num"));
                session.Click(Row, 60);

                // The rally: its leader's march first, then the free places to join.
                Transform rows = GameObject.Find(Root + "UIBattleMass/Drag_panel/Grid").transform;
                Assert.Equal("(SLV)Corwin", rows.GetChild(0).Find("massInfo/Lbl_name").GetComponent<UILabel>().text);
                session.Click(Root + "UIBattleMass/Drag_panel/Grid/Item(Clone)[2]/Btn_join", 60);
                const string Input = Root + "UImarchPrepare/Mid/SoldierPanel/InfoPanel/Bg/ScrollView/Grid/101/NumSlider/spr_Input ";

                // More than the 200 the rally can still take: the preparation holds it to 200.
                session.Host.Command("type " + Input + "300");
                session.Host.Frames(10);
                Assert.Equal("200/", Text(Root + "UImarchPrepare/Top/Number/curNum"));

                // Ninety archers alone.
                session.Host.Command("type " + Input + "0");
                session.Host.Command("type " + Input.Replace("/101/", "/201/") + "90");
                session.Host.Frames(10);
                Assert.Equal("90/", Text(Root + "UImarchPrepare/Top/Number/curNum"));

                // A speed-up item picked and the picker closed unconfirmed: opened again, the other item
                // can be picked, and its count is what the join takes.
                const string Prop = Root + "UImarchPrepare/Mid/hereItemPos/battleMass/Btn_prop";
                const string Items = Root + "UIUserBattleMassItem/POP_bg/Mid_info/itemScroll/grid/item(Clone)";
                session.Click(Prop, 60);
                session.Click(Items + "/Icon_abb", 10);
                session.Click(Root + "UIUserBattleMassItem/POP_bg/Bottom_btn/close", 30);
                session.Click(Prop, 60);
                session.Click(Items + "[2]/Icon_abb", 10);
                Assert.Equal("1", Player.Host.FindPath(Items + "[2]/Icon_kuang/Lbl_num").GetComponent<UILabel>().text);
                session.Click(Root + "UIUserBattleMassItem/POP_bg/Bottom_btn/sure", 30);
                Assert.Equal(43102, BattleMassDataMgr.Instance.ItemBattleMass.itemId);
                Assert.Equal(1, BattleMassDataMgr.Instance.ItemBattleMass.userItemNum);
                Assert.Equal("Rally Speed-up II", Text(Root + "UImarchPrepare/Mid/hereItemPos/battleMass/Lbl_name"));
                session.Click(Root + "UImarchPrepare/Mid/Btn_March", 60);
                Assert.Null(GameObject.Find(Root + "UImarchPrepare"));
                // The lord's march to the leader's castle takes a march line.
                BaseBar bar = DataMgr.Instance.AllBars.Find(b => b.Type == TimeQueueType.March && b.MarchBarInfo != null && b.MarchBarInfo.marchID == 9402);
                Assert.True(bar != null, "no march line for the join");
                Assert.Equal(march_Type.march_massing_go, bar.MarchBarInfo.MType);
                Assert.Equal(90, bar.MarchBarInfo.GetArmyNum());
                // The main screen's march line shows it: no march line left free.
                Assert.Equal(string.Format(I18N.T("progressbar_title_2"), 0, 1), Text(Root + "UIMainMenu/TimeBarList/Grid/March/root/Lbl_cate"));

                // The map follows his march, and its march list shows it with its troops.
                Assert.True(session.FramesUntil(() => GameObject.Find(Root + "UIKingdom/Wild/Btns/Btn_Troop") != null, 300), "the map does not follow the march");
                Assert.Equal(Scene_Type.Scene_KingDom, SceneMgr.Instance.Cur_Scene);
                session.Click(Root + "UIKingdom/Wild/Btns/Btn_Troop");
                const string Line = Root + "UImarchList/ListBg/ItemPanel/Grid/101/ItemGrid/9402/";
                Assert.Equal(I18N.T("union_157") + "90", Text(Line + "lbl_troop"));
                Assert.Equal(string.Format(I18N.T("march_management_3"), "K:1 X:252 Y:250"), Text(Line + "lbl_pos"));

                // The rally reopened from the war screen holds his row after the leader's.
                session.Click(Root + "UImarchList/Top/Btn_Return");
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Alliance", 90);
                session.Click(Root + "UIAllianceCity/Top/AllianceFlag/Icon_Flag", 60);
                session.Click(Root + "UIAllianceMain/AllMain/Mid/Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_War", 60);
                session.Click(Row, 60);
                Transform his = GameObject.Find(Root + "UIBattleMass/Drag_panel/Grid").transform.GetChild(1).Find("massInfo");
                Assert.Equal("(SLV)rallyjoiner", his.Find("Lbl_name").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T("mass_23") + ":90", his.Find("Lbl_Dispatch").GetComponent<UILabel>().text);
            }
        }
    }
}
