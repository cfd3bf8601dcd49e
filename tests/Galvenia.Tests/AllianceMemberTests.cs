/*
 * Drives the game client through its alliance screens by clicking UI paths under Root, then checks
 * labels, notices and the alliance data kept in DataMgr. Most tests start from Member, which loads
 * one saved state in which the account leads the alliance. Other tests start outside an alliance,
 * or rewrite the session's state through a callback before it runs. The state's "responses" and
 * "notifies" hold what the server answers, and several tests read their expected values from them.
 * OpenAllianceMain and Build are shared steps, and every path built from Main needs the alliance
 * main screen open first. Each test owns its session in a using block, so the session is disposed
 * when the test ends.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// A player in an alliance (the member state file: the leader of "Silver Lance"): the main screen's
    /// alliance button enters the alliance scene, its flag opens the alliance's main screen, and the
    /// alliance's screens run from there.
    /// </summary>
    public class AllianceMemberTests
    {
        /// <summary>
        /// Prefix of the alliance main screen's middle section. Paths built from it only resolve
        /// once that screen is open, either through OpenAllianceMain or through a row of the search
        /// list.
        /// </summary>
        const string Main = Root + "UIAllianceMain/AllMain/Mid/";

        /// <summary>
        /// Every member session loads alliance_member.json whatever the account. The account name
        /// passed in is what the screens show as the leader: "allymember" gives "Leader:
        /// allymember".
        /// </summary>
        static GameSession Member(string account)
        {
            return new GameSession(account, "alliance_member.json");
        }

        /// <summary>The alliance button, then the alliance scene's flag: the alliance's main screen.</summary>
        static void OpenAllianceMain(GameSession session)
        {
            // Each click is checked at once by asking UIMgr for the page it should open, so a
            // failure points at the step that broke: the alliance scene or the flag.
            session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Alliance", 90);
            Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_AllianceCity));
            session.Click(Root + "UIAllianceCity/Top/AllianceFlag/Icon_Flag", 60);
            Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_AllianceMain));
        }

        /// <summary>
        /// The expected texts are built from the state's own league info response, not fixed
        /// strings, so the test follows whatever alliance_member.json holds. Only the leader line
        /// and the two member names are fixed.
        /// </summary>
        [Fact]
        public void AllianceButtonOfAMemberShowsTheAlliancesNameLeaderMembersPowerAndLevel()
        {
            using (var session = Member("allymember"))
            {
                // The cast to JObject gives the indexers below. If "league_base" or "base_info" is
                // absent from the state, this line throws before any click.
                JObject league = (JObject)session.State["responses"]["s2c_league_info_response_ex"]["league_base"]["base_info"];
                OpenAllianceMain(session);
                string panel = Main + "Panels/UsualPanel/Main/";
                // The tag goes in brackets before the name: tag "SLV" and name "Silver Lance" give
                // "[SLV]Silver Lance".
                Assert.Equal(string.Format("[{0}]{1}", league["league_tag"], league["league_name"]), Text(panel + "AllName/lbl_AName"));
                Assert.Equal("Leader: allymember", Text(panel + "UserName/lbl_UName"));
                Assert.Equal(string.Format("Members: {0}/{1}", league["league_mbercount"], league["max_count"]), Text(panel + "lbl_AllPopNum"));
                // After the cast to long, the "0,0" custom format groups thousands with the
                // current culture's separator. A power of 1234567 shows as "Power: 1,234,567"
                // where that separator is a comma.
                Assert.Equal(string.Format("Power: {0:0,0}", (long)league["league_power"]), Text(panel + "AllStrNum/lbl_lv"));
                Assert.Equal("Level: " + league["league_level"], Text(panel + "lbl_AllLv"));

                // The resource transfer's pop-up lists the members by rank.
                session.Click(panel + "ScrollView/ContralGrid/Con_Trans", 60);
                // The pop-up lists members under one tab per rank, and each row is named by the
                // member's user id: Aelis (30001) under Tab_2, Corwin (30002) under Tab_1.
                const string Trans = Root + "UIAllianceMain/Popup/MumberPanel/ScrollView/TabGrid/";
                Assert.Equal("Aelis", Text(Trans + "Tab_2/infoPanel/itemGrid/30001/lbl_Name", true));
                Assert.Equal("Corwin", Text(Trans + "Tab_1/infoPanel/itemGrid/30002/lbl_Name", true));

                // Return closes the pop-up alone: the screen stays with its members.
                session.Click(Root + "UIAllianceMain/Top/BuildFin/Btn_Return");
                // GameObject.Find returns only active objects, so null here holds whether the
                // pop-up was destroyed or only hidden.
                Assert.Null(GameObject.Find(Root + "UIAllianceMain/Popup/MumberPanel"));
                // The member list fetched for the pop-up stays in LeagueData after the pop-up
                // closes.
                Assert.NotEmpty(DataMgr.Instance.LeagueData.Temp_LeagueMemberData);
            }
        }

        /// <summary>
        /// With no state file the player is outside any alliance, so the alliance button opens the
        /// search and join screen instead of the alliance scene.
        /// </summary>
        [Fact]
        public void APlayerSearchesAnAllianceByNameJoinsItFromItsScreenAndQuitsIt()
        {
            using (var session = new GameSession("allyjoiner"))
            {
                const string Join = Root + "UIAllianceNew/Panels/JoinPanel/";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Alliance", 60);
                // Too short a name: the screen's own message, and no search.
                session.Host.Command("type " + Join + "Ipt_Search ab");
                session.Click(Join + "Ipt_Search/Btn_Search", 5);
                Assert.True(Notified("lookup_2"));
                session.Host.Command("type " + Join + "Ipt_Search Oakshield");
                session.Click(Join + "Ipt_Search/Btn_Search");
                // Search rows are named by alliance id. 7002 is Oakshield, shown in the same
                // tag-then-name form as the main screen.
                Assert.Equal("[OAK]Oakshield", Text(Join + "ScrollView/Grid/7002/lbl_Name"));
                // Oakshield takes applications: the apply is sent, the player stays outside and
                // the alliance's join button says he applied.
                session.Click(Join + "ScrollView/Grid/7002", 60);
                Assert.Equal("Join", Text(Main + "Panels/UsualPanel/Other/Btn_Join/Label"));
                session.Click(Main + "Panels/UsualPanel/Other/Btn_Join", 60);
                Assert.Equal("Applied", Text(Main + "Panels/UsualPanel/Other/Btn_Join/Label"));
                // SelfLeagueID stays 0 after the apply. 0 is also what quitting leaves at the end
                // of this test.
                Assert.Equal(0, DataMgr.Instance.LeagueData.SelfLeagueID);
                // Return goes back to the search screen, where a new search replaces the list.
                // After "Iron Guard" the Oakshield row 7002 is gone.
                session.Click(Root + "UIAllianceMain/Top/BuildFin/Btn_Return");
                session.Host.Command("type " + Join + "Ipt_Search Iron Guard");
                session.Click(Join + "Ipt_Search/Btn_Search");
                Assert.Null(GameObject.Find(Join + "ScrollView/Grid/7002"));

                // Iron Guard (7001) has no application step: the same join button makes the player
                // a member at once, which sets both SelfLeagueID and the kept alliance name.
                session.Click(Join + "ScrollView/Grid/7001", 60);
                Assert.Equal("Leader: Berengar", Text(Main + "Panels/UsualPanel/Other/UserName/lbl_Name"));
                session.Click(Main + "Panels/UsualPanel/Other/Btn_Join", 60);
                Assert.Equal(7001, DataMgr.Instance.LeagueData.SelfLeagueID);
                Assert.Equal("Iron Guard", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueName);

                // Two returns leave both the alliance screen and the search screen. Once the
                // player is in an alliance, the alliance button leads to the alliance scene, so
                // OpenAllianceMain works here as it does for a member.
                session.Click(Root + "UIAllianceMain/Top/BuildFin/Btn_Return");
                session.Click(Root + "UIAllianceNew/Top/BuildFin/Btn_Return");
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Manage");
                // Entry 11 of the manager's grid quits the alliance. It waits behind a confirm in
                // the shared tips pop-up, whose path lies outside Root.
                session.Click(Root + "UIAllianceManger/BtnPanel/Grid_All/11", 10);
                session.Click("MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/Btn_Speed", 60);
                // Quitting sets SelfLeagueID back to 0 and leaves the alliance for the city scene.
                Assert.Equal(0, DataMgr.Instance.LeagueData.SelfLeagueID);
                Assert.Equal(Scene_Type.Scene_City, SceneMgr.Instance.Cur_Scene);
            }
        }

        /// <summary>
        /// The callback edits the state before the session plays it. The recommended alliance is
        /// copied from the first entry of the random league list response, so the pop-up and the
        /// join use data the state already holds.
        /// </summary>
        [Fact]
        public void TheServersRecommendedAllianceShowsOnTheMainScreenAndItsButtonJoinsIt()
        {
            // The server recommends Iron Guard once the city is in (after the mill's answer, which the city asks once).
            JObject offered = null;
            using (var session = new GameSession("allyrecommended", state =>
            {
                // The callback fills offered, and the assertions below read the expected tag, name
                // and id from it.
                offered = (JObject)state["responses"]["s2c_league_random_leagueList_response"]["league_data_list"][0];
                // The notify is keyed by the response it follows. When s2c_get_mill_info_response
                // arrives, s2c_recommend_league_ntf comes with the offered alliance's id, name and
                // tag, and with its league_emblem as league_flag.
                state["notifies"]["s2c_get_mill_info_response"] = new JObject { { "s2c_recommend_league_ntf", new JObject {
                    { "league_id", offered["league_id"] }, { "league_name", offered["league_name"] }, { "league_tag", offered["league_tag"] }, { "league_flag", offered["league_emblem"] } } } };
            }))
            {
                Assert.Equal(string.Format("[{0}]{1}", offered["league_tag"], offered["league_name"]), Text(Root + "UIJoinAlliance/Lbl_Name"));
                Assert.Equal("Join", Text(Root + "UIJoinAlliance/Btn_Join/Label"));
                // The join is clicked with 0 and then awaited by polling SelfLeagueID for up to 60
                // frames, instead of a fixed wait. The offered id is read through an int cast of
                // its JToken.
                session.Click(Root + "UIJoinAlliance/Btn_Join", 0);
                Assert.True(session.FramesUntil(() => DataMgr.Instance.LeagueData.SelfLeagueID == (int)offered["league_id"], 60));
                // Five more frames let the join's notice and the pop-up's closing land before they
                // are checked.
                session.Host.Frames(5);
                Assert.True(Notified("union_info_3"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_JoinAlliance_pop));
            }
        }

        /// <summary>
        /// The member tabs are by rank: Tab_1 holds Corwin (30002), Tab_2 Aelis (30001), Tab_4 user
        /// 30003, and Tab_5 the leader, whose row is keyed by his own UserId.
        /// </summary>
        [Fact]
        public void TheLeaderSeesTheMembersByRankPromotesOneAndExpelsAnother()
        {
            using (var session = Member("allyleader"))
            {
                const string Tabs = Main + "Panels/MumberPanel/ScrollView/TabGrid/";
                const string Pop = Root + "UIAllianceMain/Popup/MemberPop/";
                OpenAllianceMain(session);
                session.Click(Main + "Btn_member");
                Assert.Equal("Aelis", Text(Tabs + "Tab_2/infoPanel/itemGrid/30001/lbl_Name", true));
                Assert.Equal("Corwin", Text(Tabs + "Tab_1/infoPanel/itemGrid/30002/lbl_Name", true));
                Assert.Equal("allyleader", Text(Tabs + "Tab_5/infoPanel/itemGrid/" + DataMgr.Instance.UserData.UserId + "/lbl_Name", true));
                // Before the promotion Tab_2 counts one member, Aelis alone.
                Assert.Equal("Members:1", Text(Tabs + "Tab_2/lbl_num"));

                // Btn_Bg opens a tab's rows, and a row's Btn_Oper opens the member pop-up. Its
                // heading joins the rank label and the name: "R1   Corwin" for Tab_1.
                session.Click(Tabs + "Tab_1/Btn_Bg", 10);
                session.Click(Tabs + "Tab_1/infoPanel/itemGrid/30002/Btn_Oper", 10);
                Assert.Equal("R1   Corwin", Text(Pop + "temp_BG/PosName"));
                // Btn_Up promotes by one rank: Corwin moves from Tab_1 to Tab_2.
                session.Click(Pop + "Grid/Btn_Up");
                // The list asked again after the change shows him under the next rank, and Aelis where she was.
                Assert.Equal("Corwin", Text(Tabs + "Tab_2/infoPanel/itemGrid/30002/lbl_Name", true));
                Assert.Null(GameObject.Find(Tabs + "Tab_1/infoPanel/itemGrid/30002"));
                Assert.Equal("Aelis", Text(Tabs + "Tab_2/infoPanel/itemGrid/30001/lbl_Name", true));

                session.Click(Tabs + "Tab_4/Btn_Bg", 10);
                session.Click(Tabs + "Tab_4/infoPanel/itemGrid/30003/Btn_Oper", 10);
                // Btn_Out expels: 30003 leaves both the tab's rows and the member data kept in
                // LeagueData.
                session.Click(Pop + "Grid/Btn_Out");
                Assert.Null(GameObject.Find(Tabs + "Tab_4/infoPanel/itemGrid/30003"));
                Assert.DoesNotContain(DataMgr.Instance.LeagueData.Temp_LeagueMemberData, m => m.UserId == 30003);
            }
        }

        /// <summary>
        /// The help list has one row per request, Aelis first and then Corwin. Both a row's
        /// Btn_Help and the bottom Help All send help, and each send notifies the same reward
        /// sentence.
        /// </summary>
        [Fact]
        public void HelpListsTheMembersRequestsAndARowsHelpOrHelpingAllSendsTheHelpAndEmptiesIt()
        {
            using (var session = Member("allyhelper"))
            {
                const string Help = Root + "UIAllianceHelp/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Help");
                // The grid is looked up once. childCount and GetChild read the live Transform, so
                // the checks after each click see the rows as they are then.
                Transform grid = GameObject.Find(Help + "Mid/ScrollView/Grid").transform;
                Assert.Equal(2, grid.childCount);
                Assert.Equal("Aelis", grid.GetChild(0).Find("lbl_PName").GetComponent<UILabel>().text);
                Assert.Equal("Lv 1 Castle: building", grid.GetChild(0).Find("lbl_HelpInfo").GetComponent<UILabel>().text);
                Assert.Equal("Corwin", grid.GetChild(1).Find("lbl_PName").GetComponent<UILabel>().text);

                // Aelis's own Help button sends her help alone: her row leaves, Corwin's stays.
                session.Click(Help + "Mid/ScrollView/Grid/" + grid.GetChild(0).name + "[1]/Btn_Help");
                Assert.Equal(1, grid.childCount);
                Assert.Equal("Corwin", grid.GetChild(0).Find("lbl_PName").GetComponent<UILabel>().text);
                Assert.True(NotifiedText("You helped: +40 contribution and +20 prosperity."));

                session.Click(Help + "Bottom/Btn_HelpAll");
                // The helped rows leave the list.
                Assert.Empty(GameObject.Find(Help + "Mid/ScrollView/Grid").GetComponentsInChildren<UILabel>());
                Assert.True(NotifiedText("You helped: +40 contribution and +20 prosperity."));
            }
        }

        /// <summary>
        /// Rank names are kept in LeagueRackName at the tab number less one: Tab_3's name is at
        /// index 2, Tab_2's at index 1.
        /// </summary>
        [Fact]
        public void TheLeaderRenamesARankAndChangesTheNoticeAndABlankRankNameGetsTheScreensMessage()
        {
            using (var session = Member("allyeditor"))
            {
                const string Names = Root + "UIAllianceEditName/Mid/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Manage");
                session.Click(Root + "UIAllianceManger/BtnPanel/Grid_All/4");
                // btn_Edit opens the tab's input, and btn_Confirm sends the typed text. Both the
                // label and the kept name then read "Vanguard".
                session.Click(Names + "Tab_3/btn_Edit", 5);
                session.Host.Command("type " + Names + "Tab_3/input/spr_Input Vanguard");
                session.Click(Names + "Tab_3/btn_Confirm");
                Assert.Equal("Vanguard", Text(Names + "Tab_3/lbl_rank"));
                Assert.Equal("Vanguard", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName[2]);

                session.Click(Names + "Tab_2/btn_Edit", 5);
                // The typed "..." is refused: the warning pop-up shows prompt_info_62, and after
                // its confirm Tab_2 keeps the default union_rank_2 name.
                session.Host.Command("type " + Names + "Tab_2/input/spr_Input ...");
                session.Click(Names + "Tab_2/btn_Confirm", 10);
                Assert.Equal(I18N.T("prompt_info_62"),
                    GameObject.Find(Warning + "lbl_Content").GetComponent<UILabel>().text);
                session.Click(Warning + "Btn_Confirm", 10);
                Assert.Equal(I18N.T("union_rank_2"), DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName[1]);

                // Back on the manager, entry 8 edits the notice. Its confirm stores the typed text
                // as LeagueManifesto and notifies prompt_info_33.
                session.Click(Root + "UIAllianceEditName/Top/BuildFin/Btn_Return", 20);
                session.Click(Root + "UIAllianceManger/BtnPanel/Grid_All/8");
                session.Host.Command("type " + Root + "UIAllianceEidtDisc/Mid/Cont_Input Muster at dusk.");
                session.Click(Root + "UIAllianceEidtDisc/Mid/Btn_Confirm");
                Assert.Equal("Muster at dusk.", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueManifesto);
                Assert.True(Notified("prompt_info_33"));
            }
        }

        /// <summary>
        /// Goods rows are named by item id under the one cloned group, and each shows a price and a
        /// stock: 10101 costs 100 with 5 left, 12001 costs 900.
        /// </summary>
        [Fact]
        public void TheAllianceShopListsItsGoodsAndBuysOneWithAlliancePointsButNotOneTooDear()
        {
            using (var session = Member("allybuyer"))
            {
                const string Shop = Root + "UIAllianceShop/";
                const string Goods = Shop + "ShopContent/Darg_panel/ScrollView/GroupGrid/ItemGroup(Clone)/ItemGrid/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Shop");
                Assert.Equal("100", Text(Goods + "10101/price/num"));
                Assert.Equal("5", Text(Goods + "10101/num/lable"));
                Assert.Equal("900", Text(Goods + "12001/price/num"));

                // 900 points asked, 600 held: the price shows red and the buy button is off.
                session.Click(Goods + "12001", 10);
                Assert.Equal("[FF2200]900[-]", Text(Shop + "Buy_POP/Bottom_info/Lbl_num"));
                Assert.False(GameObject.Find(Shop + "Buy_POP/Bottom_info/Btn_Employing").GetComponent<UIButton>().isEnabled);
                // Bg-black closes the pop-up so that the next good can open it.
                session.Click(Shop + "Buy_POP/Bg-black", 10);

                session.Click(Goods + "10101", 10);
                Assert.Equal("[381600]100[-]", Text(Shop + "Buy_POP/Bottom_info/Lbl_num"));
                session.Click(Shop + "Buy_POP/Bottom_info/Btn_Employing");
                // Buying one lowers 10101's stock on the list from 5 to 4.
                Assert.Equal("4", Text(Goods + "10101/num/lable"));
                Assert.True(Notified("prompt_info_24"));
            }
        }

        /// <summary>
        /// Only labels named Lbl_M_name are collected, in hierarchy order, with each attacker's tag
        /// in parentheses: "(OAK)Wulfric" and then "(SLV)Corwin".
        /// </summary>
        [Fact]
        public void TheWarScreenListsTheAlliancesFightsAndItsRecords()
        {
            using (var session = Member("allywarden"))
            {
                const string War = Root + "UIAlliance_war/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_War");
                List<string> attackers = new List<string>();
                // Without true, inactive labels are skipped, so hidden rows are not counted.
                foreach (UILabel l in GameObject.Find(War + "Drag_panel/Attack/Grid").GetComponentsInChildren<UILabel>())
                {
                    if (l.name == "Lbl_M_name")
                    {
                        attackers.Add(l.text);
                    }
                }
                Assert.Equal(new List<string> { "(OAK)Wulfric", "(SLV)Corwin" }, attackers);

                // On this screen Btn_dissolution opens the war records. Record rows are named by
                // index from 0, each with an attacker and a defender.
                session.Click(War + "Bottom_Btn/Btn_dissolution");
                const string Records = Root + "UIAlliance_WarRecord/Drag_Panel/Panel/Gird/";
                Assert.Equal("(OAK)Wulfric", Text(Records + "0/lbl_Attack/Lbl_name"));
                Assert.Equal("(SLV)Aelis", Text(Records + "0/lbl_Defence/Lbl_name"));
                Assert.Equal("(SLV)Corwin", Text(Records + "1/lbl_Attack/Lbl_name"));
            }
        }

        /// <summary>
        /// Gift rows are named 1 and 2 in list order. Opening row 1 replaces its info with what it
        /// held: the item's translated name from the item_bag config, " x2", and "+10".
        /// </summary>
        [Fact]
        public void TheGiftListShowsTheAlliancesGiftsAndOpeningOneShowsWhatItHeld()
        {
            using (var session = Member("allygifted"))
            {
                const string Gifts = Root + "UIAllianceGift/DragPanel/Panel/Grid/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/Btn_pres");
                Assert.Equal("Silver chest", Text(Gifts + "1/lbl_PName"));
                Assert.Equal("Gold chest", Text(Gifts + "2/lbl_PName"));

                session.Click(Gifts + "1/open");
                Assert.Equal(I18N.T(ConfigMgr.Instance.getValue(10101, "key_name", "item_bag")) + " x2", Text(Gifts + "1/lbl_Info"));
                Assert.Equal("+10", Text(Gifts + "1/lbl_Nbm"));
                // Row 2's open button stays, so opening one gift leaves the others closed.
                Assert.NotNull(GameObject.Find(Gifts + "2/open"));
            }
        }

        /// <summary>
        /// The handover starts from Btn_Up in the member pop-up of 30003 in Tab_4. It opens the
        /// transfer pop-up, which shows a check code in Lbl_info.
        /// </summary>
        [Fact]
        public void TheLeaderHandsTheLeadershipToAnOfficerOnceTheCheckCodeIsTypedRight()
        {
            using (var session = Member("allyabdicator"))
            {
                const string Tabs = Main + "Panels/MumberPanel/ScrollView/TabGrid/";
                const string Pop = Root + "UIAlliance_TransferPOP/POP_bg/";
                OpenAllianceMain(session);
                session.Click(Main + "Btn_member");
                session.Click(Tabs + "Tab_4/Btn_Bg", 10);
                session.Click(Tabs + "Tab_4/infoPanel/itemGrid/30003/Btn_Oper", 10);
                session.Click(Root + "UIAllianceMain/Popup/MemberPop/Grid/Btn_Up");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Alliance_TransferPOP));

                // A wrong check code: the popup's own message, nothing sent.
                session.Host.Command("type " + Pop + "Bottom_info/Ipt_Search wrong");
                session.Click(Pop + "Btn_all/Btn_Ok", 10);
                // A wrong code gets the pop-up's own warning text, and the leader keeps
                // LeagueRank.PRS.
                Assert.Equal("验证码输入错误",
                    GameObject.Find(Warning + "lbl_Content").GetComponent<UILabel>().text);
                session.Click(Warning + "Btn_Confirm", 10);
                Assert.Equal((int)LeagueRank.PRS, DataMgr.Instance.UserData.LeagueRank);

                // The right code is read back from the pop-up's own Lbl_info and typed, so the
                // test never fixes its value.
                session.Host.Command("type " + Pop + "Bottom_info/Ipt_Search " + Text(Pop + "Bottom_info/Lbl_info"));
                session.Click(Pop + "Btn_all/Btn_Ok", 60);
                // After the handover the old leader's rank is 4, LeaderUserID is 30003, and
                // Dunstan's row sits in Tab_5, the leader's tab.
                Assert.Equal(4, DataMgr.Instance.UserData.LeagueRank);
                Assert.Equal(30003, DataMgr.Instance.LeagueData.UserLeagueInfo.LeaderUserID);
                Assert.Equal("Dunstan", Text(Tabs + "Tab_5/infoPanel/itemGrid/30003/lbl_Name", true));
            }
        }

        /// <summary>
        /// The research screen shows Farming at the top with 20 of 100 points and Smithing first in
        /// the grid. The bottom label formats union_93 with 3.
        /// </summary>
        [Fact]
        public void TheTargetResearchTakesSilverAsADonationMarchToTheAllianceCastle()
        {
            using (var session = Member("allydonor"))
            {
                const string Tech = Root + "UIAlliance_Technology/";
                const string Donate = Root + "UIAlliance_DonateTechnology/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Tech");
                Assert.Equal("Farming", Text(Tech + "TopInfo/InfoBg/Lbl_Name"));
                Assert.Equal("20/100", Text(Tech + "TopInfo/InfoBg/SliderInfo/Lbl_Num"));
                Assert.Equal("Smithing", Text(Tech + "MidInfo/Grid/Item0/Lbl_Name"));
                Assert.Equal(string.Format(I18N.T("union_93"), 3), Text(Tech + "Bottom/Info_Label_3"));

                session.Click(Tech + "TopInfo/InfoBg/Btn_Donate0");
                // Nothing chosen yet: the donate button stays off.
                Assert.False(GameObject.Find(Donate + "Mid/Bottom/Btn_Donate").GetComponent<UIButton>().isEnabled);
                // More than the day's limit (1,000 silver): the input is cut to it.
                session.Host.Command("type " + Donate + "SliderPanel/Input_Num 5000");
                // Five frames let the typed value reach the preview before it is read.
                session.Host.Frames(5);
                // Cut to 1,000 silver, the preview adds +10 to the 20 points held, between colour
                // tags. 500 silver gives +5, so every 100 silver adds one point.
                Assert.Equal("20[00f600](+10)[-]/100", Text(Donate + "Mid/Upper/tech_sli/Lbl_des"));
                session.Host.Command("type " + Donate + "SliderPanel/Input_Num 500");
                session.Host.Frames(5);
                Assert.Equal("20[00f600](+5)[-]/100", Text(Donate + "Mid/Upper/tech_sli/Lbl_des"));
                // The donation is sent as a march: the donate screen closes, union_102 is notified
                // and the scene turns to Scene_KingDom.
                session.Click(Donate + "Mid/Bottom/Btn_Donate", 20);
                // The silver marches: the march's notice, and the map follows it.
                Assert.True(Notified("union_102"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Alliance_DonateTechnology));
                Assert.Equal(Scene_Type.Scene_KingDom, SceneMgr.Instance.Cur_Scene);
            }
        }

        /// <summary>
        /// Btn_CheckAll opens the full list, whose rows are named by research id. 2001 holds 50 of
        /// 50 points.
        /// </summary>
        [Fact]
        public void AFullResearchIsUpgradedFromTheListButOneShortOfItsDraftsIsNot()
        {
            using (var session = Member("allyscholar"))
            {
                const string List = Root + "UIAlliance_TechnologyCalendar/DragPanel/Grid/";
                const string Pop = Root + "UIAlliance_TechnologyUpgrade/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Tech");
                session.Click(Root + "UIAlliance_Technology/Bottom/Btn_CheckAll");
                Assert.Equal("50/50", Text(List + "2001/GothBar/lbl_Num"));

                // Smithing's points are full but it asks 500 drafts, none held: its upgrade is off.
                session.Click(List + "3001", 10);
                // "0/500" reads drafts held against drafts asked. With none held, Btn_Upgrade
                // stays disabled although the points are full.
                Assert.Equal("0/500", Text(Pop + "PropInfo/Lbl_number"));
                Assert.False(GameObject.Find(Pop + "Btn_Upgrade").GetComponent<UIButton>().isEnabled);
                session.Click(Pop + "Bg_black", 10);

                session.Click(List + "2001", 10);
                session.Click(Pop + "Btn_Upgrade", 60);
                // Upgrading 2001 replaces its row with 2002 at level 1, holding 0 of 120 points.
                Assert.Equal("0/120", Text(List + "2002/GothBar/lbl_Num"));
                Assert.Equal("1", Text(List + "2002/Grade/level"));
                Assert.Null(GameObject.Find(List + "2001"));
            }
        }

        /// <summary>The castle's land, once the city's lands are in, and its upgrade: the castle builds.</summary>
        static void Build(GameSession session)
        {
            // Polls for up to 500 frames until land 1 of the castle holds a Build, which the tap
            // below needs. The poll's result is not checked here.
            session.FramesUntil(() => DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 1) != null
                && DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 1).Build != null, 500);
            // land1's tap opens the touch panel, its upgrade opens the building pop-up, and
            // btn_Build starts the build.
            session.Click("MainCity_2.0/CityBuild/land1");
            session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
            session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_Build", 60);
        }

        /// <summary>
        /// After Build, a member's castle bar is in Help mode. The first tap on land1 sends the
        /// request and sets isHelpApplyed; the second tap opens the touch panel.
        /// </summary>
        [Fact]
        public void ARunningBuildAsksTheAllianceForHelpFromItsLandOnceAndTheRequestShowsFirstInTheHelpList()
        {
            using (var session = Member("allybuilder"))
            {
                Build(session);
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building);
                Assert.Equal(TimeBarMode.Help, bar.BarMode);

                // The land's help icon: the tap asks the alliance, and the bar is helped.
                session.Click("MainCity_2.0/CityBuild/land1", 30);
                Assert.True(Notified("union_help_14"));
                Assert.True(bar.isHelpApplyed);
                // Asked once: the next tap opens the building's own panel.
                session.Click("MainCity_2.0/CityBuild/land1", 30);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_TouchPanel));

                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Help");
                Transform grid = GameObject.Find(Root + "UIAllianceHelp/Mid/ScrollView/Grid").transform;
                // The help list now has three rows: the player's own request first, at "Lv 2
                // Castle", then the two from the state. The own row's Btn_Help is inactive, so the
                // player cannot help himself.
                Assert.Equal(3, grid.childCount);
                Assert.Equal("allybuilder", grid.GetChild(0).Find("lbl_PName").GetComponent<UILabel>().text);
                Assert.Equal("Lv 2 Castle: building", grid.GetChild(0).Find("lbl_HelpInfo").GetComponent<UILabel>().text);
                Assert.False(grid.GetChild(0).Find("Btn_Help").gameObject.activeSelf);
            }
        }

        /// <summary>
        /// The main screen shows the kept language, German. The language page lists three rows,
        /// English first.
        /// </summary>
        [Fact]
        public void TheLeaderChangesTheAlliancesLanguageOnceItDiffersFromTheKeptOne()
        {
            using (var session = Member("allylinguist"))
            {
                const string Languages = Root + "UIAlliance_Language/";
                OpenAllianceMain(session);
                Assert.Equal("German", Text(Main + "Panels/UsualPanel/Main/Language/lbl_LanType"));
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Manage");
                session.Click(Root + "UIAllianceManger/BtnPanel/Grid_All/5");
                Transform rows = GameObject.Find(Languages + "DragPanel/Panel/Grid").transform;
                Assert.Equal(3, rows.childCount);
                Assert.Equal("English", rows.GetChild(0).Find("lbl_language").GetComponent<UILabel>().text);
                // Back without another pick: nothing is sent.
                session.Click(Languages + "Top/Btn_Return", 20);
                Assert.False(Notified("prompt_info_34"));
                // After the first return the language page is closed, so it is reopened from the
                // manager's entry 5.
                session.Click(Root + "UIAllianceManger/BtnPanel/Grid_All/5");

                // English picked: the return sends it, and the answer is the alliance's language.
                session.Click(Languages + "DragPanel/Panel/Grid/LItem(Clone)/info_bg", 5);
                session.Click(Languages + "Top/Btn_Return", 20);
                Assert.Equal(1, DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLanguage);
                Assert.True(Notified("prompt_info_34"));
                session.Click(Root + "UIAllianceManger/Top/BuildFin/Btn_Return", 20);
                Assert.Equal("English", Text(Main + "Panels/UsualPanel/Main/Language/lbl_LanType"));
            }
        }

        /// <summary>
        /// Flag shapes are named like "0_103". The price carries [FF2200] when dearer than the gold
        /// held and [FBFFC9] when affordable.
        /// </summary>
        [Fact]
        public void TheLeaderChangesTheAlliancesFlagButAShapeDearerThanHisGoldOffersGoldInstead()
        {
            using (var session = Member("allyherald"))
            {
                const string Flag = Root + "UIAlliance_FlagManagement/";
                const string Shapes = Flag + "Mid/DragPanel/Panel/Grid/item_Panel(Clone)/OptionPanel/OptionGrid/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Manage");
                session.Click(Root + "UIAllianceManger/BtnPanel/Grid_All/6");

                // 1,000 gold asked, 500 held: the price in red, and the change offers gold instead.
                session.Click(Shapes + "0_103", 5);
                Assert.Equal("[FF2200]1,000[-]", Text(Flag + "Bottom/ChangeButton/lbl_GoldNum"));
                session.Click(Flag + "Bottom/ChangeButton", 20);
                // With too little gold, the change opens the first charge packs pop-up, titled
                // gift_name_301, and flag_value_id[0] stays 101.
                Assert.Equal(I18N.T("gift_name_301"), Text(Root + "UIfirstchargepacks_pop/Lbl_title"));
                Assert.Equal(101, DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag.flag_value_id[0]);

                session.Click(Shapes + "0_102", 5);
                Assert.Equal("[FBFFC9]100[-]", Text(Flag + "Bottom/ChangeButton/lbl_GoldNum"));
                // The alliance's main screen and its scene's top show the flag: both redraw it.
                UITexture mainFlag = UIMgr.Instance.GetPage(EUIPage.UI_AllianceMain).UIGo.GetComponentInChildren<LeagueFlag_Item>(true).GetComponentInChildren<UITexture>(true);
                UITexture sceneFlag = UIMgr.Instance.GetPage(EUIPage.UI_AllianceCity).UIGo.GetComponentInChildren<LeagueFlag_Item>(true).GetComponentInChildren<UITexture>(true);
                Material mainShape = mainFlag.material, sceneShape = sceneFlag.material;
                session.Click(Flag + "Bottom/ChangeButton", 30);
                Assert.NotSame(mainShape, mainFlag.material);
                Assert.NotSame(sceneShape, sceneFlag.material);
                // After the change flag_value_id[0] is 102, union_flag_6 is notified and the flag
                // page closes.
                Assert.Equal(102, DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag.flag_value_id[0]);
                Assert.True(Notified("union_flag_6"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Alliance_FlagManagement));
            }
        }

        /// <summary>
        /// On Send_Invit, a search for "Ald" finds Aldric (20010) and Aldwin (20011). Inviting
        /// Aldric removes only his row.
        /// </summary>
        [Fact]
        public void TheLeaderInvitesAFoundPlayerAnswersTheApplicantsAndRevokesAnInvitation()
        {
            using (var session = Member("allyrecruiter"))
            {
                const string Tabs = Root + "UIAllianceInvitMgr/TotalPanel/";
                const string Rows = Tabs + "InfoPanel/ScrollView/Grid/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Manage");
                session.Click(Root + "UIAllianceManger/BtnPanel/Grid_All/1");
                session.Click(Tabs + "Send_Invit", 5);
                session.Host.Command("type " + Tabs + "Ipt_Search Ald");
                session.Click(Tabs + "Ipt_Search/Btn_Search");
                Assert.Equal("Aldric", Text(Rows + "20010/lbl_name"));
                Assert.Equal("Aldwin", Text(Rows + "20011/lbl_name"));
                session.Click(Rows + "20010/Btn_invite");
                Assert.True(Notified("union_info_5"));
                Assert.Null(GameObject.Find(Rows + "20010"));
                Assert.NotNull(GameObject.Find(Rows + "20011"));

                // Invitor lists the applicants. Btn_permit takes Brynja in and Btn_refuse turns
                // Cedric away, each removing the row and notifying its own sentence.
                session.Click(Tabs + "Invitor");
                session.Click(Rows + "20012/Btn_permit");
                Assert.True(NotifiedText("Brynja joins the alliance."));
                Assert.Null(GameObject.Find(Rows + "20012"));
                session.Click(Rows + "20013/Btn_refuse");
                Assert.True(NotifiedText("Cedric's application is refused."));
                Assert.Null(GameObject.Find(Rows + "20013"));

                // Invit_record lists the invitations sent. Btn_invited revokes Dagny's with
                // union_info_4 and leaves Egil's row in place.
                session.Click(Tabs + "Invit_record");
                Assert.Equal("Dagny", Text(Rows + "20014/lbl_name"));
                session.Click(Rows + "20014/Btn_invited");
                Assert.True(Notified("union_info_4"));
                Assert.Null(GameObject.Find(Rows + "20014"));
                Assert.Equal("Egil", Text(Rows + "20015/lbl_name"));
            }
        }

        /// <summary>
        /// The page opens with automatic acceptance on, and each SwitchBtn click flips
        /// IsAutoAccept.
        /// </summary>
        [Fact]
        public void TheLeaderSetsTheRecruitingConditionsAndATooHighLevelIsHeldAtTheHighest()
        {
            using (var session = Member("allyrecruiting"))
            {
                const string Page = Root + "UIAllianceRequeMgr/";
                OpenAllianceMain(session);
                session.Click(Main + "Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Manage");
                session.Click(Root + "UIAllianceManger/BtnPanel/Grid_All/2");
                Assert.True(DataMgr.Instance.LeagueData.UserLeagueInfo.IsAutoAccept);
                // The switch turns the automatic acceptance off and on again, each turn sent.
                session.Click(Page + "Mid/ConPanel/SwitchBtn");
                Assert.False(DataMgr.Instance.LeagueData.UserLeagueInfo.IsAutoAccept);
                // After turning it off, the knob's local x is below 0.
                Assert.True(GameObject.Find(Page + "Mid/ConPanel/SwitchBtn/fill").transform.localPosition.x < 0, "the switch's knob stays on");
                session.Click(Page + "Mid/ConPanel/SwitchBtn");
                Assert.True(DataMgr.Instance.LeagueData.UserLeagueInfo.IsAutoAccept);
                session.Host.Command("type " + Page + "Bottom/Item_1/Kuang 30");
                session.Host.Command("type " + Page + "Bottom/Item_2/Kuang 5000");
                session.Host.Frames(5);
                // The level input holds 30 down to 21, the highest level, while the power 5000 is
                // kept as typed.
                Assert.Equal("21", GameObject.Find(Page + "Bottom/Item_1/Kuang").GetComponent<UIInput>().value);
                // Return sends the conditions and is clicked with 0. The poll waits up to 60
                // frames for level 21 to arrive, and its result is only checked by the asserts
                // after five more frames.
                session.Click(Page + "Top/Btn_Return", 0);
                session.FramesUntil(() => DataMgr.Instance.LeagueData.UserLeagueInfo.JoinAllianceNeedLevel == 21, 60);
                session.Host.Frames(5);
                Assert.Equal(21, DataMgr.Instance.LeagueData.UserLeagueInfo.JoinAllianceNeedLevel);
                Assert.Equal(5000, DataMgr.Instance.LeagueData.UserLeagueInfo.JoinAllianceNeedPower);
                Assert.True(Notified("union_zhaomu_05"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_AllianceRequMgr));
            }
        }

        [Fact]
        public void ABuildOfAPlayerOutsideAnAllianceOffersNoHelpAndItsLandOpensItsPanel()
        {
            // A build longer than the free finish's minute, so that its land's tap is no free finish.
            using (var session = new GameSession("loner", state => state["responses"]["s2c_create_levelup_building_response"]["build_info"]["left_time"] =
                state["responses"]["s2c_create_levelup_building_response"]["build_info"]["total_time"] = 600))
            {
                Build(session);
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building);
                // The bar is busy, but a player outside an alliance gets no help mode: the tap
                // opens the touch panel, sends no request and leaves isHelpApplyed false.
                Assert.True(bar.IsBusy);
                session.Click("MainCity_2.0/CityBuild/land1", 30);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_TouchPanel));
                Assert.False(bar.isHelpApplyed);
                Assert.False(Notified("union_help_14"));
            }
        }
    }
}
