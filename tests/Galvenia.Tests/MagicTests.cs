using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The magic tower's cards from the more menu: a card's upgrade, the ready slots, the tower's
    /// skills, the magic buff list, the workshop, and a ready card cast from the kingdom map.
    /// </summary>
    public class MagicTests
    {
        private const string Front = "MainUICamera/UIRoot/FrontRoot/";
        private const string More = Root + "UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/btnTypeItem(Clone)/table/";
        private const string Cards = Root + "UIMagicCards/CardGrid/CardPanel/Grid_All/SearchItem0/";

        /// <summary>The path of a card in the page's grid (the grid orders them by state).</summary>
        private static string Card(int id)
        {
            Transform card = GameObject.Find(Root + "UIMagicCards/CardGrid/CardPanel/Grid_All").GetComponentsInChildren<UICardsItem>(true).First(c => c.name == id.ToString()).transform;
            return Root + "UIMagicCards/CardGrid/CardPanel/Grid_All/" + card.parent.parent.name + "/" + card.parent.name + "/" + card.name;
        }

        private static void OpenCards(GameSession session)
        {
            session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
            session.Click(More + "20", 60);
        }

        [Fact]
        public void TappingACardOpensItsUpgradeAndUpgradesItWhileItsPiecesAndDustLast()
        {
            using (var session = new GameSession("mage"))
            {
                OpenCards(session);
                // The tapped card's big copy opens the upgrade: one piece of one, 15 dust of 10.
                session.Click(Cards + "item0/1001", 60);
                const string Up = Front + "UICardsUpGrade/";
                Assert.Equal("[00F600]1/1[-]", Text(Up + "MagicLevel/ResCount/lbl_Count"));
                Assert.Equal("[00F600]15/10[-]", Text(Up + "MagicLevel/StarsCount/lbl_Count"));
                session.Click(Up + "btn_Upgrade0");
                Assert.Equal("[D4AC8C]1[-] [00F600](+1)[-]", Text(Up + "UpdateInfo/CardLevel/lbl_count"));
                session.Click(Up + "btn_Upgrade1", 90);
                Assert.Equal(2, DataMgr.Instance.Dic_MagicSkill_Info[1001]);
                // Level 2 needs two pieces and the one was spent: the count shows red and the
                // second page's upgrade stays disabled, so nothing more is sent.
                Assert.Equal("[FF2200]0/2[-]", Text(Up + "MagicLevel/ResCount/lbl_Count"));
                session.Click(Up + "btn_Upgrade0");
                Assert.False(GameObject.Find(Up + "btn_Upgrade1").GetComponent<UIButton>().isEnabled);
                session.Click(Up + "btn_Upgrade1", 90);
                Assert.Equal(2, DataMgr.Instance.Dic_MagicSkill_Info[1001]);
            }
        }

        [Fact]
        public void ReadySlotsTakeAReadyCardOutAndPrepareAnother()
        {
            using (var session = new GameSession("mage"))
            {
                OpenCards(session);
                const string Ready = "UIMagicCards/ReadyGrid/";
                const string Slots = Ready + "ReadtPanel/Grid_All/";
                session.Click(Root + Ready + "Btn_Ready1");
                // A locked card is refused by the page's own check.
                session.Click(Card(1003));
                Assert.True(Notified("magic_name_49"));
                Assert.Null(GameObject.Find(Root + Slots + "1003"));

                // The ready card asks before it leaves its slot; the server's answer takes it out.
                session.Click(Card(1001));
                Assert.Equal(string.Format(I18N.T("magic_name_13"), I18N.T("magic_name_1001")), Text("UIMagicRemove/lbl_Des0"));
                session.Click(Root + "UIMagicRemove/Btn_Delete", 120);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_MagicRemove));
                Assert.Null(GameObject.Find(Root + Slots + "1001"));

                // Another card goes in; its preparation time shows and the ready button sends it.
                session.Click(Card(1002));
                Assert.Equal(I18N.T("magic_name_1002"), Text(Slots + "1002/Lbl_Name"));
                Assert.Equal("00:01:00", Text(Ready + "Btn_Ready0/Panel/lbl_time"));
                session.Click(Root + Ready + "Btn_Ready0/Panel/Btn_Collider", 60);
                Assert.Equal(new[] { 1002 }, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit);
                // The stand-in's finish notify follows the answer: the card stands ready in its
                // slot and the slots' own button is back.
                Assert.Equal(3, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[1002].card_State);
                Assert.NotNull(GameObject.Find(Root + Slots + "1002"));
                Assert.NotNull(GameObject.Find(Root + Ready + "Btn_Ready1"));
            }
        }

        [Fact]
        public void ALockedCardIsUnlockedFromItsPage()
        {
            using (var session = new GameSession("mage"))
            {
                OpenCards(session);
                session.Click(Card(1003), 60);
                const string Up = Front + "UICardsUpGrade/";
                Assert.Equal(I18N.T("magic_btn_1"), Text(Up + "btn_Upgrade0/Label"));
                Assert.Equal("[00F600]1/1[-]", Text(Up + "MagicLevel/ResCount/lbl_Count"));
                // A locked card sends its unlock at once; the answer closes the page once its
                // effect has run, and the card stands unlocked at level 1 with its piece spent.
                session.Click(Up + "btn_Upgrade0", 150);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_CardsUpGrade));
                Assert.Equal(1, DataMgr.Instance.Dic_MagicSkill_Info[1003]);
                Assert.Equal(1, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[1003].card_State);
                Assert.False(GameObject.Find(Card(1003)).transform.Find("spr_Lock").gameObject.activeSelf);
                Assert.Equal(0, ItemMgr.Instance.GetHaveCountByItemID_CardItem(1003));
            }
        }

        [Fact]
        public void HolyShieldsPageShowsItsUnlockAndItsNextLevelOnceTheAnswerUnlocksIt()
        {
            // The player holds Holy Shield's piece.
            using (var session = new GameSession("paladin", state => ((JArray)state["responses"]["s2c_getplayeritem_response?type=6"]["ItemGroup"]).Add(JObject.Parse("{\"Item_Id\": 10001, \"Item_count\": 1}"))))
            {
                const string Up = Front + "UICardsUpGrade/";
                string power = I18N.T("magic_tips_01");
                OpenCards(session);
                session.Click(Card(10001), 60);
                Assert.Equal("[D4AC8C]" + power + " 0[-] [00F600](+10)[-]", Text(Up + "MagicLevel/cardPower"));
                Assert.Equal("[00F600]1/1[-]", Text(Up + "MagicLevel/ResCount/lbl_Count"));
                session.Click(Up + "btn_Upgrade0", 150);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_CardsUpGrade));
                Assert.Equal(1, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[10001].level);

                // Opened again: level 2's power over level 1's.
                session.Click(Card(10001), 60);
                session.Click(Up + "btn_Upgrade0");
                Assert.Equal("[D4AC8C]" + power + " 10[-] [00F600](+10)[-]", Text(Up + "UpdateInfo/cardPower"));
            }
        }

        [Fact]
        public void MagicBuffsFromTheMainScreen()
        {
            using (var session = new GameSession("mage"))
            {
                session.Click(Root + "UIMainMenu/Top/buff_View/btn_MagicBuff", 60);
                const string Grid = "UIBuffList/Mid/List/BuffPanel/Grid/";
                Assert.Equal(I18N.T("btn_city_25"), Text("UIBuffList/Top/TopBg/Label"));
                // The gain (the tower's card as a buff, with its card's time) under its header,
                // the other's shield under the debuffs.
                Assert.Equal(I18N.T("magic_name_10001"), Text(Grid + "10001/lbl_Name"));
                Assert.Equal("[000000]" + string.Format(I18N.T("magic_des_10001"), 60.Convert_time()) + "[-]", Text(Grid + "10001/lbl_Exp"));
                Assert.Equal("mage", Text(Grid + "10001/lbl_Peop"));
                Assert.StartsWith("00:03:5", Text(Grid + "10001/ProgressBar/lbl_Time"));
                Assert.Equal("Morgana", Text(Grid + "10100/lbl_Peop"));
                Assert.Equal("[0a28b6][u]K:1 X:260 Y:255[/u][-]", Text(Grid + "10100/lbl_Pos"));
                var rows = GameObject.Find(Root + Grid).transform;
                Assert.Equal(new[] { "top_info(Clone)", "10001", "top_info2(Clone)", "10100" }, Enumerable.Range(0, rows.childCount).Select(i => rows.GetChild(i).name).ToArray());
            }
        }

        [Fact]
        public void TheWorkshopMakesAMaterial()
        {
            using (var session = new GameSession("maker"))
            {
                session.FramesUntil(() => DataMgr.CurCastleInfo.MakeMaterialInfo != null && DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 42) != null, 500);
                session.Click("MainCity_2.0/CityBuild/land42");
                Assert.Equal(I18N.T("build_name_29"), Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/produce", 60);
                const string Shop = "UiMagicWorkShopMaterial/";
                Assert.Equal(I18N.T("magic_produce_02") + "20%", Text(Shop + "Top_info/Lbl_info"));
                // The first tab's materials: the one the lord's level allows, its time with the
                // workshop's 20% (600 s / 1.2), and the one that needs level 5, locked.
                Transform grid = GameObject.Find(Root + Shop + "Function_panel/Panel/Grid").transform;
                Assert.Equal(2, grid.childCount);
                Assert.Equal(string.Format(I18N.T("item_name_13001"), 1), grid.GetChild(0).Find("Lbl_info").GetComponent<UILabel>().text);
                Assert.Equal("00:08:20", grid.GetChild(0).Find("BuyButton/lbl_GoldNum").GetComponent<UILabel>().text);
                Assert.Equal(string.Format(I18N.T("item_name_13011"), 2), grid.GetChild(1).Find("Lbl_info").GetComponent<UILabel>().text);
                Assert.Equal("[FF2200]" + string.Format(I18N.T("magic_produce_07"), 5) + "[-]", grid.GetChild(1).Find("lblLock").GetComponent<UILabel>().text);
                Assert.False(grid.GetChild(1).Find("BuyButton").gameObject.activeSelf);

                session.Click(Root + Shop + "Function_panel/Panel/Grid/Item(Clone)/BuyButton", 20);
                UIData notify = UIMgr.Instance.GetPage(EUIPage.UI_Notify);
                Assert.NotNull(notify);
                Assert.Contains(notify.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == string.Format(I18N.T("magic_produce_05"), string.Format(I18N.T("item_name_13001"), 1)));
            }
        }

        [Fact]
        public void TheTowersMagicPowerLevelsUpWithItsDust()
        {
            using (var session = new GameSession("mage"))
            {
                session.FramesUntil(() => DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid), 500);
                // The tower's page: its level, and its request block closes with the answers.
                session.Click("MainCity_2.0/CityBuild/land41");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/view_output", 60);
                Assert.Equal("1", Text("UIMagicProperty/CityPanel/City_level/lbl_count"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Popup));
                session.Click(Root + "UIMagicProperty/Top/Btn_Return");
                session.Click("MainCity_2.0/CityBuild/land41");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/magic_power", 60);
                Assert.Equal("1", Text("UIMagicExp/Lv_Grid/lbl_Num"));
                Assert.Equal("15/10", Text("UIMagicExp/StarsCount/lbl_Num"));
                session.Click(Root + "UIMagicExp/Btn_Add", 60);
                Assert.Equal(2, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level);
                Assert.Equal("2", Text("UIMagicExp/Lv_Grid/lbl_Num"));
                // Level 2 needs 20 dust: the page's own check leaves the button disabled.
                Assert.Equal("15/20", Text("UIMagicExp/StarsCount/lbl_Num"));
                Assert.False(GameObject.Find(Root + "UIMagicExp/Btn_Add").GetComponent<UIButton>().isEnabled);
            }
        }
    
        [Fact]
        public void AReadyCardDraggedOntoTheCastingScreenIsReleasedOnAnEnemyAndRefusedOnTheOwnCastle()
        {
            using (var session = KingdomMapTests.OnMap("mage"))
            {
                const string Play = Root + "UIMagicPlay/";
                // Another lord's castle: its magic button opens the casting screen with the ready card.
                KingdomMapTests.Tap(session, 253, 248);
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/magic", 90);
                Assert.Equal("25", Text(Play + "Buttom/Magic_count/lbl_Num"));
                Assert.Equal(I18N.T("magic_name_guide_10"), Text(Play + "myCard/1001/Lbl_Targert"));
                // The fireball dragged above the cards is released: the server's answer hides
                // the cards and the screen closes after a second.
                session.Host.Command("drag " + Play + "myCard/1001 " + Play + "Title");
                session.Host.Frames(5);
                Assert.Null(GameObject.Find(Play + "Title"));
                session.Host.Frames(40);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_MagicPlay));

                // On the own castle the enemy's card is refused by the screen's own check and
                // goes back to its place.
                KingdomMapTests.Tap(session, 250, 250);
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/magic", 90);
                session.Host.Command("drag " + Play + "myCard/1001 " + Play + "Title");
                session.Host.Frames(10);
                Assert.True(Notified("magic_prompt_1"));
                session.Host.Frames(30);
                Assert.Equal(0f, GameObject.Find(Play + "myCard/1001").transform.localPosition.y);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_MagicPlay));
            }
        }
    }
}
