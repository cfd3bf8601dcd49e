using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// Marches from the kingdom map's touch panel: gathering a resource field through the march
    /// preparation, the march in the march list, attacking a monster with a hero until the hunting
    /// report, scouting another lord's castle, and recalling a gathering march (from its field, or
    /// on its way with the recall item).
    /// </summary>
    public class KingdomMarchTests
    {
        const string Prepare = Root + "UImarchPrepare/";

        [Fact]
        public void GatheringSendsTheChosenTroopsAndTheMarchShowsInTheMarchList()
        {
            // The start data with 1,500 of the first troop at home, for a count of a thousand.
            using (var session = new GameSession("gatherer", state =>
            {
                JToken troop = state["responses"]["s2c_get_army_trap_data_response"]["army_list"][0];
                troop["all_count"] = troop["normal_count"] = 1500;
            }))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                KingdomMapTests.Tap(session, 248, 252);
                session.Click(KingdomMapTests.Panel + "BtnRoot/occupation", 60);

                // The troops at home, one row each, as the army answer lists them.
                const string Grid = Prepare + "Mid/SoldierPanel/InfoPanel/Bg/ScrollView/Grid/";
                Assert.Equal(I18N.T("arms_name_101"), Text(Grid + "101/lbl_Name"));
                Assert.Equal(I18N.T("arms_name_201"), Text(Grid + "201/lbl_Name"));
                Assert.Equal(I18N.T("march_type_31"), Text(Prepare + "Top/Titile/lbl_Titile"));

                // None chosen: the code's own message, and nothing is sent.
                session.Click(Prepare + "Mid/Btn_March", 20);
                Assert.Equal(I18N.T("prompt_info_59"), Text(Warning + "lbl_Content"));
                session.Click(Warning + "Btn_Confirm", 10);
                Assert.Empty(DataMgr.Instance.AllMarchInfos);

                session.Host.Command("type " + Grid + "101/NumSlider/spr_Input 200");
                session.Host.Frames(10);
                Assert.Equal("200/", Text(Prepare + "Top/Number/curNum"));
                // A count of a thousand (the march's limit), which the box shows as "1,000".
                session.Host.Command("type " + Grid + "101/NumSlider/spr_Input 1000");
                session.Host.Frames(10);
                Assert.Equal("1,000/", Text(Prepare + "Top/Number/curNum"));
                session.Click(Prepare + "Mid/Btn_March", 60);

                Assert.Null(GameObject.Find(Root + "UImarchPrepare"));
                marchinfo march = Assert.Single(DataMgr.Instance.AllMarchInfos);
                Assert.Equal(9001, march.marchID);
                Assert.Equal(march_Type.resource_go, march.MType);
                Assert.Equal(new Vctor2(248, 252), march.Target);
                Assert.Equal(1000, march.GetArmyNum());
                Assert.True(march.left_time > 0 && march.left_time <= 60, "left time " + march.left_time);

                // The map's troop button counts it and opens the march list.
                GameObject troops = GameObject.Find(Root + "UIKingdom/Wild/Btns/Btn_Troop");
                Assert.True(troops != null, "the troop button does not show");
                Assert.Equal("1", troops.transform.Find("lbl_Num").GetComponent<UILabel>().text);
                session.Click(Root + "UIKingdom/Wild/Btns/Btn_Troop");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_marchList));
                Assert.Equal(I18N.T("march_management_1"), Text(Root + "UImarchList/Top/TopBg/Label"));
            }
        }

        [Fact]
        public void TheAutoChoiceForAFieldWithNothingLeftFillsTheMarchsLimit()
        {
            // The field's amount is 0 (no carry limit), and 800 of the first troop and 300 of the
            // second are at home: 1,100 for a limit of a thousand.
            using (var session = new GameSession("autogatherer", state =>
            {
                JToken troop = state["responses"]["s2c_get_army_trap_data_response"]["army_list"][0];
                troop["all_count"] = troop["normal_count"] = 800;
                state["responses"]["s2c_mappoint_detail_response?target_grid_x=248"]["resDetail"]["resDetail"]["baesInfo"]["rescount"] = 0;
            }))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                KingdomMapTests.Tap(session, 248, 252);
                session.Click(KingdomMapTests.Panel + "BtnRoot/occupation", 60);
                session.Click(Prepare + "Mid/Btn_Auto", 60);
                // The first troop goes whole and the second fills the rest of the limit.
                const string Grid = Prepare + "Mid/SoldierPanel/InfoPanel/Bg/ScrollView/Grid/";
                Assert.Equal("800", GameObject.Find(Grid + "101/NumSlider/spr_Input").GetComponent<UIInput>().value);
                Assert.Equal("200", GameObject.Find(Grid + "201/NumSlider/spr_Input").GetComponent<UIInput>().value);
                Assert.Equal("1,000/", Text(Prepare + "Top/Number/curNum"));
            }
        }

        [Fact]
        public void AttackingAMonsterSendsTheHeroAndTheMarchsEndBringsItsHuntingReport()
        {
            using (var session = KingdomMapTests.OnMap("hunter"))
            {
                int unread = EmailDataMgr.Unread_Email_num;
                KingdomMapTests.Tap(session, 252, 251);
                session.Click(KingdomMapTests.Panel + "BtnRoot/attack", 60);

                // The monster's panel: the default hero and the stamina the attack costs (map_boss tili).
                const string Monster = Root + "UIMarch_Attack_Monster/";
                Assert.Equal(string.Format(I18N.T("monster_1"), I18N.T("boss_name_1")), Text(Monster + "lbl_Title"));
                Assert.Equal("Aldric", Text(Monster + "MonsterPanel/HeroItem/Hero/lbl_name"));
                Assert.Equal("80.00%", Text(Monster + "MonsterPanel/HeroItem/Monster/ProgressBarItem/lbl_count"));
                Assert.Equal("50[FF2200](-5)[-]", Text(Monster + "MonsterPanel/ProgressBarItem/lbl_count"));
                session.Click(Monster + "MonsterPanel/Attack", 60);

                Assert.Null(GameObject.Find(Root + "UIMarch_Attack_Monster"));
                marchinfo march = Assert.Single(DataMgr.Instance.AllMarchInfos);
                Assert.Equal(march_Type.hero_go, march.MType);
                Assert.Equal(1, march.HeroID);
                Assert.Equal(new Vctor2(252, 251), march.Target);

                // Its line in the march list, with the time the server gave it.
                session.Click(Root + "UIKingdom/Wild/Btns/Btn_Troop");
                const string Line = Root + "UImarchList/ListBg/ItemPanel/Grid/101/ItemGrid/9003/";
                Assert.Equal(I18N.T("march_type_16"), Text(Line + "lbl_Type"));
                Assert.Equal(string.Format(I18N.T("march_management_3"), "K:1 X:252 Y:251"), Text(Line + "lbl_pos"));
                Assert.Matches("^00:00:0[0-2]$", Text(Line + "TimBar/lbl_Time"));

                // When its time is up the list asks the server, whose answer ends the march and brings the report.
                Assert.True(session.FramesUntil(() => EmailDataMgr.Unread_Email_num > unread, 3000), "no report came");
                session.Host.Frames(30);
                Assert.Empty(DataMgr.Instance.AllMarchInfos);

                session.Click(Root + "UImarchList/Top/Btn_Return");
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.monster_report + "]", 60);
                session.Click(Root + "UIEmail_ReadEnter/EmailPanel/Grid_All/EmailItem(Clone)", 40);
                const string Report = Root + "UIEmail_Battle_Hero/Detial_Grid/DetialPanel/Grid/Hero_Beast/";
                Assert.Equal("Aldric the Bold", Text(Report + "icon_Hero/lbl_name"));
                Assert.Equal("EXP+120", Text(Report + "icon_Hero/lbl_Exp"));
                Assert.Equal(I18N.T("boss_name_1"), Text(Report + "icon_Beast/Sprite/Label"));
                Assert.Equal("[u]K:1 X:252 Y:251[/u]", Text(Report + "icon_Beast/Btn_address"));
            }
        }

        [Fact]
        public void AHeroWithTooLittleStaminaIsNotSentAgainstAMonster()
        {
            // Another situation: the hero's stamina (3) below the monster's cost (map_boss tili 5).
            using (var session = new GameSession("tiredhunter", state =>
            {
                foreach (JObject attr in (JArray)state["responses"]["s2c_attr_response_ntf"]["attr"])
                {
                    if ((int)attr["fieldType"] == ATTR_MSG_TYPE.ATTR_TYPE_HERO_ENERGY)
                    {
                        attr["stringvalue"] = "{\"res_current_value\":3,\"res_hour_output\":10,\"res_store_max\":100,\"res_store_protect\":0}";
                    }
                }
            }))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                KingdomMapTests.Tap(session, 252, 251);
                session.Click(KingdomMapTests.Panel + "BtnRoot/attack", 60);
                session.Click(Root + "UIMarch_Attack_Monster/MonsterPanel/Attack", 30);
                Assert.Equal(I18N.T("prompt_info_76"), Text(Warning + "lbl_Content"));
                Assert.NotNull(GameObject.Find(Root + "UIMarch_Attack_Monster"));
                Assert.Empty(DataMgr.Instance.AllMarchInfos);
            }
        }

        [Fact]
        public void ScoutingAnotherLordsCastleShowsHimAndSendsTheScouts()
        {
            using (var session = KingdomMapTests.OnMap("scouter"))
            {
                KingdomMapTests.Tap(session, 253, 248);
                session.Click(KingdomMapTests.Panel + "BtnRoot/scout", 30);

                const string Recon = Root + "UIRecon_Request/";
                Assert.Equal(I18N.T("union_25") + ":Osric", Text(Recon + "Info/lbl_name"));
                Assert.Equal(I18N.T("btn_city_management_4") + ":Osric's Hold", Text(Recon + "Info/lbl_city"));
                Assert.Contains("K:1 X:253 Y:248", Text(Recon + "Info/lbl_point"));

                session.Click(Recon + "Btn_Recon", 30);
                Assert.Null(GameObject.Find(Root + "UIRecon_Request"));
                // The server's new-map-object notify puts the scouts on their way to the castle.
                marchinfo scouts = Assert.Single(DataMgr.Instance.marchingInfoDictionary.Values);
                Assert.Equal(march_Type.spy_go, scouts.MType);
                Assert.Equal(new Vctor2(253, 248), scouts.Target);
            }
        }

        [Fact]
        public void RecallingAGatheringMarchFromItsFieldSendsItHome()
        {
            // Another situation: the start data with the lord's troops already gathering at the field.
            using (var session = new GameSession("recaller", state =>
            {
                JObject march = JObject.Parse(@"{
                    ""userID"": ""{user_id}"", ""userName"": ""{name}"", ""league_id"": 0, ""march_id"": 9101, ""Mtype"": 3, ""kingdom"": 1,
                    ""sourceX"": 250, ""sourceY"": 250, ""TargetX"": 248, ""TargetY"": 252, ""targert_userID"": 0, ""targert_league_id"": 0,
                    ""total_time"": 0, ""left_time"": 0, ""Speedlist"": [ { ""march_speed"": 1, ""march_time"": 40 } ], ""Alist"": [ { ""AID"": 101, ""ACount"": 200 } ] }");
                ((JArray)state["responses"]["s2c_enter_map_response"]["map_info"]["map_info"]).Add(new JObject { ["Ptype"] = (int)PointType.type_march, ["march_info"] = march });
                state["responses"]["s2c_March_Info_Response?type=0"] = new JObject { ["marching_info"] = new JArray(march) };
            }))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                KingdomMapTests.Tap(session, 248, 252);
                Assert.Equal("recaller", Text(KingdomMapTests.Panel + "bm_Res/PlayerInfo/lbl_Name"));
                session.Click(KingdomMapTests.Panel + "BtnRoot/retreat", 30);

                // The server's march event turns it home: from the field back to the castle.
                Assert.Null(GameObject.Find(Root + "UITouchPanel"));
                marchinfo home = DataMgr.Instance.marchingInfoDictionary[9101];
                Assert.Equal(march_Type.resource_back, home.MType);
                Assert.Equal(new Vctor2(248, 252), home.Source);
                Assert.Equal(new Vctor2(250, 250), home.Target);
            }
        }

        [Fact]
        public void AMarchIsRecalledWithTheRecallItemBoughtFromItsSpeedUpPage()
        {
            using (var session = KingdomMapTests.OnMap("caller"))
            {
                KingdomMapTests.Tap(session, 248, 252);
                session.Click(KingdomMapTests.Panel + "BtnRoot/occupation", 60);
                session.Host.Command("type " + Prepare + "Mid/SoldierPanel/InfoPanel/Bg/ScrollView/Grid/101/NumSlider/spr_Input 200");
                session.Click(Prepare + "Mid/Btn_March", 60);
                session.Click(Root + "UIKingdom/Wild/Btns/Btn_Troop");
                session.Click(Root + "UImarchList/ListBg/ItemPanel/Grid/101/ItemGrid/9001/Btns/Btn_1");

                // The recall page lists the recall item, none held, for its price.
                const string Item = "UISpeedUp/ListBg/ItemPanel/Grid/43201/";
                Assert.Equal(I18N.T("item_43201"), Text("UISpeedUp/Top/TopBg/Label"));
                Assert.Equal(I18N.T("item_name_43201"), Text(Item + "NameLable"));
                Assert.Equal("200", Text(Item + "BuyButton/pricegold"));
                session.Click(Root + Item + "BuyButton", 30);

                // The server's march event turns it home; the page closes.
                Assert.Null(GameObject.Find(Root + "UISpeedUp"));
                marchinfo home = DataMgr.Instance.marchingInfoDictionary[9001];
                Assert.Equal(march_Type.resource_back, home.MType);
                Assert.Equal(new Vctor2(250, 250), home.Target);
                Assert.Equal(300, DataMgr.Instance.UserData.Gold);
            }
        }
    }
}
