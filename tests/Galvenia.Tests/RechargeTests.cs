using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// Recharge from the main screen's first-recharge button: the pop shows the first-recharge
    /// reward, its button leads to the gold shop, and a pack's buy button goes through the game's
    /// purchase path to the server, whose billing answers unpaid, so nothing is granted.
    /// </summary>
    public class RechargeTests
    {
        [Fact]
        public void FirstRechargeLeadsToTheGoldShopWhosePurchaseIsAnsweredUnpaid()
        {
            using (var session = new GameSession("payer"))
            {
                var logged = CaptureLog();
                long gold = DataMgr.Instance.UserData.Gold;

                session.Click(Root + "UIMainMenu/Top/HidePartail/btn_PayActiv");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_FirstRechargePOP));
                // Not yet recharged: the pop's button leads to the recharge.
                Assert.Equal(I18N.T("event_status_01"), GameObject.Find(Root + "UIFirstRechargePOP/POP_bg/Btn_Charge/Lbl_name").GetComponent<UILabel>().text);

                session.Click(Root + "UIFirstRechargePOP/POP_bg/Btn_Charge");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Charge_Gift_List));
                session.Click(Root + "UIChargeGiftList/Btn2", 10);
                string pack = Root + "UIChargeGiftList/panel2/Panel/Grid/101/";
                Assert.Equal("$0.99", GameObject.Find(pack + "Btn_buy/Lbl").GetComponent<UILabel>().text);

                session.Click(pack + "Btn_buy");
                // The game's purchase path sent the pack's pay id; the unpaid answer ends in the code's failure message.
                Assert.Contains(logged, s => s.Contains("req:MSG_ID_buy_gift_request"));
                Assert.Contains("OnBuyGoldResp error id is 1", logged);
                // Nothing is granted: no gold, and the pack keeps its first-purchase bonus.
                Assert.Equal(gold, DataMgr.Instance.UserData.Gold);
                Assert.DoesNotContain(101, DataMgr.Instance.UserData.FirstPay);
                Assert.True(GameObject.Find(pack + "bg").activeSelf);
            }
        }

        [Fact]
        public void TooLittleGoldForAMagicBoxOffersTheServersPackFromTheGoldShop()
        {
            // A fresh start holds no pack backgrounds: the test host keeps an earlier session's, parented
            // to its destroyed root (nothing in the code reloads them at login: NetMgr.DelayPro is uncalled).
            ChargeGiftListMsg.Release();
            using (var session = new GameSession("packer"))
            {
                var logged = CaptureLog();
                session.FramesUntil(() => DataMgr.Instance.MagicAllBoxInfo != null, 500);
                session.Click("MainCity_2.0/CityBuild/land41");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/magic_box", 60);
                // A box for 1,000 gold with 500: the buy button offers the pack the server lists instead.
                session.Click(Root + "UIMagicCards_Treasure/bottom/DragPanel/Panel/Grid/54003", 10);
                session.Click(Root + "UIMagicCards_Treasure/PurchasePOP/Bg_pop/Btn_Buy");
                Assert.DoesNotContain(logged, s => s.Contains("req:MSG_ID_buyitem_use_request"));
                const string Pop = Root + "UIfirstchargepacks_pop/";
                Assert.Equal(I18N.T("gift_name_301"), Text(Pop + "Lbl_title"));
                Assert.Equal("$4.99", Text(Pop + "Top_info/Btn_buy/Lbi_num"));

                // The pop leads to the gold shop's packs.
                session.Click(Pop + "Bottom_info/Btn_");
                session.Click(Root + "UIChargeGiftList/Btn1", 20);
                const string Pack = Root + "UIChargeGiftList/panel1/Panel/Grid/301/Mid/";
                // The packs' rows are made once their prefabs have loaded, some frames later on a loaded machine.
                Assert.True(session.FramesUntil(() => GameObject.Find(Pack + "DragPanel/Panel/Grid/Item(Clone)/lbl_Des") != null, 300), "the pack and its items are not listed");
                Assert.Equal(I18N.T("gift_name_301"), Text(Pack + "Label_name"));
                Assert.Equal("x5", Text(Pack + "DragPanel/Panel/Grid/Item(Clone)/lbl_Des"));
            }
        }
    }
}
