using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// A tap on a land of the city: building on empty land, upgrading with the needs and
    /// their detail list, speeding a build up with an item, for free and with gold, unlocking a
    /// locked land, demolishing a building, collecting what the resource buildings gathered. The start data holds a castle, a barracks, a farm, empty lands inside and
    /// outside, and two locked lands (one needs castle level 2).
    /// </summary>
    public class CityTests
    {
        private const string Land = "MainCity_2.0/CityBuild/land";
        // The main screen's list of the city's queues: its rows, and its switch that opens and folds it.
        private const string Bars = Root + "UIMainMenu/TimeBarList/Grid/";
        private const string Switch = Root + "UIMainMenu/TimeBarList/btn_Switch";
        // The floating text that rises over a land or building.
        private const string Rising = "MainUICamera/UIRoot/SceneTag/HUDText(Clone)/HUD";

        private static GameSession Start(string account)
        {
            // The start data with the city's own lands alone (1 to 9): the buildings that the other
            // tests put on their lands would leave nothing to build here.
            var session = new GameSession(account, state =>
            {
                foreach (JArray list in state["responses"]["s2c_tile_build_response"].Children<JProperty>().Select(p => p.Value).OfType<JArray>())
                {
                    foreach (JToken tile in list.Where(t => (int)t["tile_id"] > 9).ToList())
                    {
                        tile.Remove();
                    }
                }
            });
            // The city's lands come with the server's buildings.
            for (int i = 0; i < 500 && (DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 8) == null
                || DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 3).Build == null); i++)
            {
                session.Host.Frame();
            }
            return session;
        }

        private static CityLandInfo LandInfo(int land)
        {
            return DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, land);
        }

        private static string LandTimer(int land)
        {
            GameObject go = GameObject.Find("MainUICamera/UIRoot/SceneTag/CityLvTag/progress_" + land + "/BarItem/Scroll/lbl_Time");
            return go != null ? go.GetComponent<UILabel>().text : null;
        }

        /// <summary>A running timer: it reads the seconds given, or a little less as it counts down.</summary>
        private static void CountsDownFrom(int seconds, string timer)
        {
            Assert.InRange(System.TimeSpan.Parse(timer).TotalSeconds, seconds - 10, seconds);
        }

        /// <summary>Taps the empty land 4 and builds the academy from its list.</summary>
        private static void BuildAcademy(GameSession session)
        {
            session.Click(Land + "4");
            session.Click(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/201");
            session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_Build", 60);
        }

        [Fact]
        public void TappingEmptyLandListsWhatMayBeBuiltAndBuildingStartsItsTimer()
        {
            using (var session = Start("founder"))
            {
                session.Click(Land + "4");
                Transform grid = GameObject.Find(Root + "UIBuildingList/Mid/ListPanel/ItemGrid").transform;
                Assert.Equal(new[] { "201", "701", "1101", "1801" },
                    Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).name).OrderBy(n => int.Parse(n)).ToArray());
                Assert.Equal("Academy", Text("UIBuildingList/Mid/ListPanel/ItemGrid/201/lbl_Name"));

                // The tavern needs castle level 2: its page says so and offers no build.
                session.Click(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/1101");
                Assert.Equal(I18N.T("city_info_6"), Text("UIBuildingPop/Build/CanBuild/lbl_Warning"));
                Assert.False(GameObject.Find(Root + "UIBuildingPop/Build/CanBuild/btn_Build").GetComponent<UIButton>().enabled);
                session.Click(Root + "UIBuildingPop/Build/Title/btn_Close");

                // The treasury needs more food than the city holds.
                session.Click(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/1801");
                Assert.Equal(I18N.T("city_info_9"), Text("UIBuildingPop/Build/CanBuild/lbl_Warning"));
                session.Click(Root + "UIBuildingPop/Build/Title/btn_Close");

                session.Click(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/201");
                Assert.Equal("Academy", Text("UIBuildingPop/Build/Title/lbl_Title"));
                Assert.Equal(UIUsefulTool.FormatTimeStr(120), Text("UIBuildingPop/Build/CanBuild/TimeView/lbl_OrgTNum"));
                session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_Build", 60);
                Assert.Null(GameObject.Find(Root + "UIBuildingList"));
                CityBuildInfo academy = LandInfo(4).Build;
                Assert.Equal(201, academy.BuildID);
                Assert.Equal(buildState.creating, academy.State);
                CountsDownFrom(120, LandTimer(4));

                // The outside land lists the outside kinds; a second build waits for the queue.
                session.Click(Land + "6");
                Assert.NotNull(GameObject.Find(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/2201"));
                Assert.NotNull(GameObject.Find(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/2001"));
                session.Click(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/2201");
                Assert.Equal("Lumber Mill", Text("UIBuildingPop/Build/Title/lbl_Title"));
                session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_Build", 60);
                Assert.True(Texts(EUIPage.UI_ShowTips).Contains(I18N.T("build_info_10")), "no busy-queue message");
                Assert.Equal("A building is already under way. Speed it up?", GameObject.Find("MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/lbl_Content").GetComponent<UILabel>().text);
                Assert.Null(LandInfo(6).Build);
            }
        }

        [Fact]
        public void TheMainScreenListsTheCitysQueuesWhoseButtonsDoWhatTheirModesSay()
        {
            using (var session = Start("overseer"))
            {
                // After login the city's queues stand in the list in their order, the idle ones saying so.
                Assert.True(session.FramesUntil(() => GameObject.Find(Bars + "Troop") != null
                    && Text(Bars + "Troop/root/Lbl_num") == I18N.T("progressbar_state_3"), 3000), "no queue list");
                Assert.Equal(I18N.T("progressbar_state_1"), Text(Bars + "Building/root/Lbl_num"));
                Transform rows = GameObject.Find(Bars.TrimEnd('/')).transform;
                int[] weights = Enumerable.Range(0, rows.childCount)
                    .Select(i => DataMgr.Instance.AllBars.Find(b => b.transform == rows.GetChild(i)).Weight).ToArray();
                Assert.Equal(weights.OrderBy(w => w), weights);
                // The Magic Dragon's box counts down with the city's dragon.
                string dragon = Text(Bars + "DragonMagic/root/Lbl_num");
                CountsDownFrom(1800, dragon);
                Assert.True(session.FramesUntil(() => Text(Bars + "DragonMagic/root/Lbl_num") != dragon, 3000), "the dragon's timer stands still");

                // The idle training's button goes to the barracks, and the list folds.
                session.Click(Bars + "Troop/root/Btn", 60);
                Assert.Equal("Barracks", Text("UITraining/Top/lbl_Title"));
                Assert.Null(GameObject.Find(Bars.TrimEnd('/')));
                session.Click(Root + "UITraining/Top/btn_Return");
                session.Click(Switch);

                // The academy's build: its timer counts down in the list and on the land.
                BuildAcademy(session);
                string started = Text(Bars + "Building/root/Lbl_num");
                CountsDownFrom(120, started);
                Assert.True(session.FramesUntil(() => Text(Bars + "Building/root/Lbl_num") != started && LandTimer(4) != started, 3000),
                    "the build's timer stands still");

                // Beyond the free limit (a minute) its button speeds the build up.
                Assert.Equal("btn_speed", GameObject.Find(Bars + "Building/root/Btn").GetComponent<UIButton>().normalSprite);
                session.Click(Bars + "Building/root/Btn");
                Assert.Equal("Construction: Academy Lv.1", Text("UISpeedUp/ListBg/bar/Bg_Upper/Lbl_title"));
                session.Click(Root + "UISpeedUp/Top/Btn_Return");
                session.Click(Switch);

                // A training shows its bar; its button speeds it up.
                session.Click(Land + "3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                session.Click(Root + "UITraining/Mid/InfoPan_Train/PanelBg/TypeView/Normal/table/10003", 60);
                session.Click(Root + "UITraining/Mid/Training/ResInfo/Btn_Train", 30);
                CountsDownFrom(20, Text(Bars + "Troop/root/Lbl_num"));
                session.Click(Bars + "Troop/root/Btn");
                Assert.Equal("Training: Knight x5", Text("UISpeedUp/ListBg/bar/Bg_Upper/Lbl_title"));
            }
        }

        [Fact]
        public void UpgradingTheBarracksListsItsNeedsAndDetailsAndStartsTheUpgrade()
        {
            using (var session = Start("mason"))
            {
                session.Click(Land + "3");
                Assert.Equal("Barracks Lv.1", Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                Assert.Equal("1/2", Text("UIBuildingPop/Build/Lab_BuildLV"));
                Assert.True(Texts("UIBuildingPop/Build/ScrollView/Grid").Contains("Food:"));
                Assert.True(Texts("UIBuildingPop/Build/ScrollView/Grid").Contains("[361C00]" + DataMgr.CurCastleInfo.GetResNum("food").ToString("N0") + "/300[-]"));

                // The details: each level's needs, from the building's level rows.
                session.Click(Root + "UIBuildingPop/Build/ScrollView/Grid/ButtonItem/btn_Detail");
                Assert.Equal("Barracks", Text("UIDetialList/Title/lbl_Title"));
                string[] cells = GameObject.Find(Root + "UIDetialList/Info/ScrollView/NorItem_1/Info/Grid").GetComponentsInChildren<UILabel>()
                    .Select(l => l.text).ToArray();
                Assert.Equal(new[] { "1", "0", "0", "2", "300", "300" }, cells);
                session.Click(Root + "UIDetialList/Title/btn_Close");

                session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_Build", 60);
                CityBuildInfo barracks = LandInfo(3).Build;
                Assert.Equal(502, barracks.BuildID);
                Assert.Equal(buildState.updating, barracks.State);
                CountsDownFrom(60, LandTimer(3));
            }
        }

        [Fact]
        public void DestroyingTheBarracksStartsItsDemolitionWhichASpeedUpCompletesLeavingTheLandEmpty()
        {
            using (var session = Start("wrecker"))
            {
                session.Click(Land + "3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                session.Click(Root + "UIBuildingPop/Build/ScrollView/Grid/ButtonItem/btn_Destroy", 10);
                Assert.Equal(UIUsefulTool.FormatTimeStr(90), Text("UIBuildingPop/DestoryPan/btn_Move/lbl_Time"));
                session.Click(Root + "UIBuildingPop/DestoryPan/btn_Move");
                Assert.Null(GameObject.Find(Root + "UIBuildingPop"));
                Assert.Equal(buildState.destroy, LandInfo(3).Build.State);
                CountsDownFrom(90, LandTimer(3));

                // The land now offers the demolition's speed-up, without the free finish.
                session.Click(Land + "3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/speedUp");
                CountsDownFrom(90, Text("UISpeedUp/ListBg/bar/ProgressBar/InfoTime"));
                Assert.Equal("Demolition: Barracks", Text("UISpeedUp/ListBg/bar/Bg_Upper/Lbl_title"));

                // The five-minute item outlasts the demolition: asked first, then the land is cleared.
                session.Click(Root + "UISpeedUp/ListBg/ItemPanel/Grid/10101/UseButton");
                const string Ask = "MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/";
                Assert.Equal(I18N.T("speed_up_8"), GameObject.Find(Ask + "lbl_Content").GetComponent<UILabel>().text);
                session.Click(Ask + "Btn_Speed", 60);
                Assert.Null(GameObject.Find(Root + "UISpeedUp"));
                Assert.Null(LandInfo(3).Build);
                Assert.Null(LandTimer(3));
                Assert.Equal(4, ItemMgr.Instance.GetHaveCountByItemID_Bag(10101));

                // The empty land offers building again, the barracks among the kinds.
                session.Click(Land + "3");
                Assert.Equal("Barracks", Text("UIBuildingList/Mid/ListPanel/ItemGrid/501/lbl_Name"));
            }
        }

        [Fact]
        public void TheDemolitionItemBoughtWithGoldClearsTheLandAtOnce()
        {
            using (var session = Start("razer"))
            {
                session.Click(Land + "3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                session.Click(Root + "UIBuildingPop/Build/ScrollView/Grid/ButtonItem/btn_Destroy", 10);
                Assert.Equal("50", Text("UIBuildingPop/DestoryPan/btn_Buy/buy/lbl_GoldNum"));
                session.Click(Root + "UIBuildingPop/DestoryPan/btn_Buy", 60);
                Assert.Null(GameObject.Find(Root + "UIBuildingPop"));
                Assert.Null(LandInfo(3).Build);
                Assert.Null(LandTimer(3));
                Assert.Equal(450, DataMgr.Instance.UserData.Gold);
            }
        }

        [Fact]
        public void ADemolitionWhileABuildRunsIsRefusedAndOffersTheBuildsSpeedUp()
        {
            using (var session = Start("impatient"))
            {
                BuildAcademy(session);
                session.Click(Land + "3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                session.Click(Root + "UIBuildingPop/Build/ScrollView/Grid/ButtonItem/btn_Destroy", 10);
                session.Click(Root + "UIBuildingPop/DestoryPan/btn_Move");
                const string Ask = "MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/";
                Assert.Equal(I18N.T("prompt_info_70"), GameObject.Find(Ask + "lbl_Content").GetComponent<UILabel>().text);
                Assert.Equal(buildState.normal, LandInfo(3).Build.State);

                // Its confirmation opens the running build's speed-up.
                session.Click(Ask + "Btn_Speed");
                CountsDownFrom(120, Text("UISpeedUp/ListBg/bar/ProgressBar/InfoTime"));
                Assert.Equal(buildState.creating, LandInfo(4).Build.State);
            }
        }

        [Fact]
        public void ChangingTheFarmWithTheLumberMillSwapsTheirLands()
        {
            using (var session = Start("planner"))
            {
                session.Click(Land + "5");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                session.Click(Root + "UIBuildingPop/Build/ScrollView/Grid/ButtonItem/btn_Change");
                Assert.True(CitySceneMgr.Instance.IsInChangeBulidings);

                // A building of the inner city is no partner: the tap ends the change, no item page.
                session.Click(Land + "3");
                Assert.False(CitySceneMgr.Instance.IsInChangeBulidings);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_CityChangeBulid));
                session.Click(Land + "5");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                session.Click(Root + "UIBuildingPop/Build/ScrollView/Grid/ButtonItem/btn_Change");

                // The other building of the outer city: the mover item's page, then its use.
                session.Click(Land + "9");
                Assert.Equal("Owned:1", Text("UIUseChangeBulidItemPop/Top_info/Lbl_name"));
                session.Click(Root + "UIUseChangeBulidItemPop/Btn_Employing", 60);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_CityChangeBulid));
                Assert.Equal(2201, LandInfo(5).Build.BuildID);
                Assert.Equal(2001, LandInfo(9).Build.BuildID);
            }
        }

        [Fact]
        public void ASpeedUpItemShortensTheBuildAndTheFreeFinishCompletesIt()
        {
            using (var session = Start("hastener"))
            {
                BuildAcademy(session);
                session.Click(Land + "4");
                Assert.Equal(I18N.T("25"), Text("UITouchPanel/Popup/BtnRoot/speedUp/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/speedUp");
                CountsDownFrom(120, Text("UISpeedUp/ListBg/bar/ProgressBar/InfoTime"));
                Assert.Equal("Construction: Academy Lv.1", Text("UISpeedUp/ListBg/bar/Bg_Upper/Lbl_title"));
                Assert.Equal("3", Text("UISpeedUp/ListBg/ItemPanel/Grid/10102/Num"));

                // The one-minute item: the bar and the land's timer show a minute left, the bag one item less.
                session.Click(Root + "UISpeedUp/ListBg/ItemPanel/Grid/10102/UseButton");
                // Once the build's first second has passed, the minute outlasts what is left beyond the free minute: asked first.
                const string Confirm = "MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/Btn_Speed";
                if (GameObject.Find(Confirm) != null)
                {
                    session.Click(Confirm);
                }
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building);
                Assert.InRange(bar.Seconds - bar.PassSeds, 50, 60);
                CountsDownFrom(60, Text("UISpeedUp/ListBg/bar/ProgressBar/InfoTime"));
                CountsDownFrom(60, LandTimer(4));
                Assert.Equal(2, ItemMgr.Instance.GetHaveCountByItemID_Bag(10102));

                // Under the free limit (a minute) the free finish completes the build.
                Assert.Equal(I18N.T("27"), Text("UISpeedUp/freeItem/FreeButton/Label"));
                session.Click(Root + "UISpeedUp/freeItem/FreeButton", 20);
                Assert.Null(GameObject.Find(Root + "UISpeedUp"));
                Assert.False(DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building).IsBusy);
                Assert.Null(LandTimer(4));
                Assert.Equal(buildState.normal, LandInfo(4).Build.State);
            }
        }

        [Fact]
        public void ASpeedUpBoughtWithGoldCompletesTheRunningBuild()
        {
            using (var session = Start("spender"))
            {
                BuildAcademy(session);
                session.Click(Land + "4");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/speedUp");
                // The half-hour item is not in the bag: the shop's price buys and uses it.
                Assert.Equal("0", Text("UISpeedUp/ListBg/ItemPanel/Grid/10103/Num"));
                Assert.Equal("150", Text("UISpeedUp/ListBg/ItemPanel/Grid/10103/BuyButton/pricegold"));
                session.Click(Root + "UISpeedUp/ListBg/ItemPanel/Grid/10103/BuyButton");
                session.Click("MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/Btn_Speed", 20);
                Assert.Null(GameObject.Find(Root + "UISpeedUp"));
                Assert.Equal(buildState.normal, LandInfo(4).Build.State);
                Assert.Null(LandTimer(4));
                Assert.Equal(350, DataMgr.Instance.UserData.Gold);
                Assert.Equal("350", Text("UIMainMenu/Top/HidePartail/Gold/lbl_Num"));
            }
        }

        [Fact]
        public void InstantBuildWithGoldCompletesTheBuildAndTakesTheGold()
        {
            using (var session = Start("goldsmith"))
            {
                session.Click(Land + "4");
                session.Click(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/201");
                Assert.Equal("30", Text("UIBuildingPop/Build/CanBuild/btn_ImmBuild/lbl_GoldNum"));
                session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_ImmBuild", 20);
                Assert.Null(GameObject.Find(Root + "UIBuildingPop"));
                CityBuildInfo academy = LandInfo(4).Build;
                Assert.Equal(201, academy.BuildID);
                Assert.Equal(buildState.normal, academy.State);
                Assert.True(Texts(EUIPage.UI_Notify).Contains("Construction: Academy Lv.1"), "no built notice");
                Assert.Equal(470, DataMgr.Instance.UserData.Gold);
            }
        }

        [Fact]
        public void UnlockingALandOpensItForBuilding()
        {
            using (var session = Start("settler"))
            {
                // Land 7 needs castle level 2: the page says so.
                session.Click(Land + "7");
                Assert.Equal("Needs castle level 2.", Text("UIUnlockLand/UnlockPop2/lblDesc"));
                session.Click(Root + "UIUnlockLand/UnlockPop2/btnOk");
                Assert.Equal(landState.locked, LandInfo(7).State);

                session.Click(Land + "8");
                Assert.Equal(I18N.T("tile_info_3"), Text("UIUnlockLand/UnlockPop/btn_clear/Label"));
                session.Click(Root + "UIUnlockLand/UnlockPop/btn_clear");
                Assert.Equal(landState.unlocking, LandInfo(8).State);
                CountsDownFrom(60, LandTimer(8));

                // Finished at once for the gold the server asks.
                session.Click(Land + "8");
                Assert.Equal("20", Text("UIUnlockLand/UnlockPop/btn_Immed/Lbl_goldNum"));
                session.Click(Root + "UIUnlockLand/UnlockPop/btn_Immed");
                Assert.Equal(landState.wait, LandInfo(8).State);
                Assert.Equal(480, DataMgr.Instance.UserData.Gold);
                // The queue list's unlock row stops at nought, no second left.
                Assert.Equal(UIUsefulTool.FormatTimeStr(0), Text(Bars + "UnlockLand/root/Lbl_num"));

                // Its reward claimed with back (the engine raises it for the Escape key) as with the
                // pop-up's button, the land is open and lists what may be built there.
                session.Click(Land + "8");
                Assert.True(session.FramesUntil(() => GameObject.Find(Root + "UIReward/SmallPop/Panel/btn_Get") != null, 300), "no reward pop-up");
                EventSysteam.RaiseClickEscape();
                session.Host.Frames(30);
                Assert.Equal(landState.normal, LandInfo(8).State);
                // Its gains rise over the land in words, the server's population first.
                Assert.True(session.FramesUntil(() => GameObject.Find(Rising) != null, 60), "nothing rises over the land");
                Assert.Equal("Population +0", GameObject.Find(Rising).GetComponent<UILabel>().text);
                // The unlock timer leaves the row: it asks for the next land to clear.
                Assert.True(session.FramesUntil(() => Text(Bars + "UnlockLand/root/Lbl_num") == I18N.T("progressbar_state_21"), 300), "the unlock timer stays");
                session.Click(Land + "8");
                Assert.NotNull(GameObject.Find(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/2201"));
            }
        }

        [Fact]
        public void TheFarmShowsItsOutputAndTheResourceButtonsOpenTheResourceList()
        {
            using (var session = Start("farmer"))
            {
                session.Click(Land + "5");
                Assert.Equal("Farm Lv.1", Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/view_output");
                string[] rows = GameObject.Find(Root + "UIBuildingCheck/InfoPan/Mid/Grid").GetComponentsInChildren<UILabel>()
                    .Select(l => l.text).ToArray();
                Assert.Equal(new[] { "Food per hour", "300", "Food held", "1,250" }, rows);
                // Its details: the farm's levels and their needs.
                session.Click(Root + "UIBuildingCheck/InfoPan/Mid/btn_Detail");
                Assert.Equal("Farm", Text("UIDetialList/Title/lbl_Title"));
                Assert.Equal(new[] { "1", "0", "0", "2", "0", "200" }, GameObject.Find(Root + "UIDetialList/Info/ScrollView/NorItem_1/Info/Grid")
                    .GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray());
                session.Click(Root + "UIDetialList/Title/btn_Close");
                session.Click(Root + "UIBuildingCheck/Top/Btn_Return");

                // The main screen's food button: the city's food output per hour and store.
                session.Click(Root + "UIMainMenu/Top/Resource/btn_Food");
                Assert.Equal("600/h", Text("UIResourceList/Mid/DetailView/VFood/lbl_OutNum"));
                Assert.Equal("20,000", Text("UIResourceList/Mid/DetailView/VFood/lbl_StoreNum"));
                session.Click(Root + "UIResourceList/Mid/ResBtns/iron");
                Assert.Equal("100/h", Text("UIResourceList/Mid/DetailView/VIron/lbl_OutNum"));

                // The population pop-up from the main screen, closed by its mask.
                session.Click(Root + "UIResourceList/Mid/Top/btn_Return");
                session.Click(Root + "UIMainMenu/Top/HidePartail/LevelUpBtn");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Population_Pop));
                session.Click(Root + "UIPopulationPop/Mask");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Population_Pop));
            }
        }

        private static string[] GatherTips()
        {
            Transform tags = GameObject.Find("MainUICamera/UIRoot/SceneTag/CityLvTag").transform;
            return Enumerable.Range(0, tags.childCount).Select(i => tags.GetChild(i)).Where(t => t.name == "ResObjTip" && t.gameObject.activeInHierarchy)
                .Select(t => t.Find("top").GetComponent<UISprite>().spriteName).ToArray();
        }

        [Fact]
        public void TappingAResourceBuildingsGatherIconCollectsItIntoTheMainScreensCount()
        {
            using (var session = Start("harvester"))
            {
                // The farm's and the lumber mill's icons: what each gathered since the last collection.
                const string Tip = "MainUICamera/UIRoot/SceneTag/CityLvTag/ResObjTip";
                Assert.True(session.FramesUntil(() => GatherTips().Length == 2, 300), "no gather icons");
                Assert.Equal(new[] { "Btn_shouqu6", "Btn_shouqu5" }, GatherTips());
                Assert.Equal("5K", Text("UIMainMenu/Top/Resource/btn_Food/lbl_Count"));

                // The collection rises over the land as floating text, and the count takes the server's.
                session.Host.Command("click " + Tip);
                Assert.True(session.FramesUntil(() => GameObject.Find(Rising) != null, 60), "nothing rises over the farm");
                Assert.Equal("Food:+300", GameObject.Find(Rising).GetComponent<UILabel>().text);
                session.Host.Frames(10);
                Assert.Equal("5.3K", Text("UIMainMenu/Top/Resource/btn_Food/lbl_Count"));
                Assert.Equal(new[] { "Btn_shouqu5" }, GatherTips());

                session.Click(Tip, 60);
                Assert.Equal("5.6K", Text("UIMainMenu/Top/Resource/btn_Wood/lbl_Count"));
                Assert.Empty(GatherTips());
            }
        }

        [Fact]
        public void ASecondFarmGetsItsOwnGatherIconAndTheCollectionClearsBoth()
        {
            using (var session = Start("twofarms"))
            {
                Assert.True(session.FramesUntil(() => GatherTips().Length == 2, 300), "no gather icons");
                // A second farm on the outer land 6, built at once.
                session.Click(Land + "6");
                session.Click(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/2001");
                session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_ImmBuild", 20);
                Assert.Equal(2001, LandInfo(6).Build.BuildID);
                Assert.True(session.FramesUntil(() => GatherTips().Length == 3, 300), "no gather icon over the new farm");
                Assert.Equal(new[] { "Btn_shouqu6", "Btn_shouqu5", "Btn_shouqu6" }, GatherTips());

                // Collecting the food takes both farms' icons away; the lumber mill's stays.
                session.Click("MainUICamera/UIRoot/SceneTag/CityLvTag/ResObjTip", 60);
                Assert.Equal(new[] { "Btn_shouqu5" }, GatherTips());
            }
        }

        [Fact]
        public void TheCastlesCityInfoShowsTheTownHallWithTheCitysBuildings()
        {
            using (var session = Start("mayor"))
            {
                session.Click(Land + "1");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/city_info");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_TownHall));
                Assert.Equal("mayor", Text("UITownHall/CityInfoView/CityViewItem/cityName"));
                Assert.Equal("Level1", Text("UITownHall/CityInfoView/CityViewItem/Lvshow"));
                // With no breakdown and no rename open, back (the engine raises it for the Escape key)
                // closes the town hall.
                EventSysteam.RaiseClickEscape();
                session.Host.Frames(15);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_TownHall));
                session.Click(Land + "1");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/city_info");

                // The city tab: the town hall's groups of troops and resources, each with its rows.
                session.Click(Root + "UITownHall/TabGroup/Top/Btn_a");
                Dictionary<string, string[]> groups = Groups("UITownHall/CityInfoView/Grid");
                Assert.Equal(new[] { "Troops", "Food", "Wood", "Stone", "Iron", "Silver", "Culture" }, groups.Keys.ToArray());
                Assert.Equal(new[] { "Held：" + DataMgr.CurCastleInfo.GetResNum("food").ToString("N0"), "Storage：20,000", "Output：600/h", "Upkeep：0/h" },
                    groups["Food"]);

                // A group's button opens its breakdown: the troops group's.
                session.Click(Root + "UITownHall/CityInfoView/Grid/ElemeModel(Clone)/Button");
                groups = Groups("UITownHall/SecondUI_property/Grid");
                Assert.Equal(new[] { "Troops info", "My troops", "My reinforcements", "My hospital" }, groups.Keys.ToArray());
                Assert.Contains("Troop capacity：" + DataMgr.CurCastleInfo.TroopMaxNum.ToString("N0"), groups["Troops info"]);

                // The buildings tab: every kind the city may have, with the count of those built.
                session.Click(Root + "UITownHall/TabGroup/Top/Btn_b");
                Transform view = GameObject.Find(Root + "UITownHall/BuildScrollView/BuildInfoView").transform;
                string[] inner = Names(view.Find("TopPart/TopGrid"));
                Assert.Subset(new HashSet<string>(inner), new HashSet<string> { "Castle", "Barracks", "Academy", "Hospital", "Tavern", "Treasury" });
                Transform outer = view.Find("ButtonPart/Grid");
                Assert.Equal(new[] { "Wall", "Farm", "Lumber Mill" }, Names(outer));
                Assert.Equal("1", outer.GetChild(1).Find("NumGroup/Label").GetComponent<UILabel>().text);

                // A touch on a building's icon tells how many stand and the highest level.
                const string Tip = "MainUICamera/UIRoot/FrontRoot/UIExplainTips/Bottom2Top/Label";
                session.Click(Root + "UITownHall/BuildScrollView/BuildInfoView/TopPart/TopGrid/BuildIcon(Clone)/Icon", 5);
                Assert.Equal("Castle: 1 built, highest Lv.1", GameObject.Find(Tip).GetComponent<UILabel>().text);
                session.Click(Root + "UITownHall/BuildScrollView/BuildInfoView/ButtonPart/Grid/BuildIcon(Clone)/Icon", 5);
                Assert.Equal("Wall: 1 built, highest Lv.1", GameObject.Find(Tip).GetComponent<UILabel>().text);
            }
        }

        /// <summary>The town hall's groups under the grid: each group's title and its rows' name and value.</summary>
        private static Dictionary<string, string[]> Groups(string grid)
        {
            Transform t = GameObject.Find(Root + grid).transform;
            var groups = new Dictionary<string, string[]>();
            for (int i = 0; i < t.childCount; i++)
            {
                Transform rows = t.GetChild(i).Find("Grid");
                groups[t.GetChild(i).Find("Title").GetComponent<UILabel>().text] = Enumerable.Range(0, rows.childCount).Select(r => rows.GetChild(r))
                    .Select(r => r.Find("valueLable").GetComponent<UILabel>().text + r.Find("TitleInfoLable").GetComponent<UILabel>().text).ToArray();
            }
            return groups;
        }

        [Fact]
        public void TheAllianceCitysResourceButtonsListTheAlliancesResources()
        {
            using (var session = new GameSession("treasurer", "alliance_member.json"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Alliance", 90);
                session.Click(Root + "UIAllianceCity/Top/Resource_Grid/btn_Stone");
                Assert.Equal("Alliance resources", Text("UIResourceListPop/Lbl_title"));
                Transform grid = GameObject.Find(Root + "UIResourceListPop/Grid").transform;
                string[] rows = Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i))
                    .Select(r => r.Find("Lbl_name").GetComponent<UILabel>().text + " " + r.Find("Lbl_num").GetComponent<UILabel>().text).ToArray();
                Assert.Equal(new[] { "Contribution 600", "Exploits 0", "Alliance Gold 1,500", "Contracts 300", "Drafts 0" }, rows);
                session.Click(Root + "UIResourceListPop/Mask");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Resource_List_Pop));
            }
        }

        [Fact]
        public void TheDetailsOfTheFieldTheLordGathersAtShowWhatIsLeftAndWhatItMayBring()
        {
            // The start data with the lord's troops gathering at the farm field (248, 252).
            using (var session = new GameSession("reaper", state =>
            {
                JObject march = JObject.Parse(@"{ ""userID"": ""{user_id}"", ""userName"": ""{name}"", ""march_id"": 9101, ""Mtype"": 3, ""kingdom"": 1,
                    ""sourceX"": 250, ""sourceY"": 250, ""TargetX"": 248, ""TargetY"": 252, ""Speedlist"": [ { ""march_speed"": 1, ""march_time"": 40 } ], ""Alist"": [ { ""AID"": 101, ""ACount"": 200 } ] }");
                ((JArray)state["responses"]["s2c_enter_map_response"]["map_info"]["map_info"]).Add(new JObject { ["Ptype"] = (int)PointType.type_march, ["march_info"] = march });
                state["responses"]["s2c_March_Info_Response?type=0"] = new JObject { ["marching_info"] = new JArray(march) };
            }))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                KingdomMapTests.Tap(session, 248, 252);
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/view");
                Assert.Equal("Farm Lv.2", Text("UIFarmPOP/Lbl_Title"));
                Assert.Equal("Total: 12,000", Text("UIFarmPOP/Mid/Lbl_info/Lbl_Total"));
                Assert.Equal("Left: 11,800", Text("UIFarmPOP/Mid/Lbl_info/Lbl_Left"));
                Assert.Equal(new[] { "Food", "Lord EXP", "1,000 Food", "5,000 Food" },
                    Enumerable.Range(0, 4).Select(i => Text("UIFarmPOP/Bottom/Grid/Icon_item" + i + "/Lbl")).ToArray());
                session.Click(Root + "UIFarmPOP/Bg_mask");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_FarmPOP));
            }
        }

        private static string[] Names(Transform grid)
        {
            return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).Find("BuildName").GetComponent<UILabel>().text).ToArray();
        }

        [Fact]
        public void ABuildingAtItsTopLevelOffersNoUpgrade()
        {
            using (var session = Start("topper"))
            {
                // The wall has one level only.
                session.Click(Land + "2");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                Assert.Equal("1/1", Text("UIBuildingPop/Build/Lab_BuildLV"));
                Assert.False(GameObject.Find(Root + "UIBuildingPop").transform.Find("Build/CanBuild/btn_Build").gameObject.activeSelf);
                Assert.False(GameObject.Find(Root + "UIBuildingPop").transform.Find("Build/CanBuild/btn_ImmBuild").gameObject.activeSelf);
                Assert.NotNull(GameObject.Find(Root + "UIBuildingPop/Build/maxLv/Full"));
            }
        }

        [Fact]
        public void AnInstantBuildDearerThanTheGoldHeldSendsNothingAndOffersGold()
        {
            using (var session = Start("pauper"))
            {
                session.Click(Land + "4");
                session.Click(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/701");
                Assert.Equal("900", Text("UIBuildingPop/Build/CanBuild/btn_ImmBuild/lbl_GoldNum"));
                Assert.Equal(Color.red, GameObject.Find(Root + "UIBuildingPop/Build/CanBuild/btn_ImmBuild/lbl_GoldNum").GetComponent<UILabel>().color);
                session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_ImmBuild");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_first_chargepacks_pop));
                Assert.Null(LandInfo(4).Build);
                Assert.Equal(500, DataMgr.Instance.UserData.Gold);
            }
        }

        [Fact]
        public void TheFarmsUpgradeEndsOnTimeAndItsTimerLeavesTheList()
        {
            // The building queue's timer in the main screen's list of the city's queues.
            const string Queue = Bars + "Building/root/Lbl_num";
            using (var session = new GameSession("farmhand"))
            {
                Assert.True(session.FramesUntil(() => DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5) != null
                    && DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5).Build != null, 500));
                session.Click("MainCity_2.0/CityBuild/land5");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_Build", 60);
                CityBuildInfo farm = DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5).Build;
                Assert.Equal(buildState.updating, farm.State);
                Assert.InRange(System.TimeSpan.Parse(Text(Queue)).TotalSeconds, 0, 5);
                // Within the free limit the code shows the queue as free.
                Assert.Equal("btn_free", GameObject.Find(Bars + "Building/root/Btn").GetComponent<UIButton>().normalSprite);

                // Untouched, the build ends on its time: the server's end-of-work notify.
                Assert.True(session.FramesUntil(() => DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5).Build.State == buildState.normal, 20000),
                    "the build did not end");
                Assert.Equal(2002, DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5).Build.BuildID);
                Assert.Equal(I18N.T("progressbar_state_1"), Text(Queue));
                Assert.Null(GameObject.Find("MainUICamera/UIRoot/SceneTag/CityLvTag/progress_5"));
                session.Click("MainCity_2.0/CityBuild/land5");
                Assert.Equal("Farm Lv.2", Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
            }
        }
    }
}
