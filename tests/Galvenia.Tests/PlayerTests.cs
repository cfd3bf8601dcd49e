using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using proto.new_message;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The player's own screens from the main screen: the lord's details and rename with the rename
    /// item, the city's rename, the castle's appearance and its owned look's activation, the VIP
    /// page, the privilege details, the city's buffs with their time left, the settings, push
    /// messages and language from the more menu, the account bind that its task opens, and the
    /// city's race change from the city overview.
    /// </summary>
    public class PlayerTests
    {
        private const string More = Root + "UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/btnTypeItem(Clone)/table/";

        [Fact]
        public void LordDetailsShowTheRoleAndTheRenameItemRenamesIt()
        {
            using (var session = new GameSession("lordly"))
            {
                session.Click(Root + "UIMainMenu/Top/HidePartail/Strength");
                Assert.Equal("lordly#1", Text("UIPlayerInfo/Top/lbl_Name"));
                // The UID is the account the login named.
                Assert.Equal("UID:lordly", Text("UIPlayerInfo/Top/lbl_King"));
                Assert.Equal(string.Format(I18N.T("player_info_2"), DataMgr.Instance.UserData.Power.ToString("N0")), Text("UIPlayerInfo/Top/lbl_Power"));
                Assert.Equal("1", Text("UIPlayerInfo/Top/Level/lbl_Num"));

                session.Click(Root + "UIPlayerInfo/Top/btn_ChangeName");
                Assert.Equal("2", Text("UIUseItemReName/BottomInfo/IconGroup/Havecount"));
                // A name under three bytes is refused by the page's own check: nothing is sent.
                session.Host.Command("type " + Root + "UIUseItemReName/TopInfo/ReNameInfo/Input ab");
                session.Click(Root + "UIUseItemReName/UseButton", 40);
                Assert.True(GameObject.Find(Root + "UIUseItemReName/UseButton").GetComponent<UIButton>().isEnabled);
                Assert.Equal("lordly", DataMgr.Instance.UserData.UserName);

                // A taken name: the server's error shows in the code's dialog, the name stays.
                session.Host.Command("type " + Root + "UIUseItemReName/TopInfo/ReNameInfo/Input Mordred");
                session.Click(Root + "UIUseItemReName/UseButton", 40);
                Assert.Equal(I18N.T("error_132"), GameObject.Find(Warning + "lbl_Content").GetComponent<UILabel>().text);
                session.Click(Warning + "Btn_Confirm", 10);
                Assert.Equal("lordly", DataMgr.Instance.UserData.UserName);
                // The failed use leaves the page's button spent: the page is opened again.
                session.Click(Root + "UIUseItemReName/Bg", 10);
                session.Click(Root + "UIPlayerInfo/Top/btn_ChangeName");

                session.Host.Command("type " + Root + "UIUseItemReName/TopInfo/ReNameInfo/Input Galahad");
                session.Click(Root + "UIUseItemReName/UseButton", 40);
                // The server's name notify renames the lord and closes the rename page.
                Assert.Null(GameObject.Find(Root + "UIUseItemReName"));
                Assert.Equal("Galahad", DataMgr.Instance.UserData.UserName);
                Assert.Equal("Galahad#1", Text("UIPlayerInfo/Top/lbl_Name"));

                // The head: pick another portrait, confirm, and the portrait item's use changes it.
                const string Head = Root + "UIPlayerHeadPop/";
                session.Click(Root + "UIPlayerInfo/Top/spr_Head");
                session.Click(Head + "ReplaceAvatarGrid/DragPanel/Panel/Grid/2", 5);
                session.Click(Head + "ReplaceAvatarGrid/Btn_Employing", 5);
                Assert.Equal(I18N.T("item_des_12004"), Text("UIPlayerHeadPop/ReplaceAvatarConfirm/Top_info/Lbl_zuoyong"));
                session.Click(Head + "ReplaceAvatarConfirm/Btn_Employing", 40);
                Assert.Equal(2, DataMgr.Instance.UserData.HeadId);
                Assert.Equal("head_2", GameObject.Find(Root + "UIPlayerInfo/Top/spr_Head").GetComponent<UISprite>().spriteName);
            }
        }

        [Fact]
        public void LordDetailsListTheFiguresOfEachTabAndAnotherPlayersDetailsOnlyThoseShownToAll()
        {
            using (var session = new GameSession("veteran"))
            {
                const string Bottom = "UIPlayerInfo/Mid/ScrollView/BottomInfo";
                session.Click(Root + "UIMainMenu/Top/HidePartail/Strength", 60);
                Assert.Equal(new[] { "Battles won：", "12", "Battles lost：", "3", "Enemy troops destroyed：", "1,450", "Battles", "Honor：", "200", "Renown" }, Texts(Bottom));
                // A string-typed row shows its text as it is.
                var row = new PlayerInfoItem(GameObject.Find(Root + Bottom + "/tabItem(Clone)/Grid/infoItem(Clone)").transform,
                    new Dictionary<string, string> { { "__id", "901" }, { "value_type", "4" }, { "key_name", "player_information_501" } }, 7);
                EventMgr.Instance.DispatchEvent(new CoreEvent<PlayerAttributeData>(Events.ATTR_INFO_UPDATED,
                    new PlayerAttributeData(7, new Dictionary<int, attr_info> { { 901, new attr_info { fieldType = 901, stringvalue = "Knight" } } })));
                row.Dispose();
                Assert.Equal("Knight", Text(Bottom + "/tabItem(Clone)/Grid/infoItem(Clone)/lbl_Num"));

                // Berengar, of another alliance, from his chat line: the rows for all players only, with his figures.
                session.Click(Root + "UIPlayerInfo/Title/btn_Close", 10);
                session.Click(Root + "UIMainMenu/Chat");
                session.Click(Root + "UIChatSystem/Mid/DragPanel/Panel/Grid/otherInfo(Clone)/head", 10);
                // His figures come with the answers to the page's requests.
                session.FramesUntil(() => Texts(Bottom).Length == 5, 600);
                Assert.Equal(new[] { "Battles won：", "40", "Battles lost：", "7", "Battles" }, Texts(Bottom));
            }
        }

        [Fact]
        public void LordDetailsInAnAllianceShowItsTagAndItsButtonOpensIt()
        {
            using (var session = new GameSession("lordly", "alliance_member.json"))
            {
                session.Click(Root + "UIMainMenu/Top/HidePartail/Strength");
                // The alliance's tag before the name, the kingdom's number after it.
                Assert.Equal("(SLV)lordly#1", Text("UIPlayerInfo/Top/lbl_Name"));
                Assert.True(GameObject.Find(Root + "UIPlayerInfo/Top/Btns/btn_Alli").GetComponent<UIButton>().isEnabled);
                session.Click(Root + "UIPlayerInfo/Top/Btns/btn_Alli", 60);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_AllianceMain));
            }
        }

        [Fact]
        public void TheCityIsRenamedWithTheCityRenameItemFromTheTownHall()
        {
            using (var session = new GameSession("mayor"))
            {
                const string Rename = Root + "UITownHall/CityInfoView/CityViewItem/RenameUI/";
                session.Click("MainCity_2.0/CityBuild/land1");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/city_info");
                // The city's info names the magic in effect on it.
                Assert.Equal("Holy Shield", Text("UITownHall/CityInfoView/CityViewItem/Magic/cent"));
                session.Click(Root + "UITownHall/CityInfoView/CityViewItem/ReNameButton", 10);
                Assert.Equal("1", Text("UITownHall/CityInfoView/CityViewItem/RenameUI/ItemNum"));
                // A name over 20 bytes is refused by the panel's own check with its message.
                session.Host.Command("type " + Rename + "ReNameInput Camelot-upon-the-Marsh");
                session.Click(Rename + "UseButton", 10);
                Assert.True(Notified("change_name_11"));
                Assert.Equal("mayor", DataMgr.CurCastleInfo.Name);

                // The item's use renames the city; the city list opens in place of the town hall.
                session.Host.Command("type " + Rename + "ReNameInput Camelot");
                session.Click(Rename + "UseButton", 60);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_TownHall));
                Assert.Equal(I18N.T("city_info_1") + "Camelot", Text("UICityOverview/CityInfoPanel/CityGrid/101/TopView/lbl_Name"));
            }
        }

        [Fact]
        public void TheCastlesAppearancePageActivatesTheOwnedLookAndOneNotOwnedTellsWhereItComesFrom()
        {
            using (var session = new GameSession("dresser"))
            {
                const string Dress = "UiCityDressedUp/";
                session.Click("MainCity_2.0/CityBuild/land1");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/city_zhuangban", 10);
                Assert.Equal(new[] { "Stone Keep", "1", "Golden Spire", "0" }, Texts(Dress + "Center/Scroll/itemGrid"));
                Assert.Equal(string.Format(I18N.T("city_face_4"), "Stone Keep"), Text(Dress + "Bottom/desc_bg/desc"));
                Assert.Equal(string.Format(I18N.T("city_face_5"), UIUsefulTool.FormatTimeStr(86400)), Text(Dress + "Bottom/limit_bg/limit"));
                Assert.Equal(new[] { "Troop attack", "" }, Texts(Dress + "Bottom/PropGrid"));

                // The look not owned: the code's dialog tells where it comes from, nothing is sent.
                Transform rows = GameObject.Find(Root + Dress + "Center/Scroll/itemGrid").transform;
                session.Click(Root + Dress + "Center/Scroll/itemGrid/item2(Clone)[2]/item", 10);
                Assert.Equal(string.Format(I18N.T("city_face_4"), "Golden Spire"), Text(Dress + "Bottom/desc_bg/desc"));
                session.Click(Root + Dress + "Bottom/Btn_jihuo", 10);
                Assert.Equal(I18N.T("zhuangban_laiyuan_2"), GameObject.Find(Warning + "lbl_Content").GetComponent<UILabel>().text);
                session.Click(Warning + "Btn_Confirm", 10);
                Assert.Equal(0, DataMgr.CurCastleInfo.FaceId);

                // The owned look's use: the answer marks its row active and spends the button, the
                // castle's look notify makes it the castle's, and its time counts down on the page
                // while the main screen's city head wears its art.
                session.Click(Root + Dress + "Center/Scroll/itemGrid/item2(Clone)/item", 10);
                session.Click(Root + Dress + "Bottom/Btn_jihuo", 40);
                Assert.True(rows.GetChild(0).GetComponent<UIToggle>().value);
                Assert.False(rows.GetChild(1).GetComponent<UIToggle>().value);
                Assert.False(GameObject.Find(Root + Dress + "Bottom/Btn_jihuo").GetComponent<UIButton>().isEnabled);
                Assert.True(Notified("city_face_7"));
                Assert.Equal(1, DataMgr.CurCastleInfo.FaceId);
                Assert.StartsWith(string.Format(I18N.T("city_face_5"), "23:59:5"), Text(Dress + "Bottom/limit_bg/limit"));
                Assert.Equal("city_face_1", GameObject.Find(Root + "UIMainMenu/Top/LeftTopFunction/WildHead/spr_Head").GetComponent<UISprite>().spriteName);
                Assert.Equal(0, ItemMgr.Instance.GetHaveCountByItemID_Bag(15001));

                // Opened again, the page shows the spent item and the active look's time left.
                session.Click(Root + Dress + "Title/btn_Return", 10);
                session.Click("MainCity_2.0/CityBuild/land1");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/city_zhuangban", 10);
                Assert.Equal(new[] { "Stone Keep", "0", "Golden Spire", "0" }, Texts(Dress + "Center/Scroll/itemGrid"));
                Assert.StartsWith(I18N.T("btn_city_management_30") + ":23:59:5", Text(Dress + "Bottom/limit_bg/limit"));
                Assert.True(GameObject.Find(Root + Dress + "Center/Scroll/itemGrid").transform.GetChild(0).GetComponent<UIToggle>().value);
            }
        }

        [Fact]
        public void VipPageShowsLevelPointsAndThePrivilegesOfTheLevel()
        {
            using (var session = new GameSession("vip"))
            {
                session.Click(Root + "UIMainMenu/Top/HidePartail/VIP");
                Assert.Equal("VIP 1", Text("UIVipInterface/vipTop/slider/curVip"));
                Assert.Equal("VIP 2", Text("UIVipInterface/vipTop/slider/nextVip"));
                Assert.Equal("40/100", Text("UIVipInterface/vipTop/slider/bar/value"));
                Assert.Equal(I18N.T("vip_continuous_login") + ":3", Text("UIVipInterface/vipTop/integral/cuInfo"));
                string[] privileges = Texts("UIVipInterface/vipView/bg/view/1");
                Assert.Contains(I18N.T("b_Free_speed_Up"), privileges);
                Assert.Contains("+5%", privileges);
            }
        }

        [Fact]
        public void VipPageOfALordWithNoLoginDaysShowsTomorrowsPointsOfTheFirstDay()
        {
            // The server's attributes hold no continuous login days.
            using (var session = new GameSession("vipnew", state => ((JArray)state["responses"]["s2c_attr_response_ntf"]["attr"])
                .First(a => (int)a["fieldType"] == ATTR_MSG_TYPE.ATTR_TYPE_LOGIN_DAYS)["int64value"] = 0))
            {
                session.Click(Root + "UIMainMenu/Top/HidePartail/VIP");
                Assert.Equal(I18N.T("vip_continuous_login") + ":0", Text("UIVipInterface/vipTop/integral/cuInfo"));
                Assert.Equal(I18N.T("vip_next_day") + ":100", Text("UIVipInterface/vipTop/integral/rewardInfo"));
            }
        }

        [Fact]
        public void PrivilegeDetailsFromTheGoldShopListTheLooksOfTheLevelAndOfTheNext()
        {
            // The server's attributes hold privilege level 2 and 1500 of its exp.
            using (var session = new GameSession("noble", state => ((JArray)state["responses"]["s2c_attr_response_ntf"]["attr"]).Add(
                JArray.Parse("[{'fieldType': 40, 'int32value': 2}, {'fieldType': 41, 'int64value': 1500}]").Children())))
            {
                session.Click(Root + "UIMainMenu/Top/HidePartail/btn_PayActiv");
                session.Click(Root + "UIFirstRechargePOP/POP_bg/Btn_Charge");
                Assert.Equal(string.Format(I18N.T("shop_3"), "3,500", 3), Text("UIChargeGiftList/Upper_Bg/Label_Strength"));
                session.Click(Root + "UIChargeGiftList/Upper_Bg");
                Assert.Equal(I18N.T("shop_2") + "Lv.2", Text("UIPrivilegeDetails/Top_title/Bg/lbl_Title"));
                // Level 1 gives a hero look, level 2 none; the next page adds level 3's.
                string look = I18N.T("shop_6");
                Assert.Equal(new[] { string.Format(look, "Knight") }, Texts("UIPrivilegeDetails/CurrentPanel/Panel/Grid"));
                Assert.Equal(new[] { string.Format(look, "Knight"), string.Format(look, "Sorceress") }, Texts("UIPrivilegeDetails/NextPanel/Panel/Grid"));
            }
        }

        [Fact]
        public void CityBuffsListTheServersBuffsWithTheirTimeLeft()
        {
            using (var session = new GameSession("buffed"))
            {
                session.Click(Root + "UIMainMenu/Top/buff_View/btn_CityBuff");
                Transform grid = GameObject.Find(Root + "UIBuffList/Mid/List/BuffPanel/Grid").transform;
                Assert.Equal(2, grid.childCount);
                Assert.Equal(I18N.T("buff_group_1"), grid.GetChild(0).Find("lbl_Name").GetComponent<UILabel>().text);
                // The server's buff has an hour left of two; the row counts it down.
                string left = grid.GetChild(0).Find("ProgressBar/lbl_Time").GetComponent<UILabel>().text;
                Assert.StartsWith("00:59:", left);
                Assert.StartsWith("07:46:", grid.GetChild(1).Find("ProgressBar/lbl_Time").GetComponent<UILabel>().text);
                // The main screen's city buff button counts them.
                Assert.Equal("2", Text("UIMainMenu/Top/buff_View/btn_CityBuff/lbl_num"));
            }
        }

        [Fact]
        public void SettingsSwitchIsSentAndStaysAfterReopening()
        {
            using (var session = new GameSession("settler"))
            {
                bool before = DataMgr.Instance.GetConfig(RoleConfigType.OpenCommend);
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "21");
                mSwitchButton taskTip = GameObject.Find(Root + "UISysteamSet/DragPanel/Panel/Item2/Item3/SwitchBtn").GetComponent<mSwitchButton>();
                Assert.Equal(before, taskTip.value);

                session.Click(Root + "UISysteamSet/DragPanel/Panel/Item2/Item3/SwitchBtn", 10);
                session.Click(Root + "UISysteamSet/Top/Btn_Return", 30);
                Assert.Null(GameObject.Find(Root + "UISysteamSet"));
                Assert.Equal(!before, DataMgr.Instance.GetConfig(RoleConfigType.OpenCommend));

                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "21");
                taskTip = GameObject.Find(Root + "UISysteamSet/DragPanel/Panel/Item2/Item3/SwitchBtn").GetComponent<mSwitchButton>();
                Assert.Equal(!before, taskTip.value);
            }
        }

        [Fact]
        public void PushMessagesListTheSwitchesAsTheServerKeepsThemAndATurnedOneStaysAfterReopening()
        {
            using (var session = new GameSession("pusher"))
            {
                const string Rows = Root + "UIPushMessage/ScrollView/Grid/";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "22");
                Assert.Equal("Building complete", Text(Rows + "101/Lbl_name"));
                Assert.Equal("Training complete", Text(Rows + "102/Lbl_name"));
                // The server's push_cfg has training's pushes off ("1"); the others are on.
                Assert.True(GameObject.Find(Rows + "101/SwitchBtn").GetComponent<mSwitchButton>().value);
                Assert.False(GameObject.Find(Rows + "102/SwitchBtn").GetComponent<mSwitchButton>().value);

                session.Click(Rows + "101/SwitchBtn", 10);
                Assert.False(DataShortcut.Instance.PushConfig[PushMessageType.BuildComplete]);
                session.Click(Root + "UIPushMessage/Mask", 30);
                Assert.Null(GameObject.Find(Root + "UIPushMessage"));

                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "22");
                Assert.False(GameObject.Find(Rows + "101/SwitchBtn").GetComponent<mSwitchButton>().value);
                Assert.True(GameObject.Find(Rows + "104/SwitchBtn").GetComponent<mSwitchButton>().value);
            }
        }

        [Fact]
        public void LanguageChoiceIsSavedForTheNextStart()
        {
            using (var session = new GameSession("linguist"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "23");
                Assert.Equal(I18N.T("alliance_2_2"), Text("UIChoice_language/Top_title/Bg/lbl_Title"));
                session.Click(Root + "UIChoice_language/Grid/Tab3", 5);
                session.Click(Root + "UIChoice_language/Top_title/Btn_Return", 5);
                // The Russian tab is saved; the game's restart reads it when it loads its texts.
                Assert.Equal(3, PlayerPrefs.GetInt("gameLan", 0));
                Assert.Null(GameObject.Find(Root + "UIChoice_language"));

                // The page's close restarts the game, which loads the Russian texts.
                session.Host.Frames(5);
                session.EnterCity();
                Assert.Equal("Мир", Text("UIMainMenu/Bottom/Btns/btn_Map/Label"));
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "23");
                Assert.Equal("Язык", Text("UIChoice_language/Top_title/Bg/lbl_Title"));
            }
        }

        [Fact]
        public void CityOverviewFromTheMoreMenuShowsTheCastle()
        {
            using (var session = new GameSession("overseer"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "2", 40);
                const string City = "UICityOverview/CityInfoPanel/CityGrid/101/TopView/";
                Assert.Equal(I18N.T("city_info_1") + "overseer", Text(City + "lbl_Name"));
                Assert.Equal(I18N.T("city_info_3") + I18N.T("race_name_1"), Text(City + "lbl_Race"));
                Assert.Contains("X:250 Y:250", Text(City + "lbl_Pos"));
                Assert.Equal(I18N.T("march_info_15") + "1/1", Text(City + "lbl_TNum"));
            }
        }

        [Fact]
        public void RaceChangeFromTheCityOverviewSendsTheChosenRaceAndTheCityRowShowsIt()
        {
            // Enough gold for the change's price in the server's config (1,000).
            using (var session = new GameSession("tribal", state => state["responses"]["s2c_playerinfo_response"]["role_info"]["gold"] = 5000))
            {
                const string City = "UICityOverview/CityInfoPanel/CityGrid/101/TopView/";
                const string Race = "UIRaceSelect/";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "2", 40);
                session.Click(Root + City + "btn_ChangeRace", 60);
                // The city's own race is marked and can't be chosen.
                TurnRaceCardsTo(session, I18N.T("race_name_1"));
                Assert.Equal(I18N.T("race_name_1") + " " + I18N.T("race_info_15"), Text(Race + "Bottom/lbl_rName"));
                Assert.False(GameObject.Find(Root + Race + "Bottom/Btn_RSelect").GetComponent<UIButton>().isEnabled);

                TurnRaceCardsTo(session, I18N.T("race_name_3"));
                Assert.Equal(I18N.T("race_info_3"), Text(Race + "Bottom/lbl_RaceExp"));
                session.Click(Root + Race + "Bottom/Btn_RSelect", 10);
                Assert.Equal(I18N.T("race_name_1"), Text(Race + "ConfirmPanel/Info/lbl_RNameOld"));
                Assert.Equal(I18N.T("race_name_3"), Text(Race + "ConfirmPanel/Info/lbl_RNameNew"));
                Assert.Equal("1,000", Text(Race + "ConfirmPanel/Btn_Confrim/lbl_GoldNum"));
                session.Click(Root + Race + "ConfirmPanel/Btn_Confrim", 30);
                Assert.Equal(RaceType.Cealti, DataMgr.Instance.GetCastleInfoByGuid(101).Race);

                // The overview closed with the request; opened again, the city's row shows the new race.
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(More + "2", 40);
                Assert.Equal(I18N.T("city_info_3") + I18N.T("race_name_3"), Text(City + "lbl_Race"));
            }
        }

        /// <summary>
        /// Taps the race card left of the middle (the pointer there, then the cards' click) until
        /// the race's card has turned to the middle.
        /// </summary>
        private static void TurnRaceCardsTo(GameSession session, string raceName)
        {
            const string Cards = Root + "UIRaceSelect/SelectPanel/CamContainer";
            Transform cards = GameObject.Find(Cards).transform;
            for (int turns = 0; turns < 3 && !Text("UIRaceSelect/Bottom/lbl_rName").StartsWith(raceName); turns++)
            {
                for (int i = 0; i < cards.childCount; i++)
                {
                    if (cards.GetChild(i).localPosition.x < 0)
                    {
                        session.Host.Command("touch " + Cards + "/" + cards.GetChild(i).name);
                        break;
                    }
                }
                session.Click(Cards, 45);
            }
            Assert.StartsWith(raceName, Text("UIRaceSelect/Bottom/lbl_rName"));
        }

        [Fact]
        public void MagicFromTheMoreMenuListsTheTowersCardsAndTheReadySlot()
        {
            using (var session = new GameSession("mage"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                // The tower's card stars and then its cards are asked for; the second answer opens the page.
                session.Click(More + "20", 60);
                const string Cards = "UIMagicCards/CardGrid/CardPanel/Grid_All/SearchItem0/";
                Assert.Equal(I18N.T("magic_name_1001"), Text(Cards + "item0/1001/Lbl_Name"));
                Assert.Equal("10", Text(Cards + "item0/1001/Lbl_MagicCont"));
                // The level 2 card costs its level's magic.
                Assert.Equal("20", Text(Cards + "item1/1002/Lbl_MagicCont"));
                Assert.Equal(I18N.T("magic_name_1001"), Text("UIMagicCards/ReadyGrid/ReadtPanel/Grid_All/1001/Lbl_Name"));
                Assert.Equal(2, DataMgr.Instance.Dic_MagicSkill_Info[1002]);
            }
        }
    
        [Fact]
        public void AccountBindOpensFromItsTaskAndItsNewGameAsksBeforeItsRequest()
        {
            using (var session = new GameSession("binder"))
            {
                const string Line = Root + "UIMainMenu/Top/HidePartail/Task";
                const string Bind = Root + "UIAccountBind/";
                // The task line first claims the done task; then the task page lists the bind task.
                session.Click(Line, 80);
                session.Click(Line);
                session.Click(Root + "UITaskEnter/empire");
                session.Click(Root + "UITaskEmpire/TaskPanel/Grid_All/21/Grid/1005");
                session.Click(Root + "UITaskDetial/Btn_Start", 60);
                Assert.Equal("()binder", Text("UIAccountBind/Upper_Bg/Label_name"));
                Assert.Equal(I18N.T("resources_12") + ":" + DataMgr.Instance.UserData.Power.ToString("N0"), Text("UIAccountBind/Upper_Bg/Label_Strength"));
                Assert.Equal("[FF2200]" + I18N.T("pleyer_accounts_5") + ":" + I18N.T("pleyer_accounts_7") + "[-]", Text("UIAccountBind/Bottom_Btn/Label_state"));

                // A new game asks first; cancelled, nothing is sent and the button stays.
                const string Confirm = "MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/";
                session.Click(Bind + "Bottom_Btn/Btn_new", 20);
                Assert.Equal(I18N.T("pleyer_accounts_14"), GameObject.Find(Confirm + "lbl_Content").GetComponent<UILabel>().text);
                session.Click(Confirm + "Btn_Cancel", 20);
                Assert.True(GameObject.Find(Bind + "Bottom_Btn/Btn_new").GetComponent<UIButton>().isEnabled);
                // Confirmed, the role's recreation is requested and the button is spent.
                session.Click(Bind + "Bottom_Btn/Btn_new", 20);
                session.Click(Confirm + "Btn_Speed", 20);
                Assert.False(GameObject.Find(Bind + "Bottom_Btn/Btn_new").GetComponent<UIButton>().isEnabled);
            }
        }
    }
}
