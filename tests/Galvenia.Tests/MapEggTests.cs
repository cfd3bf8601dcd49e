using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The city's hidden eggs and its trading fleet: the eggs the server lists show in the city and
    /// one tapped gives its reward; a ship tapped opens the fleet's trade, whose dearer offer is
    /// held back and whose other is taken.
    /// </summary>
    public class MapEggTests
    {
        [Fact]
        public void AnEggTheServerListsShowsInTheCityAndTappingItGivesItsReward()
        {
            using (var session = new GameSession("egghunter"))
            {
                // Eggs 3 and 8 of the server's list: the chest by the mine and the wooden box; the others stay hidden.
                Assert.True(session.FramesUntil(() => GameObject.Find("MainCity_2.0/Random/Chest04") != null, 300), "the egg does not show");
                Assert.NotNull(GameObject.Find("MainCity_2.0/Random/box1"));
                Assert.Null(GameObject.Find("MainCity_2.0/Random/Campfire"));

                session.Click("MainCity_2.0/Random/Chest04", 30);
                Assert.Null(GameObject.Find("MainCity_2.0/Random/Chest04"));
                UIData reward = UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox2);
                Assert.True(reward != null, "no reward shows");
                Assert.Contains(reward.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == I18N.T("random_event_caidan_01"));
            }
        }

        [Fact]
        public void AShipOpensTheFleetsTradeAndTheOfferTheGoldPaysForIsTaken()
        {
            using (var session = new GameSession("trader"))
            {
                Assert.True(session.FramesUntil(() => DataMgr.Instance.ShipTradeDicList.ContainsKey(DataMgr.CCastleGuid), 300), "no fleet came");
                session.Click("MainCity_2.0/Chuan/Chuan_01", 30);

                const string Trade = Root + "UiShipTrade/";
                Assert.Equal(I18N.T("random_event_trade_01"), Text(Trade + "bg/Lbl_title"));
                Assert.Equal(I18N.T("item_name_10101"), Text(Trade + "IconLeft/Lbl_name"));
                Assert.Equal(I18N.T("item_name_12001"), Text(Trade + "IconRight/Lbl_name"));
                // The silver offer costs more than the castle's 3,000 silver: red and held back.
                Assert.Equal("[FF2200]5000[-]", Text(Trade + "ProductProcess/btnLeft/Lbl"));
                Assert.False(GameObject.Find(Trade + "ProductProcess/btnLeft/Btn").GetComponent<UIButton>().isEnabled);
                // A tap on it reaches nothing: the trade stays open.
                session.Click(Trade + "ProductProcess/btnLeft/Btn", 30);
                Assert.NotNull(GameObject.Find(Root + "UiShipTrade"));
                Assert.Equal("50", Text(Trade + "ProductProcess/btnRight/Lbl"));

                session.Click(Trade + "ProductProcess/btnRight/Btn", 30);
                Assert.Null(GameObject.Find(Root + "UiShipTrade"));
                UIData reward = UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox);
                Assert.True(reward != null, "the trade's goods do not show");
            }
        }
    }
}
