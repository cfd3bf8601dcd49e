using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// Recharge from the main screen's first-recharge button: the pop shows the first-recharge
    /// reward, its button leads to the gold shop, and a pack's buy button goes through the game's
    /// purchase path to the server, whose billing answers unpaid, so nothing is granted.
    /// </summary>
    public class RechargeTests
    {
        private const string Root = "MainUICamera/UIRoot/Root/";

        [Fact]
        public void FirstRechargeLeadsToTheGoldShopWhosePurchaseIsAnsweredUnpaid()
        {
            using (var session = new GameSession("payer"))
            {
                var logged = new List<string>();
                Application.logMessageReceived += (text, stack, type) => { lock (logged) logged.Add(text); };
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
    }
}
