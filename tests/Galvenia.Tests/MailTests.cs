/*
 * Drives one session through the mail flow and checks each screen against the server responses
 * recorded in the session's state, so expected values come from that data rather than being
 * written in. The test first builds the list of titles and the unread count from the recorded mail
 * response. Each click depends on the screen the previous one left open: the mail box, the first
 * type's list, the first mail's reader, and the reward page that claiming opens. The first row's
 * Transform is held across clicks and checked again, so the list must update that existing row in
 * place.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The mail: the main screen's mail button opens the mail box with the server's unread count,
    /// a mail type lists the server's mails, opening one shows its text and marks it read, and its
    /// attachment can be claimed.
    /// </summary>
    public class MailTests
    {
        [Fact]
        public void MailButtonListsTheServersMailsAndOpeningOneShowsItAndClaimsItsAttachment()
        {
            using (var session = new GameSession("mailer"))
            {
                JObject responses = (JObject)session.State["responses"];
                JArray mails = (JArray)responses["s2c_get_mail_ex_response"]["mail"];
                var titles = new List<string>();
                int unread = 0;
                foreach (JToken mail in mails)
                {
                    // Each mail's digest is itself a JSON string, so it is parsed a second time,
                    // and its p1 field is taken as the title the list should show.
                    titles.Add((string)JObject.Parse((string)mail["digest"])["p1"]);
                    // A mail counts as unread only when its state is exactly 1, which is the rule
                    // the badge check below relies on.
                    unread += (int)mail["state"] == 1 ? 1 : 0;
                }
                // The mail button's badge at login counts the unread mails.
                Assert.Equal(unread.ToString(), Text(Root + "UIMainMenu/Bottom/Btns/btn_Email/sprNum/lbl_Num"));

                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Email_Total));
                Assert.Equal("1", Text("UIMainMenu/Bottom/Btns/btn_Email/sprNum/lbl_Num"));
                Assert.Equal(((int)responses["s2c_get_type_mail_response"]["mail"][0]["total"]).ToString(),
                    GameObject.Find(Root + "UIEmail_Total/Title/lbl_num").GetComponent<UILabel>().text);

                // The first row is the first mail type, the one the server's mails are of.
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)");
                Transform grid = GameObject.Find(Root + "UIEmail_ReadEnter/EmailPanel/Grid_All").transform;
                var shown = new List<string>();
                for (int i = 0; i < grid.childCount; i++)
                {
                    shown.Add(grid.GetChild(i).Find("des1/lbl_Title").GetComponent<UILabel>().text);
                }
                // Comparing the two lists also checks their order, so the grid must show the mails
                // in the order the server sent them.
                Assert.Equal(titles, shown);

                Transform first = grid.GetChild(0);
                Assert.True(first.Find("spr_isRead").gameObject.activeSelf, "the first mail is sent unread");
                Assert.True(first.Find("Icon_gift").gameObject.activeSelf, "the first mail's attachment is unclaimed");
                session.Click(Root + "UIEmail_ReadEnter/EmailPanel/Grid_All/EmailItem(Clone)");
                Assert.Equal(titles[0], GameObject.Find(Root + "UIEmail_System/top_bg/lbl_title").GetComponent<UILabel>().text);
                Assert.Contains((string)responses["s2c_get_mail_data_ex_response"]["content"],
                    GameObject.Find(Root + "UIEmail_System/DragPanel/Panel/Grid/lbl_link").GetComponent<UILabel>().text);
                Assert.False(first.Find("spr_isRead").gameObject.activeSelf, "the opened mail is not marked read");
                Assert.Equal(0, EmailDataMgr.Unread_Email_num);
                // Opening the only unread mail brings the manager's count to zero, and the badge's
                // sprNum object is then no longer found at all, rather than showing 0.
                Assert.Null(GameObject.Find(Root + "UIMainMenu/Bottom/Btns/btn_Email/sprNum"));

                session.Click(Root + "UIEmail_System/Bottom_bg/Grid/Btn_Receive");
                Assert.False(first.Find("Icon_gift").gameObject.activeSelf, "the claimed attachment still shows in the list");
                Assert.False(GameObject.Find(Root + "UIEmail_System/Bottom_bg/Grid/Btn_Receive").GetComponent<UIButton>().isEnabled);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_CommonReWard));
                // The reward field is a JSON array stored as a string, and only its first entry's
                // Count is compared with the first item on the reward page.
                string count = (string)JArray.Parse((string)responses["s2c_get_mail_reward_response"]["reward"])[0]["Count"];
                Assert.Equal(count, GameObject.Find(Root + "UICommonReWard/RewardPanel/GridPanel(Clone)/GridItem(Clone)/RewardItem(Clone)/lbl_Des").GetComponent<UILabel>().text);
            }
        }
    }
}
