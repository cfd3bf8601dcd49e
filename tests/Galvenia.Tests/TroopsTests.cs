using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The army from the city's lands: the barracks train troops (a speed-up completes the training and
    /// the troops count in the city's army), dismiss them and call up reserves, the armory makes traps,
    /// the hospital heals the wounded, the wall repairs traps, the embassy shows the troops aiding the
    /// city. On the kingdom map a barbarian camp hires out its troops and the alliance's node shows its
    /// garrison and takes the city's troops.
    /// </summary>
    public class TroopsTests
    {
        private const string Training = Root + "UITraining/Mid/";
        private const string Kinds = Training + "InfoPan_Train/PanelBg/TypeView/Normal/table/";

        private static string Input(string path)
        {
            return GameObject.Find(path).GetComponent<UIInput>().value;
        }

        /// <summary>The cost labels of the training panel, resource by resource: "needed/per unit".</summary>
        private static string Costs()
        {
            Transform grid = GameObject.Find(Training + "Training/ResInfo/GirdRoot/ResGrid").transform;
            string s = string.Empty;
            foreach (Transform cell in grid)
            {
                s += cell.Find("lbl_CurNum").GetComponent<UILabel>().text + "/" + cell.Find("lbl_PerNum").GetComponent<UILabel>().text + " ";
            }
            return s.Trim();
        }

        [Fact]
        public void BarracksShowTheCostOfTwoKindsAndStartTrainingOnTheirQueue()
        {
            using (var session = new GameSession("trainer"))
            {
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                // The kinds with the city's own counts from the server.
                Assert.Equal("Barracks", Text(Root + "UITraining/Top/lbl_Title"));
                Assert.Equal("100", Text(Kinds + "10001/lbl_Num"));
                Assert.Equal("0", Text(Kinds + "10003/lbl_Num"));

                // Swordsmen: 50 food and 50 wood each; 5,000 of each pay for 100, 2 s each.
                session.Click(Kinds + "10001", 60);
                Assert.Equal("Swordsman", Text(Training + "Training/FrontPanel/lbl_Name"));
                Assert.Equal("100", Input(Training + "Training/ResInfo/NumSlider/spr_Input"));
                Assert.Equal("5K/50 5K/50", Costs());
                Assert.Equal("00:03:20", Text(Training + "Training/ResInfo/Btn_Train/lbl_Time"));
                session.Host.Command("type " + Training + "Training/ResInfo/NumSlider/spr_Input 40");
                session.Host.Frames(5);
                Assert.Equal("2K/50 2K/50", Costs());
                Assert.Equal("00:01:20", Text(Training + "Training/ResInfo/Btn_Train/lbl_Time"));

                // Knights need 200 iron each: 1,000 iron pays for 5, and a count above that is held at 5.
                session.Click(Training + "Training/Btn_Return");
                session.Click(Kinds + "10003", 60);
                Assert.Equal("Knight", Text(Training + "Training/FrontPanel/lbl_Name"));
                // The last kind: an arrow to the kind before it, none to a kind after it.
                Assert.NotNull(GameObject.Find(Training + "Training/FrontPanel/Btn_Left"));
                Assert.Null(GameObject.Find(Training + "Training/FrontPanel/Btn_Right"));
                session.Host.Command("type " + Training + "Training/ResInfo/NumSlider/spr_Input 50");
                session.Host.Frames(5);
                Assert.Equal("5", Input(Training + "Training/ResInfo/NumSlider/spr_Input"));
                Assert.Equal("500/100 1K/200", Costs());

                // Training starts: the screen closes and the barracks' queue runs the server's time.
                session.Click(Training + "Training/ResInfo/Btn_Train", 30);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Training));
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Troop);
                Assert.True(bar != null && bar.IsBusy, "no training on the barracks' queue");
                Assert.Equal(10003, bar.BuyOrUseId);
                Assert.Equal(5, bar.BarCount);
                Assert.Equal(20, bar.Seconds);

                // Back on the barracks' screen, the training shows with its time.
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                Assert.Equal("Training: Knight x5", Text(Training + "IsTraining/ProgressBar/lbl_ArmyName"));
                // The training's timer runs: twenty seconds or a little less.
                Assert.InRange(System.TimeSpan.Parse(Text(Training + "IsTraining/ProgressBar/lbl_Time")).TotalSeconds, 10, 20);

                // A second order while the barracks train: the code's own notice offers to speed it up.
                session.Click(Kinds + "10001", 60);
                session.Click(Training + "Training/ResInfo/Btn_Train", 30);
                UIData dialog = UIMgr.Instance.GetPage(EUIPage.UI_ShowTips);
                Assert.NotNull(dialog);
                Assert.Contains(dialog.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == I18N.T("prompt_info_71"));
            }
        }

        [Fact]
        public void ASpeedUpCompletesTheTrainingAndTheKnightsCountInTheCitysArmy()
        {
            using (var session = new GameSession("drillmaster"))
            {
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                session.Click(Kinds + "10003", 60);
                session.Host.Command("type " + Training + "Training/ResInfo/NumSlider/spr_Input 5");
                session.Host.Frames(5);
                session.Click(Training + "Training/ResInfo/Btn_Train", 30);
                const string LandTimer = "MainUICamera/UIRoot/SceneTag/CityLvTag/progress_3/BarItem/Scroll/lbl_Time";
                Assert.InRange(System.TimeSpan.Parse(Text(LandTimer)).TotalSeconds, 10, 20);

                // The barracks' running training, sped up with the bag's five-minute item (longer than the time left: asked first).
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                session.Click(Training + "IsTraining/Btn_Speed", 60);
                Assert.Equal("Speed Up Training", Text(Root + "UISpeedUp/Top/TopBg/Label"));
                session.Click(Root + "UISpeedUp/ListBg/ItemPanel/Grid/10101/UseButton");
                session.Click("MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/Btn_Speed", 1);

                // The completion is told, the queue is free, and the city's army holds the five knights.
                Assert.True(session.FramesUntil(() => NotifiedText("Training: Knight x5"), 30), "no notice of the completed training");
                session.Host.Frames(50);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_SpeedUp));
                Assert.False(DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Troop).IsBusy);
                Assert.Null(GameObject.Find(LandTimer));
                Assert.Equal(205, DataMgr.CurCastleInfo.ReserveServiceData.CastleArmyCount);
                // The open barracks page drops its finished training and counts the knights.
                Assert.Null(GameObject.Find(Training + "IsTraining"));
                Assert.Equal("5", Text(Kinds + "10003/lbl_Num"));
                session.Click(Root + "UITraining/Top/btn_Return");
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                Assert.Equal("5", Text(Kinds + "10003/lbl_Num"));
                Assert.Equal("100", Text(Kinds + "10001/lbl_Num"));
            }
        }

        [Fact]
        public void ArmoryMakesTrapsWithinWhatTheStoneAllows()
        {
            using (var session = new GameSession("trapper"))
            {
                session.Click("MainCity_2.0/CityBuild/land22");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/trap", 60);
                string traps = Training + "InfoPan_Trap/PanelBg/TypeView/Normal/table/";
                Assert.Equal("Traps", Text(Root + "UITraining/Top/lbl_Title"));
                Assert.Equal("40", Text(traps + "50001/lbl_Num"));
                Assert.Equal("0", Text(traps + "50002/lbl_Num"));
                Assert.Null(GameObject.Find(Kinds + "10001"));

                // Spike traps: 100 wood and 50 stone each; 2,000 stone pays for 40.
                session.Click(traps + "50001", 60);
                Assert.Equal("Spike Trap", Text(Training + "Training/FrontPanel/lbl_Name"));
                Assert.Equal("40", Input(Training + "Training/ResInfo/NumSlider/spr_Input"));
                Assert.Equal("4K/100 2K/50", Costs());
                session.Host.Command("type " + Training + "Training/ResInfo/NumSlider/spr_Input 90");
                session.Host.Frames(5);
                Assert.Equal("40", Input(Training + "Training/ResInfo/NumSlider/spr_Input"));
                session.Host.Command("type " + Training + "Training/ResInfo/NumSlider/spr_Input 10");
                session.Host.Frames(5);
                Assert.Equal("1K/100 500/50", Costs());

                session.Click(Training + "Training/ResInfo/Btn_Train", 30);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Training));
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Trap);
                Assert.True(bar != null && bar.IsBusy, "no traps on the armory's queue");
                Assert.Equal(50001, bar.BuyOrUseId);
                Assert.Equal(10, bar.BarCount);

                // A second order while the armory works: the code's own notice offers to speed it up.
                session.Click("MainCity_2.0/CityBuild/land22");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/trap", 60);
                Assert.Equal("Spike Trap", Text(Training + "IsTraining/ProgressBar/lbl_ArmyName"));
                session.Click(traps + "50002", 60);
                session.Click(Training + "Training/ResInfo/Btn_Train", 30);
                UIData dialog = UIMgr.Instance.GetPage(EUIPage.UI_ShowTips);
                Assert.NotNull(dialog);
                Assert.Contains(dialog.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == I18N.T("prompt_info_72"));
            }
        }

        [Fact]
        public void HospitalListsTheServersWoundedAndHealsThemOnItsQueue()
        {
            using (var session = new GameSession("healer"))
            {
                session.Click("MainCity_2.0/CityBuild/land21");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/heal", 60);
                string page = Root + "UITreatArmy/Mid/";
                Assert.Equal("Hospital", Text(Root + "UITreatArmy/Top/lbl_Title"));
                // The wounded of each kind, all selected as far as the resources go.
                Assert.Equal("/30", Text(page + "InfoPanel/View/Grid/10001/lbl_num"));
                Assert.Equal("/20", Text(page + "InfoPanel/View/Grid/10002/lbl_num"));
                Assert.Equal("30", Input(page + "InfoPanel/View/Grid/10001/NumSlider/spr_Input"));
                Assert.Equal("Wounded 50/1000", Text(page + "InfoPanel/lbl_MaxNum"));
                Assert.Equal("00:00:50", Text(page + "Btn_Treat/lbl_time"));
                // Food: 25 a swordsman and 20 an archer, of the city's 5,000.
                Assert.Contains("1.14K/5K", Text(page + "ResList/ResGrid/Res_0/lbl_Num"));

                // More than the archers' wounded is held at their number; ten swordsmen fewer cost less.
                session.Host.Command("type " + page + "InfoPanel/View/Grid/10002/NumSlider/spr_Input 99");
                session.Host.Command("type " + page + "InfoPanel/View/Grid/10001/NumSlider/spr_Input 20");
                session.Host.Frames(5);
                Assert.Equal("20", Input(page + "InfoPanel/View/Grid/10002/NumSlider/spr_Input"));
                Assert.Equal("Wounded 40/1000", Text(page + "InfoPanel/lbl_MaxNum"));
                Assert.Equal("00:00:40", Text(page + "Btn_Treat/lbl_time"));

                session.Click(page + "Btn_Treat", 30);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_TreatArmy));
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Recover_Troop);
                Assert.NotNull(bar);
                Assert.Equal(40, bar.BarCount);
                Assert.Equal(30, bar.Seconds);
            }
        }

        [Fact]
        public void BarracksDetailDismissesSomeOfAKindWithinTheCitysCount()
        {
            using (var session = new GameSession("dismisser"))
            {
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                session.Click(Kinds + "10002", 60);
                session.Click(Training + "Training/FrontPanel/Btn_Det");
                string detail = Training + "Training/ResDataInfo/";
                Assert.Equal("Details", Text(Root + "UITraining/Top/lbl_Title"));

                // More archers than the city has are held at its 50; then 20 go.
                session.Host.Command("type " + detail + "BG/NumSlider/spr_Input 80");
                session.Host.Frames(5);
                Assert.Equal("50", Input(detail + "BG/NumSlider/spr_Input"));
                session.Host.Command("type " + detail + "BG/NumSlider/spr_Input 20");
                session.Click(detail + "BG/Btn_Train", 20);
                // The server's answer: the notice, and the kind's panel closes on the barracks' list.
                Assert.True(NotifiedText("Troops dismissed."));
                Assert.Null(GameObject.Find(Training + "Training"));
                Assert.NotNull(GameObject.Find(Kinds + "10002"));
            }
        }

        [Fact]
        public void ReservesScreenListsTheCitysTroopsAndReservesAndDismissesSomeArchers()
        {
            using (var session = new GameSession("reservist"))
            {
                string page = Root + "UIReserveService/";
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/pre_army", 60);
                // The totals of the city, and the reserves the server holds.
                Assert.Equal("200/1,000", Text(page + "TopPart/ProInfoGroup/Line_a/value"));
                Assert.Equal("50/1,000", Text(page + "TopPart/ProInfoGroup/Line_d/value"));
                Assert.Equal("Reserves:200", Text(page + "BottomDifferent/Rs_BottomPart_1/Grid/989999/Line2/CountLable"));

                // The troops in the city, kind by kind, and the traps.
                session.Click(page + "TabGroup/Bottom/Btn_activeService");
                string city = page + "BottomDifferent/As_BottomPart_0/ScrollView/UIGrid/";
                Assert.Equal("Troops in the city:150", Text(city + "Army_TipsBg/Label"));
                Assert.Equal("In the city:50", Text(city + "Army_TipsBg/Grid/989998/Line2/CountLable"));
                Assert.Equal("Traps:40/1,000", Text(city + "Trap_TipsBg/Label"));

                // Dismissing archers: more than the 50 in the city is held at 50; 20 go.
                session.Click(city + "Army_TipsBg/Grid/989998/Line2/Btn_fire");
                string pop = Root + "UIFiringTroopsPOP/";
                Assert.Equal("Archer", Text(pop + "Top_info/Lbl_name"));
                Assert.Equal("In the city:50", Text(pop + "Top_info/Lbl_num"));
                session.Host.Command("type " + pop + "NumSlider/spr_Input 70");
                session.Host.Frames(5);
                Assert.Equal("50", Input(pop + "NumSlider/spr_Input"));
                session.Host.Command("type " + pop + "NumSlider/spr_Input 20");
                session.Click(pop + "Btn_Train", 20);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Firing_Troops_POP));
                Assert.True(NotifiedText("Troops dismissed."));
            }
        }

        [Fact]
        public void ReservesAreCalledUpWithinWhatTheServerHolds()
        {
            using (var session = new GameSession("recruiter"))
            {
                string page = Root + "UIReserveService/BottomDifferent/";
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/pre_army", 60);
                session.Click(page + "Rs_BottomPart_1/Btn_Callup", 30);

                // The server's 200 reserve swordsmen: more are held at 200, 30 take 6 s of the city's 500.
                string input = page + "Rs_BottomPart_2/Grid/989999/NumSlider/spr_Input";
                session.Host.Command("type " + input + " 300");
                session.Host.Frames(5);
                Assert.Equal("200", Input(input));
                session.Host.Command("type " + input + " 30");
                session.Host.Frames(5);
                Assert.Equal("30/500", Text(page + "Rs_BottomPart_2/NumShow"));
                Assert.Equal("00:00:06", Text(page + "Rs_BottomPart_2/MaxNumShow"));

                // The call-up of the typed count runs on the city's recruiting queue, and the reserves left show with it.
                session.Click(page + "Rs_BottomPart_2/Btn_StartCallUp", 60);
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Recruit_Army);
                Assert.NotNull(bar);
                Assert.Equal(30, bar.DraftCount);
                Assert.Equal("00:00:10", Text(page + "Rs_BottomPart_3/BottomGroup/Progress Bar/Label"));
                string row = page + "Rs_BottomPart_3/ScrollView/UIGrid/x_reserveService_Item(Clone)/Line2/";
                Assert.Equal("Reserves:150", Text(row + "CountLable"));
                Assert.Equal("Calling up 30 Swordsman", Text(row + "reserveServiceShow"));
            }
        }

        private static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }

        [Fact]
        public void EmbassyListsTheTroopsAidingTheCityAndSendsThemBack()
        {
            using (var session = new GameSession("host"))
            {
                string page = Root + "UIEmbassy/";
                session.Click("MainCity_2.0/CityBuild/land23");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/embassy", 60);
                // Each aiding player with his troops, and the city's room for aid.
                Assert.Equal("500/2,000", Text(page + "Top_info/Info/Bar_left/Lbl_num"));
                var names = new System.Collections.Generic.List<string>();
                foreach (UILabel l in GameObject.Find(page + "Drag_panel/Panel/Grid").GetComponentsInChildren<UILabel>(true))
                {
                    names.Add(l.text);
                }
                Assert.Contains("Ally Bertram", names);
                Assert.Contains("420", names);
                Assert.Contains("Ally Cora", names);
                Assert.Contains("Knight", names);

                // Sending them all back asks first; the server's answer closes the embassy.
                session.Click(page + "Bottom_Btn/Btn_dissolution");
                UIData dialog = UIMgr.Instance.GetPage(EUIPage.UI_ShowTips);
                Assert.NotNull(dialog);
                Assert.Contains(dialog.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == "Send all reinforcing troops back home?");
                session.Click(PathOf(dialog.UIGo.transform.Find("Confirm/Speed/Btn_Speed")), 30);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Embassy));
            }
        }

        [Fact]
        public void BarbarianCampOnTheMapHiresItsTroopsAsFarAsTheResourcesGo()
        {
            using (var session = new GameSession("hirer"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                Vctor2 grid = new Vctor2(246, 250);
                PointInfo point;
                Assert.True(DataMgr.Instance.LandBuildingInfo.TryGetValue(grid, out point), "no camp on the map");
                Assert.Equal(PointType.type_tribecastle, point.Ptype);
                session.Click(PathOf(KindomSceneMgr.Instance.m_Kland_Dic[grid].transform), 30);
                // The first tap on a camp tells what camps are; closing the tip brings the camp's pop-up.
                UIData tip = UIMgr.Instance.GetPage(EUIPage.UI_Word_Pop);
                Assert.NotNull(tip);
                session.Click(PathOf(tip.UIGo.transform.Find("Mask")), 30);
                UIData panel = UIMgr.Instance.GetPage(EUIPage.UI_TouchPanel);
                Assert.NotNull(panel);
                Assert.Equal("Barbarian camp Lv.1", Text(Root + "UITouchPanel/Popup/bm_Boss/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/hire", 60);

                // The hire screen on the server's camp detail: the camp's swordsmen, what is left to hire
                // and the city's room for mercenaries; it offers all 300, whose food and wood the city lacks.
                string page = Root + "UIEmploybarbarian/";
                Assert.Equal("Swordsman", Text(page + "Upper/lbl_GName"));
                Assert.Equal("300/300", Text(page + "Upper/CanNumProBar/lbl_InfoNum"));
                Assert.Equal("800/1,000", Text(page + "Upper/MaxNumProBar/lbl_InfoNum"));
                Assert.Equal("300", GameObject.Find(page + "Mid/NumSlider/Input").GetComponent<UIInput>().value);
                Transform costs = GameObject.Find(page + "Mid/ScrollView/GNeedGrid").transform;
                Assert.Equal(2, costs.childCount);
                Assert.StartsWith("[FF2200]15,000[-]", costs.GetChild(0).Find("lbl_Content").GetComponent<UILabel>().text);
                session.Click(page + "Mid/btn_Employ", 10);
                Assert.True(NotifiedText("Not enough resources."), "no notice of the missing resources");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Employbarbarian));
                // The refused hire leaves the button to take the next tap.
                Assert.True(GameObject.Find(page + "Mid/btn_Employ").GetComponent<UIButton>().isEnabled, "the hire button stays off");

                // A hundred cost 5,000 of each: the hire is sent, the screen closes and they march home from the camp.
                session.Host.Command("type " + page + "Mid/NumSlider/Input 100");
                session.Host.Frames(5);
                Assert.StartsWith("[381600]5,000/", costs.GetChild(0).Find("lbl_Content").GetComponent<UILabel>().text);
                session.Click(page + "Mid/btn_Employ", 60);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Employbarbarian));
                marchinfo march = DataMgr.Instance.marchingInfoDictionary[9003];
                Assert.Equal(march_Type.hire_tribe_back, march.MType);
                Assert.Equal(grid, march.Source);
                Assert.Equal(new Vctor2(250, 250), march.Target);
                Assert.Equal(100, march.GetArmyNum());
            }
        }

        [Fact]
        public void GarrisonOfTheAlliancesNodeListsItsTroopsAndStationsSomeOfTheCitys()
        {
            using (var session = new GameSession("warden", "alliance_member.json"))
            {
                // The alliance's node on the kingdom map: its pop-up offers the garrison.
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                Vctor2 node = new Vctor2(251, 247);
                session.Click(PathOf(KindomSceneMgr.Instance.m_Kland_Dic[node].transform), 30);
                Assert.Equal("(SLV)Seal Altar", Text(Root + "UITouchPanel/Popup/bm_Empt/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/node_army", 60);

                // The troops stationed there, from the server: the defenders, then the aid by level.
                string page = Root + "UIGarrison/";
                Assert.Equal("Stationed troops: 500/5,000", Text(page + "TITLE_BG/Lbl"));
                Assert.Equal("400/1,000", Text(page + "Mid_1/ScrollView/Grid/Item2(Clone)/rt/Lbl_num"));
                var stationed = new System.Collections.Generic.List<string>();
                foreach (Transform row in GameObject.Find(page + "Mid_1/ScrollView/Grid").transform)
                {
                    if (row.name == "Item(Clone)")
                    {
                        stationed.Add(row.Find("rt/Lbl_name").GetComponent<UILabel>().text + " " + row.Find("rt/Lbl_").GetComponent<UILabel>().text);
                    }
                }
                Assert.Equal(new[] { "Swordsman Troops:300", "Archer Troops:120", "Knight Troops:80" }, stationed);

                // The city's own troops on the other tab; none chosen: the code's own message.
                session.Click(page + "Toggle/btn_Magic", 60);
                string grid = page + "Mid_2/ScrollView/Grid/";
                Assert.Equal("Swordsman", Text(grid + "10001/Lbl_name"));
                Assert.Equal("Archer", Text(grid + "10002/Lbl_name"));
                session.Host.Command("type " + grid + "10001/Kuang2 0");
                session.Host.Command("type " + grid + "10002/Kuang2 0");
                session.Click(page + "Mid_2/Bottom/Btn", 20);
                Assert.Equal("Choose the troops to send first.", Text(Warning + "lbl_Content"));
                session.Click(Warning + "Btn_Confirm", 10);

                // Eighty swordsmen and the archers' 50 (no more than the city holds) march to the node.
                session.Host.Command("type " + grid + "10001/Kuang2 80");
                session.Host.Command("type " + grid + "10002/Kuang2 90");
                session.Host.Frames(5);
                Assert.Equal("50", Text(grid + "10002/Kuang2/Num"));
                Assert.Equal("130/1,000", Text(page + "Mid_2/Bottom/Icon/GameObject"));
                session.Click(page + "Mid_2/Bottom/Btn", 60);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Garrison));
                marchinfo march = Assert.Single(DataMgr.Instance.marchingInfoDictionary.Values);
                Assert.Equal(march_Type.zone_army_go, march.MType);
                Assert.Equal(node, march.Target);
                Assert.Equal(130, march.GetArmyNum());
                // The answer's speeds draw its line on the map, and the march takes a march line.
                Assert.Contains(DataMgr.Instance.AllBars, b => b.Type == TimeQueueType.March && b.MarchBarInfo != null && b.MarchBarInfo.marchID == 9501);
                // The march list reads its way to the node, in the lord's kingdom.
                session.Click(Root + "UIKingdom/Wild/Btns/Btn_Troop");
                Assert.Equal(string.Format(I18N.T("march_management_3"), "K:1 X:251 Y:247"), Text(Root + "UImarchList/ListBg/ItemPanel/Grid/101/ItemGrid/9501/lbl_pos"));
            }
        }

        [Fact]
        public void WallRepairsTheDamagedTrapsOnItsOwnQueue()
        {
            using (var session = new GameSession("mender"))
            {
                session.Click("MainCity_2.0/CityBuild/land2");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/xiufuxianjing", 60);
                string page = Root + "UITreatArmy/Mid/";
                Assert.Equal("Repair Traps", Text(Root + "UITreatArmy/Top/lbl_Title"));
                // Only the traps are listed, not the wounded troops.
                Assert.Equal("/10", Text(page + "InfoPanel/View/Grid/50001/lbl_num"));
                Assert.Null(GameObject.Find(page + "InfoPanel/View/Grid/10001"));
                Assert.Equal("Damaged 10/500", Text(page + "InfoPanel/lbl_MaxNum"));

                session.Click(page + "Btn_Treat", 30);
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Recover_Trap);
                Assert.NotNull(bar);
                Assert.Equal(10, bar.BarCount);
                Assert.Null(DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Recover_Troop));
            }
        }

        [Fact]
        public void HospitalSharesScarceFoodAmongTheWoundedHighestKindFirst()
        {
            // A city with 600 food: archers (the higher kind) take 400 for their 20, swordsmen get 8 of 30.
            using (var session = new GameSession("hungry", state => state["responses"]["s2c_castle_resourece_response"]["food"]["res_current_value"] = 600))
            {
                session.Click("MainCity_2.0/CityBuild/land21");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/heal", 60);
                string grid = Root + "UITreatArmy/Mid/InfoPanel/View/Grid/";
                Assert.Equal("20", Input(grid + "10002/NumSlider/spr_Input"));
                Assert.Equal("8", Input(grid + "10001/NumSlider/spr_Input"));
                Assert.Equal("Wounded 28/1000", Text(Root + "UITreatArmy/Mid/InfoPanel/lbl_MaxNum"));
            }
        }
    }
}
