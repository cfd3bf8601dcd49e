using System.Linq;
using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// Activities from the main screen's benefit and event buttons: the gift shop's sign-in,
    /// month card and gift code pages, the activity centre and its pages, liveness.
    /// </summary>
    public class ActivityTests
    {
        private const string Root = "MainUICamera/UIRoot/Root/";
        // The fold-out panels start open in the plain prefab, so their buttons are clicked at once.
        private const string Benefits = Root + "UIMainMenu/Top/tips_Benefits/btnPanel/bg/";
        private const string Sign = Root + "UiGameAct/panels/panelSign/";

        private static string Label(string path)
        {
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        private static bool Notified(string key)
        {
            UIData notify = UIMgr.Instance.GetPage(EUIPage.UI_Notify);
            return notify != null && notify.UIGo.GetComponentsInChildren<UILabel>(true).Any(l => l.text == I18N.T(key));
        }

        [Fact]
        public void GiftShopSignsInTodayOnceAndShowsTheReward()
        {
            using (var session = new GameSession("signer"))
            {
                session.Click(Benefits + "btn_GiftShop", 60);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.Ui_Game_Act));
                // The server's sign-in state: two signs of the three the first reward needs.
                Assert.Equal("2/3", Label(Sign + "bottom/bg_black/bg_Flag/lbl_number"));
                Assert.False(GameObject.Find(Sign + "bottom/Btn_Gift").GetComponent<UIButton>().isEnabled);

                // Day 3 is today: the first column's third cell.
                string today = Sign + "Mid/DragPanel_Grid/Panel/Grid/Item(Clone)/item2";
                Assert.True(GameObject.Find(today).transform.Find("Icon_xuanzhong").gameObject.activeSelf);
                session.Click(today, 20);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_CommonReWard));
                Assert.True(Notified("signin_info_6"));
                Assert.True(GameObject.Find(today).transform.Find("Finished").gameObject.activeSelf);
                Assert.Equal("3/3", Label(Sign + "bottom/bg_black/bg_Flag/lbl_number"));
                Assert.True(GameObject.Find(Sign + "bottom/Btn_Gift").GetComponent<UIButton>().isEnabled);

                // A second sign the same day is refused by the page itself.
                session.Host.Frames(60);
                session.Click(today, 10);
                Assert.True(Notified("signin_info_5"));
            }
        }
    }
}
