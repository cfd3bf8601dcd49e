/*
 * Plays the game's activity pages through a GameSession: each test clicks UI objects by their
 * scene paths, reads label text, and checks the page manager and the data singletons against what
 * the session's server state answers. A session is built from an account name and, optionally, a
 * function that edits that state (a JObject whose "responses" and "notifies" hold the server's
 * messages) before play starts. AsLevel5 wraps this so that a lord of level 5 can also get a
 * test's own edits. The static import lets Root, Text, Notified, Warning and CaptureLog from
 * GameSession be used unqualified.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// Activities from the main screen's benefit and event buttons: the gift shop's sign-in and
    /// month card pages, the activity centre and its pages (the gift code), liveness; from the city:
    /// the event hall, the casino, the magic tower's boxes; the dragon gift, the rankings.
    /// </summary>
    public class ActivityTests
    {
        // The main screen's benefit and event buttons fold out the buttons of their pages.
        private const string Benefits = Root + "UIMainMenu/Top/tips_Benefits/btnPanel/bg/";
        /// <summary>
        /// The gift shop's sign-in panel; the tests append its counter, reward button and day cells
        /// to this path.
        /// </summary>
        private const string Sign = Root + "UiGameAct/panels/panelSign/";

        /// <summary>
        /// The event button's fold-out, used like Benefits: the button at tips_Activity must be
        /// clicked first so that these children exist.
        /// </summary>
        private const string Events = Root + "UIMainMenu/Top/tips_Activity/btnPanel/bg/";
        /// <summary>
        /// The activity centre's row grid, whose rows are named by event id: 1001 and 1002 are
        /// events, and 99 is the gift code row.
        /// </summary>
        private const string Centre = Root + "UIActiviteCenter/ActivitiesView/ActivitiDargPanel/DargPanel/Grid/";

        /// <summary>Runs the body in a session of a lord of level 5, who has the event centre and liveness.</summary>
        private static void AsLevel5(string account, Action<GameSession> body, Action<JObject> change = null)
        {
            // The session calls this function on its state before play, so the level is written
            // first and a test's own change runs after it and could overwrite it.
            using (var session = new GameSession(account, state =>
            {
                // Only the player-info response's role level is edited, and everything else in the
                // start data stays as the session has it.
                state["responses"]["s2c_playerinfo_response"]["role_info"]["level"] = 5;
                // A null change leaves the level as the only edit.
                if (change != null)
                {
                    change(state);
                }
            }))
            {
                // The body runs inside the using block, so the session is disposed even when an
                // assertion in it throws.
                body(session);
            }
        }

        [Fact]
        public void GiftShopSignsInTodayOnceAndShowsTheReward()
        {
            // No state change here, so the counter and today's cell come from the session's
            // default sign-in answer.
            using (var session = new GameSession("signer"))
            {
                // The benefits button opens its fold-out first; otherwise the gift shop button
                // under Benefits would not be found.
                session.Click(Root + "UIMainMenu/Top/tips_Benefits/btnPanel/btn_benefits", 10);
                session.Click(Benefits + "btn_GiftShop", 60);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.Ui_Game_Act));
                // The server's sign-in state: two signs of the three the first reward needs.
                Assert.Equal("2/3", Text(Sign + "bottom/bg_black/bg_Flag/lbl_number"));
                // With 2 of 3 signs the first reward cannot be taken yet, so its button is
                // disabled.
                Assert.False(GameObject.Find(Sign + "bottom/Btn_Gift").GetComponent<UIButton>().isEnabled);

                // Day 3 is today: the first column's third cell.
                string today = Sign + "Mid/DragPanel_Grid/Panel/Grid/Item(Clone)/item2";
                // Icon_xuanzhong is the marker checked to show that item2 is today's cell before
                // it is clicked.
                Assert.True(GameObject.Find(today).transform.Find("Icon_xuanzhong").gameObject.activeSelf);
                // Clicking today's cell signs in: the common reward page opens and the
                // signin_info_6 notice follows.
                session.Click(today, 20);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_CommonReWard));
                Assert.True(Notified("signin_info_6"));
                // After the sign the cell shows Finished and the counter goes from 2/3 to 3/3,
                // which reaches the count the first reward needs, so its button becomes enabled.
                Assert.True(GameObject.Find(today).transform.Find("Finished").gameObject.activeSelf);
                Assert.Equal("3/3", Text(Sign + "bottom/bg_black/bg_Flag/lbl_number"));
                Assert.True(GameObject.Find(Sign + "bottom/Btn_Gift").GetComponent<UIButton>().isEnabled);

                // A second sign the same day is refused by the page itself.
                session.Host.Frames(60);
                // The frames before this click let the reward page and notice from the first sign
                // pass; the repeat click then yields signin_info_5 rather than a new sign.
                session.Click(today, 10);
                Assert.True(Notified("signin_info_5"));
            }
        }

        [Fact]
        public void EventCentreListsTheServersEventsWithTimeLeftAndOpensOne()
        {
            AsLevel5("eventer", session =>
            {
                // The event fold-out must open before btn_Limit under Events can be clicked.
                session.Click(Root + "UIMainMenu/Top/tips_Activity/btnPanel/btn_limitActivit", 10);
                session.Click(Events + "btn_Limit", 40);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Activites_Center));
                // The row's name is the translation of the key built from its event id, here 1001.
                Assert.Equal(I18N.T("event_word_1001"), Text(Centre + "1001/lbl_name"));
                // The seconds keep running while the test plays, so only the fixed colour code,
                // tip text and hours-and-minutes prefix are compared with StartsWith; rows 1001
                // and 1002 differ in both colour code and tip key.
                Assert.StartsWith("[FF2200]" + string.Format(I18N.T("time_event_tips_2"), "23:59:"), Text(Centre + "1001/lbl_time"));
                Assert.StartsWith("[00F600]" + string.Format(I18N.T("time_event_tips_1"), "01:59:"), Text(Centre + "1002/lbl_time"));
                // The gift code row has no time left: it shows a fixed text in the same colour
                // code as row 1001, closed by [-].
                Assert.Equal("[FF2200]" + I18N.T("activity_jihuoma_01") + "[-]", Text(Centre + "99/lbl_time"));

                // Clicking a row opens its own page, here the limited event page for 1001.
                session.Click(Centre + "1001");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Open_Limit_Activites));
                // The current score is shown with a group separator, so 1200 reads "1,200" inside
                // the time_limited_event_8 text.
                Assert.Equal(string.Format(I18N.T("time_limited_event_8"), "1,200"), Text(Root + "UILimitActivites/details/currentScore/score"));
                Transform ways = GameObject.Find(Root + "UILimitActivites/details/getScore/view/Grid").transform;
                // Only active children are counted, so inactive objects under the grid do not add
                // to the two ways of scoring.
                Assert.Equal(2, ways.Cast<Transform>().Count(t => t.gameObject.activeSelf));

                // The score bar's three stages; the first one's box lists its rewards.
                Transform stages = GameObject.Find(Root + "UILimitActivites/details/showScore/view/grid/progress/list").transform;
                // Each stage's threshold sits in its child's "email" label; the three read 500,
                // 1,000 and 2,000 in child order.
                Assert.Equal(new[] { "500", "1,000", "2,000" }, stages.Cast<Transform>().Select(t => t.Find("email").GetComponent<UILabel>().text).ToArray());
                // The path names the first display(Clone), so this opens the rewards of the first
                // stage in the UIUseItemResponse page.
                session.Click(Root + "UILimitActivites/details/showScore/view/grid/progress/list/display(Clone)/box");
                const string Rewards = Root + "UIUseItemResponse/Par/";
                // The title is formatted with stage number 1, and its single reward is item 10101
                // with a count of 2.
                Assert.Equal(string.Format(I18N.T("time_limited_event_10"), 1), Text(Rewards + "Title"));
                Assert.Equal(I18N.T("item_name_10101"), Text(Rewards + "ScrollView/UIGrid/Item(Clone)/Name"));
                Assert.Equal("X2", Text(Rewards + "ScrollView/UIGrid/Item(Clone)/Num"));
            });
        }

        [Fact]
        public void GiftCodeSendsTheTypedCodeAndShowsTheServersAnswer()
        {
            AsLevel5("coder", session =>
            {
                session.Click(Root + "UIMainMenu/Top/tips_Activity/btnPanel/btn_limitActivit", 10);
                session.Click(Events + "btn_Limit", 40);
                // Row 99 of the centre opens the gift code page.
                session.Click(Centre + "99");
                const string Page = Root + "UiCdKey/";
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_CDKey));

                // No code typed: the server refuses it and the page shows its own message.
                session.Click(Page + "Btn_Gift", 20);
                // The empty code still goes to the server; its refusal shows error_jihuoma_1 in
                // the warning box, and no reward page opens.
                Assert.Equal(I18N.T("error_jihuoma_1"), Text(Warning + "lbl_Content"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox2));

                // The host's "type" command writes the text after the object path into that input
                // before the next click sends it.
                session.Host.Command("type " + Page + "ShuEuKuang WELCOME2026");
                session.Click(Page + "Btn_Gift", 20);
                // An accepted code shows its rewards through the same reward page that stayed
                // closed after the refusal.
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox2));
            });
        }

        [Fact]
        public void LivenessShowsTheGoalsAndPointsAndClaimsAReachedBox()
        {
            AsLevel5("liver", session =>
            {
                session.Click(Root + "UIMainMenu/Top/tips_Benefits/btnPanel/btn_benefits", 10);
                session.Click(Benefits + "btn_LiveNess", 40);
                const string Page = Root + "UILiveNessView/";
                // The title shows the lord's total of 45 points from the server's liveness answer.
                Assert.Equal("45", Text(Page + "BG_title/Icon_huoyueNUM/Lbl_num"));
                // Goal 16 is at 1 of 3, and its text is the translation of liveness_cond_ followed
                // by its id.
                Assert.Equal("1/3", Text(Page + "ScrollView/Panel/Grid/16/Power/lbl_power"));
                Assert.Equal(I18N.T("liveness_cond_16"), Text(Page + "ScrollView/Panel/Grid/16/lbl"));
                // A done goal shows its tick instead of its way there.
                Assert.True(GameObject.Find(Page + "ScrollView/Panel/Grid/14").transform.Find("Icon_green").gameObject.activeSelf);
                // On done goal 14 the green tick is active and Btn_See is hidden.
                Assert.False(GameObject.Find(Page + "ScrollView/Panel/Grid/14").transform.Find("Btn_See").gameObject.activeSelf);

                // 45 points reach the first box (30): it is claimed and turns dark.
                session.Click(Page + "BG_title/Icon_box1", 20);
                // 45 points reach box 1's 30, so clicking it claims the box and its reward page
                // opens.
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox));
                // The claimed box's number is added to DayRewardList in the liveness controller's
                // data.
                Assert.Contains(1, GameMgr.Instance.LiveNessController.meditor.DayRewardList);
                // A claimed box's button gets black as its default colour.
                Assert.Equal(Color.black, GameObject.Find(Page + "BG_title/Icon_box1").GetComponent<UIButton>().defaultColor);

                // The second box (70) is out of reach: only its rewards show, with what it needs.
                session.Click(Page + "BG_title/Icon_box2", 20);
                // Box 2 needs 70 and the lord has 45, so only its rewards page opens, titled with
                // the points it needs, and its number stays out of DayRewardList.
                Assert.Equal(string.Format(I18N.T("day_task_tips_1"), 70), Text(Root + "UIUseItemResponse/Par/Title"));
                Assert.DoesNotContain(2, GameMgr.Instance.LiveNessController.meditor.DayRewardList);
            });
        }

        [Fact]
        public void LivenessSignGoalOpensTheSignInPageWhichSignsTodayOnce()
        {
            AsLevel5("livesigner", session =>
            {
                session.Click(Root + "UIMainMenu/Top/tips_Benefits/btnPanel/btn_benefits", 10);
                session.Click(Benefits + "btn_LiveNess", 40);
                // Today's sign-in goal is not yet done: its button leads to the sign-in page.
                session.Click(Root + "UILiveNessView/ScrollView/Panel/Grid/14/Btn_See", 40);
                // A page of its own, not the gift shop panel, but it has the same paths for the
                // counter and today's cell.
                const string Page = Root + "UIActivitySign/";
                Assert.Equal("2/3", Text(Page + "bottom/bg_black/bg_Flag/lbl_number"));
                string today = Page + "Mid/DragPanel_Grid/Panel/Grid/Item(Clone)/item2";
                session.Click(today, 20);
                Assert.True(Notified("signin_info_6"));
                Assert.Equal("3/3", Text(Page + "bottom/bg_black/bg_Flag/lbl_number"));
                // Once today is signed, the upper label changes to signin_info_3.
                Assert.Equal(I18N.T("signin_info_3"), Text(Page + "Upper/lbl_Upper"));

                session.Host.Frames(60);
                // After the frames a second click on today's cell is refused with signin_info_5,
                // as in the gift shop.
                session.Click(today, 10);
                Assert.True(Notified("signin_info_5"));
            }, state =>
            {
                // Sets liveness_value of the first liveness_list entry to 0; the test relies on
                // this to find goal 14 not done.
                state["responses"]["s2c_liveness_info_response"]["liveness_list"][0]["liveness_value"] = 0;
            });
        }

        [Fact]
        public void SevenDayGoalsShowTheDaysGoalsAndClaimADoneOne()
        {
            AsLevel5("sevener", session =>
            {
                session.Click(Root + "UIMainMenu/Top/tips_Activity/btnPanel/btn_limitActivit", 10);
                // btn_NewServer in the event fold-out opens the seven-day panel inside the gift
                // shop page.
                session.Click(Events + "btn_NewServer", 40);
                const string Page = Root + "UiGameAct/panels/panelSevenDay/mid/";
                // The server counts two login days: day 2's goals show, the done one ready to claim.
                Assert.Equal(string.Format(I18N.T("sevenday_target_6"), 2), Text(Page + "top_Bg/title"));
                Transform goals = GameObject.Find(Page + "sevenView/bg/view/grid").transform;
                // The grid's first child is the reached goal and its second child is the one not
                // yet reached.
                Transform done = goals.GetChild(0), open = goals.GetChild(1);
                // Goal 1201's text is formatted with progress and target, 5 and 5, so its award
                // button is enabled.
                Assert.Equal(string.Format(I18N.T("sevenday_goal_1201"), 5, 5), done.Find("name").GetComponent<UILabel>().text);
                Assert.True(done.Find("award").GetComponent<UIButton>().isEnabled);
                // A goal not yet reached can't be claimed: its button is off.
                Assert.False(open.Find("award").GetComponent<UIButton>().isEnabled);

                // The path names the first item(Clone), which is the done goal whose button and
                // state are checked below.
                session.Click(Page + "sevenView/bg/view/grid/item(Clone)/award", 20);
                Assert.Equal(I18N.T("sevenday_target_10"), done.Find("award/Lbl_donation").GetComponent<UILabel>().text);
                Assert.False(done.Find("award").GetComponent<UIButton>().isEnabled);
                // After the claim, the stored state of goal 1201 in SevenDayGoalList[1] reads 2.
                Assert.Equal(2u, SevenDayData.Instance.SevenDayGoalList[1][1201].State);

                // Tab 1 switches the list to day 1, and the title is formatted again with 1.
                session.Click(Page + "grid/1", 20);
                Assert.Equal(string.Format(I18N.T("sevenday_target_6"), 1), Text(Page + "top_Bg/title"));
            }, state =>
            {
                // The event runs for seven login days.
                JToken config = state["responses"]["s2c_get_config_response?type={}"];
                // This response carries its config as a JSON string, so it is parsed,
                // SevenDays.GetDays is set to 7, and it is written back unformatted.
                JObject values = JObject.Parse((string)config["config"]);
                values["SevenDays"]["GetDays"] = 7;
                config["config"] = values.ToString(Newtonsoft.Json.Formatting.None);
            });
        }

        [Fact]
        public void GrowthFundListsTheFundsAndTheLevelsThatPayOut()
        {
            using (var session = new GameSession("funder"))
            {
                session.Click(Root + "UIMainMenu/Top/tips_Benefits/btnPanel/btn_benefits", 10);
                session.Click(Benefits + "btn_GrowthFund");
                const string Grid = Root + "UiGrowthFund/List/Panel/Grid/";
                // The Grid constant ends in '/', which is trimmed so that Find gets the grid
                // object's own path.
                Transform funds = GameObject.Find(Grid.TrimEnd('/')).transform;
                Assert.Equal(I18N.T("huodong_jijin_01"), funds.GetChild(0).Find("Lbl_name").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T("huodong_jijin_02"), funds.GetChild(1).Find("Lbl_name").GetComponent<UILabel>().text);
                // The first fund's buy button shows its price text as given.
                Assert.Equal("$4.99", Text(Grid + "Item1(Clone)/BtnBuy/Lbl"));

                // Its details list the levels that pay out.
                session.Click(Grid + "Item1(Clone)/BtnDetail");
                Transform levels = GameObject.Find(Root + "UiGrowthFund/List2/Panel/Grid").transform;
                // The details list shows two active levels that pay out.
                Assert.Equal(2, levels.Cast<Transform>().Count(t => t.gameObject.activeSelf));
            }
            // A bought fund opens on its levels, again and again, and its claimed levels stay as the server sent them.
            AsLevel5("fundowner", session =>
            {
                // The fund page is opened and closed twice so that the second pass shows reopening
                // keeps two children in List2 rather than adding more.
                for (int i = 0; i < 2; i++)
                {
                    session.Click(Root + "UIMainMenu/Top/tips_Benefits/btnPanel/btn_benefits", 10);
                    session.Click(Benefits + "btn_GrowthFund");
                    Assert.Equal(2, GameObject.Find(Root + "UiGrowthFund/List2/Panel/Grid").transform.childCount);
                    session.Click(Root + "UiGrowthFund/Mask");
                }
                // The claimed levels stay [5], as the server sent them, after both openings.
                Assert.Equal(new[] { 5 }, DataMgr.Instance.UserData.GrowthFundInfo.get_list);
            }, state =>
            {
                // The fund's info, as the server answers it, is also pushed at login: the client keeps it.
                state["responses"]["s2c_get_found_info_response"] = JObject.Parse("{\"found_id\": 151, \"get_list\": [5]}");
                // The same fund answer is put under the player-info notifies so it is pushed at
                // login as well as answered on request.
                state["notifies"]["s2c_playerinfo_response"] = new JObject { { "s2c_get_found_info_response", state["responses"]["s2c_get_found_info_response"] } };
            });
        }

        [Fact]
        public void MonthCardShowsTheServersCardsAndClaimsTodaysGoldOfTheOwnedOne()
        {
            // The player owns card 401, bought before this session.
            using (var session = new GameSession("carder", state => state["responses"]["s2c_get_month_card_info_response"] =
                JObject.Parse("{\"card_list\": [{\"card_id\": 401, \"left_time\": 864000, \"reward\": 0}]}")))
            {
                // The gift shop opens with its first tab; the month card is a later tab.
                session.Click(Root + "UIMainMenu/Top/tips_Benefits/btnPanel/btn_benefits", 10);
                session.Click(Benefits + "btn_GiftShop", 60);
                // The gift shop's second tab is the month card.
                Transform tabs = GameObject.Find(Root + "UiGameAct/List/Panel/Grid").transform;
                // The second tab, at index 1, carries the month card's name.
                Assert.Equal(I18N.T("event_name_204"), tabs.GetChild(1).Find("Lbl_name").GetComponent<UILabel>().text);
                // The bracketed index picks among the same-named tabs; the test relies on it
                // selecting the tab checked through GetChild(1).
                session.Click(Root + "UiGameAct/List/Panel/Grid/Item(Clone)[2]");
                Transform cards = GameObject.Find(Root + "UiGameAct/panels/panelMonthCard/bottom/List/Panel/Grid").transform;
                // Two cards are listed: 401, which the change marks as owned with 864000 seconds
                // (10 days) left and reward 0, and 402 for sale.
                Assert.Equal(2, cards.childCount);
                Transform owned = cards.GetChild(0), other = cards.GetChild(1);
                Assert.Equal(I18N.T("month_card_name_401"), owned.Find("Lbl").GetComponent<UILabel>().text);
                // Card 401 is owned: today's gold can be claimed; 402 is for sale.
                Assert.True(owned.Find("BtnGet").gameObject.activeSelf);
                Assert.False(owned.Find("BtnBuy").gameObject.activeSelf);
                Assert.True(other.Find("BtnBuy").gameObject.activeSelf);

                // Item(Clone)[1] here is the owned card at GetChild(0); claiming opens the reward
                // page and disables its BtnGet.
                session.Click(Root + "UiGameAct/panels/panelMonthCard/bottom/List/Panel/Grid/Item(Clone)[1]/BtnGet");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox));
                Assert.False(owned.Find("BtnGet").GetComponent<UIButton>().isEnabled);
            }
        }

        [Fact]
        public void CasinoShowsTheServersWheelSpinsOnceAndRefreshes()
        {
            using (var session = new GameSession("gambler"))
            {
                // The captured log is used below to show that no spin request was sent.
                var logged = CaptureLog();
                // The casino is a city scene object, so its path does not start with Root.
                session.Click("MainCity_2.0/Random/Casino");
                const string Page = Root + "UiCasino/";
                Assert.Equal(I18N.T("gamble_02"), Text(Page + "Title/lbl_Title"));
                // The wheel's first item shows count 5, and the refresh cost label matches the
                // translation of key "27" as it stands.
                Assert.Equal("5", Text(Page + "Mid_info/zhuanpan/Icon_item/item1/Lbl_num"));
                Assert.Equal(I18N.T("27"), Text(Page + "Btn_all/Btn_shuaxin/Lbl_num"));
                Transform history = GameObject.Find(Page + "Bottom/view/Grid").transform;
                Assert.Equal(2, history.childCount);
                // The history has two rows; the first begins with a colour-coded player name.
                Assert.StartsWith("[FFD46D]Berengar[-]", history.GetChild(0).Find("info").GetComponent<UILabel>().text);

                // Ten spins need privilege 4: the page's own check, nothing is sent.
                session.Click(Page + "Btn_all/Btn_ten", 5);
                // Without privilege 4 the ten-spin button gives the gamble_error_01 notice.
                Assert.True(Notified("gamble_error_01"));
                // No log line holds the casino lottery request, which shows the refusal happened
                // before any send.
                Assert.DoesNotContain(logged, s => s.Contains("req:MSG_ID_casino_lottory_request"));

                // One spin: the wheel turns to the server's prize and then shows it.
                session.Click(Page + "Btn_all/Btn_one", 90);
                // After the wheel turns, the prize page opens; GetComponentsInChildren(true) also
                // searches inactive labels for the prize text and "+3".
                UIData won = UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox2);
                Assert.NotNull(won);
                Assert.Contains(won.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == I18N.T("gamble_06"));
                Assert.Contains(won.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == "+3");

                // The free refresh brings the server's new wheel; the next one costs gold.
                session.Click(Page + "Btn_all/Btn_shuaxin", 20);
                // After the free refresh, the new wheel's first item shows 10 and the next refresh
                // costs 100.
                Assert.Equal("10", Text(Page + "Mid_info/zhuanpan/Icon_item/item1/Lbl_num"));
                Assert.Equal("100", Text(Page + "Btn_all/Btn_shuaxin/Lbl_num"));
            }
        }

        [Fact]
        public void CasinoTenSpinsWhosePrizesAreNotOnTheWheelShowThemAtOnce()
        {
            // Privilege 4 allows ten spins; the server's ten prizes are none of the wheel's.
            using (var session = new GameSession("highroller", state =>
            {
                ((JArray)state["responses"]["s2c_attr_response_ntf"]["attr"]).Add(JObject.Parse("{'fieldType': 40, 'int32value': 4}"));
                // The ten prizes are item 13002 with counts 1 to 10 from Enumerable.Range(1, 10),
                // so the last one reads "+10".
                state["responses"]["s2c_casino_lottory_response"]["item_list"] = new JArray(Enumerable.Range(1, 10).Select(n =>
                    JObject.Parse("{'item_type': 'item', 'item_id': 13002, 'item_num': " + n + "}")));
            }))
            {
                session.Click("MainCity_2.0/Random/Casino");
                session.Click(Root + "UiCasino/Btn_all/Btn_ten", 60);
                UIData won = UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox2);
                Assert.NotNull(won);
                // Prizes that are not on the wheel are shown together on the prize page; "+10" is
                // the tenth.
                Assert.Contains(won.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == "+10");
            }
        }

        [Fact]
        public void MagicBoxesFromTheTowerOpenTheFreeBoxOnceButNotAnUnfinishedLegendaryOne()
        {
            using (var session = new GameSession("boxer"))
            {
                // Waits up to 500 frames for the box info to load, so the counts on the box page
                // are present before land41 is tapped.
                session.FramesUntil(() => DataMgr.Instance.MagicAllBoxInfo != null, 500);
                session.Click("MainCity_2.0/CityBuild/land41");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/magic_box", 60);
                const string Page = Root + "UIMagicCards_Treasure/Upper/";
                // The free box shows 1 of 3 left; the legendary box stands at 3 of 10.
                Assert.Equal("1/3", Text(Page + "Box_L/Lbl_Count"));
                Assert.Equal("3/10", Text(Page + "Box_R/Sprite/Label"));

                // The legendary box is at 3 of 10: the page refuses to open it.
                session.Click(Page + "Box_R/54002", 5);
                // At 3 of 10 the legendary box gives the magic_name_54 notice and no box page
                // opens.
                Assert.True(Notified("magic_name_54"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_MagicBox));

                // The free box opens: the server's cards and dust show.
                session.Click(Page + "Box_L/54001", 60);
                // The free box opens the box page with the server's cards and dust.
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_MagicBox));
                Transform cards = GameObject.Find(Root + "UIMagicBox/show_card").transform;
                // The lbl_Count labels are read in hierarchy order, inactive ones included, giving
                // X2, X1 and X30 in green.
                UILabel[] counts = cards.GetComponentsInChildren<UILabel>(true).Where(l => l.name == "lbl_Count").ToArray();
                Assert.Equal(new[] { "[00F600]X2[-]", "[00F600]X1[-]", "[00F600]X30[-]" }, counts.Select(l => l.text).ToArray());
                // The first description label shows the translated card name in square brackets.
                Assert.Equal("[" + I18N.T("magic_name_1001") + "]", cards.GetComponentsInChildren<UILabel>(true).First(l => l.name == "lbl_des").text);

                // The server's box update follows: no free box is left, and a second one is refused.
                Assert.Equal("0/3", Text(Page + "Box_L/Lbl_Count"));
                // With 0 of 3 left, a second click on the free box gives the magic_name_52 notice.
                session.Click(Page + "Box_L/54001", 5);
                Assert.True(Notified("magic_name_52"));
            }
        }

        [Fact]
        public void AnOwnedMagicBoxIsUsedFromTheBoxPage()
        {
            using (var session = new GameSession("boxowner"))
            {
                session.FramesUntil(() => DataMgr.Instance.MagicAllBoxInfo != null, 500);
                session.Click("MainCity_2.0/CityBuild/land41");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/magic_box", 60);
                // The server's two boxes stand in the first row.
                const string Row = Root + "UIMagicCards_Treasure/Mid/DragPanel_Grid/Panel/Grid/0/";
                // The first row, named 0, holds the server's two boxes: Box0 shows level 1, and
                // Box1 is active.
                Assert.Equal("LV.1", Text(Row + "Box0/LV/Label"));
                Assert.True(GameObject.Find(Row + "Box1").activeSelf);

                session.Click(Row + "Box0", 10);
                // Clicking a box opens a popup titled with the item's name before it is used.
                Assert.Equal(I18N.T("item_name_54003"), Text(Root + "UIMagicCards_Treasure/PurchasePOP/Bg_pop/Lbl_title"));
                session.Click(Root + "UIMagicCards_Treasure/PurchasePOP/Bg_pop/Btn_Use", 60);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_MagicBox));
                // Using the box opens the box page, and three count labels show the opened cards.
                Assert.Equal(3, GameObject.Find(Root + "UIMagicBox/show_card").GetComponentsInChildren<UILabel>(true).Count(l => l.name == "lbl_Count"));
            }
        }

        [Fact]
        public void DragonGiftFromLivenessOpensTheReadyGoldButNotTheMagicStillAway()
        {
            AsLevel5("dragoner", session =>
            {
                session.Click(Root + "UIMainMenu/Top/tips_Benefits/btnPanel/btn_benefits", 10);
                session.Click(Benefits + "btn_LiveNess", 40);
                // Goal 16's Btn_See leads to the dragon gift page.
                session.Click(Root + "UILiveNessView/ScrollView/Panel/Grid/16/Btn_See", 30);
                const string Grid = Root + "UIDragonGift/Mid/DragPanel/Panel/Grid/";
                // The server's gold is back (ready to claim); the magic card is 30 minutes away.
                Assert.Equal(I18N.T("dragon_gift_7"), Text(Grid + "Item/NumBar/lbl_num"));
                Assert.Equal(I18N.T("item_name_10101") + " x2", Text(Grid + "Item/HeroPic/lbl_Type"));
                // The magic card is 1800 seconds away; the range allows up to 10 seconds to pass
                // before the label is read.
                Assert.InRange(System.TimeSpan.Parse(Text(Grid + "Item2/NumBar/lbl_num")).TotalSeconds, 1790, 1800);
                Assert.Equal(I18N.T("magic_name_1002"), Text(Grid + "Item2/CardsItem(Clone)/Lbl_Name"));

                session.Click(Grid + "Item2/CardsItem(Clone)", 5);
                // A card that is still away gives the dragon_gift_10 notice.
                Assert.True(Notified("dragon_gift_10"));

                session.Click(Grid + "Item", 20);
                // Claiming the ready gold opens a popup with the same item text.
                Assert.Equal(I18N.T("item_name_10101") + " x2", Text("MainUICamera/UIRoot/FrontRoot/UIDragonGiftPop/show_item/HeroPic/lbl_Type"));
            });
        }

        [Fact]
        public void RankingsFromTheMoreMenuShowTheServersPowerRanks()
        {
            using (var session = new GameSession("ranker"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                // Entry 14 of the More menu's tools opens the rankings.
                session.Click(Root + "UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/btnTypeItem(Clone)/table/14");
                Assert.Equal(I18N.T("rank_1"), Text(Root + "UIRankingMain/Top/BuildFin/lbl_Title"));
                session.Click(Root + "UIRankingMain/Mid/Drag_Panel/Panel/Grid/Strength/Bg_bottom");
                const string Page = Root + "UIRankingDetails/";
                Assert.Equal(I18N.T("rank_3"), Text(Page + "Top/BuildFin/lbl_Title"));
                // The player's own rank is 2; row 1 shows its tag in parentheses before the name
                // and the alliance name through rank_11; row 2 shows its power as 3,200.
                Assert.Equal("2", Text(Page + "Top/Top_my/Lbl_num"));
                Assert.Equal("(IRW)Berengar", Text(Page + "Mid/Darg_Panel/Panel/Grid/1/Lbl_name"));
                Assert.Equal(string.Format(I18N.T("rank_11"), "Iron Guard"), Text(Page + "Mid/Darg_Panel/Panel/Grid/1/Lbl_Alliance"));
                Assert.Equal("3,200", Text(Page + "Mid/Darg_Panel/Panel/Grid/2/Lbl_num"));

                // The castle level ranking names the player's rank as his castle's.
                session.Click(Page + "Top/BuildFin/Btn_Return");
                session.Click(Root + "UIRankingMain/Mid/Drag_Panel/Panel/Grid/CityLv/Bg_bottom");
                Assert.Equal(I18N.T("rank_4"), Text(Page + "Top/BuildFin/lbl_Title"));
                // In the castle level ranking, the player's line uses the rank_15 text.
                Assert.Equal(I18N.T("rank_15"), Text(Page + "Top/Top_my/Lbl_des"));
            }
        }

        [Fact]
        public void EventHallOffersNoEventCentreBelowLordLevel5()
        {
            // A lord of level 4: the seven-day goals are open, the event centre not yet.
            using (var session = new GameSession("youngster", state => state["responses"]["s2c_playerinfo_response"]["role_info"]["level"] = 4))
            {
                // Waits up to 500 frames for castle land 15 to load before tapping it.
                session.FramesUntil(() => DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 15) != null, 500);
                session.Click("MainCity_2.0/CityBuild/land15");
                Transform buttons = GameObject.Find(Root + "UITouchPanel/Popup/BtnRoot").transform;
                string[] shown = buttons.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
                // Only sign_in and target are active, in child order, with no event centre button
                // below level 5.
                Assert.Equal(new[] { "sign_in", "target" }, shown);
                // The hall's name still shows under its buttons.
                Assert.Equal("Event Hall", Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
            }
        }
    }
}
