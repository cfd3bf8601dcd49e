/*
 * Exercises the mail box beyond reading: writing, replying, deleting, claiming and the report
 * screens of each mail type. Each test runs in its own session, built from a named player and,
 * where given, a starting file such as the alliance member's. Every step is either a click on a
 * scene path or text sent through the host's "type" command, some clicks carrying a larger count
 * where a server answer is awaited. Pages are checked through UIMgr's open pages and labels found
 * by path, and notices through Notified with translation keys. Mail lists are counted with Rows
 * rather than childCount.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// Mail beyond reading: writing a mail to a player by name from the mail box, with the code's
    /// own refusal of an empty receiver or text.
    /// </summary>
    public class MailWritingTests
    {
        /// <summary>
        /// Every test reaches the same writing page, whether from the mail box, the alliance screen
        /// or a reply, so one prefix serves them all.
        /// </summary>
        private const string Write = Root + "UIEmail_Write/";

        [Fact]
        public void WritingAMailToAPlayerByNameSendsItAndAnEmptyReceiverOrTextIsRefused()
        {
            using (var session = new GameSession("writer"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIEmail_Total/Title/btn_WriteEmail");
                Assert.Equal(I18N.T("mail_writing"), GameObject.Find(Write + "Title/lbl_Title").GetComponent<UILabel>().text);

                // No receiver yet: the code asks for one and sends nothing.
                session.Host.Command("type " + Write + "TitleItem/Title_Input Supplies");
                session.Click(Write + "Title/btn_SendEmail", 10);
                UIData tips = UIMgr.Instance.GetPage(EUIPage.UI_ShowTips);
                Assert.NotNull(tips);
                // Labels are searched with includeInactive true, so the tip counts even if its
                // label is not yet active. The tips page is then closed, so the later check for
                // the same key sees a tip opened by that later send.
                Assert.Contains(tips.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == I18N.T("mail_17"));
                UIMgr.Instance.Close(EUIPage.UI_ShowTips);

                // The receiver's name is looked up by the server; title without text is refused.
                session.Host.Command("type " + Write + "NameItem/TO_Input Alaric");
                UIBase page = UIMgr.Instance.GetPage(EUIPage.UI_Email_Write).UI;
                // isCanSend_email is a private field of the writing page, read by reflection
                // because the lookup's answer has no visible sign. FramesUntil polls it with 300
                // as its limit, and the assert fails if the answer never arrives.
                var confirmed = typeof(UIEmail_Write).GetField("isCanSend_email", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Assert.True(session.FramesUntil(() => (bool)confirmed.GetValue(page), 300), "the receiver's name was not confirmed");
                // The title is typed again while the text stays empty, so the only refusal left is
                // the empty-text notice, and the page must stay open.
                session.Host.Command("type " + Write + "TitleItem/Title_Input Supplies");
                session.Click(Write + "Title/btn_SendEmail", 10);
                Assert.True(Notified("mail_87"), "no refusal of the empty text");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Email_Write));

                // A name changed after the confirmation waits for its own answer: sent before it,
                // the mail is held and a receiver asked for.
                session.Host.Command("type " + Write + "BodyItem/Cont_Input Grain for the winter.");
                // The text is filled before the name is changed, so at this send the one thing
                // missing is a confirmed receiver. The tip that follows is therefore the receiver
                // tip, not the empty-text notice.
                session.Host.Command("type " + Write + "NameItem/TO_Input Brenna");
                session.Click(Write + "Title/btn_SendEmail", 20);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Email_Write));
                Assert.Contains(UIMgr.Instance.GetPage(EUIPage.UI_ShowTips).UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == I18N.T("mail_17"));
                UIMgr.Instance.Close(EUIPage.UI_ShowTips);

                // With the new name confirmed the mail goes out; the server's answer closes the page.
                Assert.True(session.FramesUntil(() => (bool)confirmed.GetValue(page), 300), "the new name was not confirmed");
                session.Click(Write + "Title/btn_SendEmail", 20);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Email_Write));
            }
        }

        [Fact]
        public void AnAllianceMemberWritesToTheAllianceFromItsScreenAndAnEmptyTextIsRefused()
        {
            // Starting from alliance_member.json makes the player an alliance member, so the
            // alliance screen and its mail button are reachable.
            using (var session = new GameSession("allywriter", "alliance_member.json"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Alliance", 90);
                session.Click(Root + "UIAllianceCity/Top/AllianceFlag/Icon_Flag", 60);
                session.Click(Root + "UIAllianceMain/AllMain/Mid/Panels/UsualPanel/Main/Btn_mail");

                // The alliance is the receiver and the title, neither to be changed.
                Assert.Equal(I18N.T("mail_3"), GameObject.Find(Write + "NameItem/TO_Input").GetComponent<UIInput>().value);
                Assert.Equal(I18N.T("mail_3"), GameObject.Find(Write + "TitleItem/Title_Input").GetComponent<UIInput>().value);
                // With the receiver and title already filled in by the alliance screen, only the
                // empty text is left for the send to refuse.
                session.Click(Write + "Title/btn_SendEmail", 10);
                Assert.True(Notified("mail_87"), "no refusal of the empty text");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Email_Write));

                session.Host.Command("type " + Write + "BodyItem/Cont_Input Muster at the fords at dawn.");
                session.Click(Write + "Title/btn_SendEmail", 20);
                // The page's absence after the send shows that the filled-in mail went out and the
                // answer closed it.
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Email_Write));
            }
        }

        [Fact]
        public void ThePrivateTypeListsTheServersPrivateMailsAndOneOpensAndIsAnswered()
        {
            using (var session = new GameSession("privateer"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                Transform types = GameObject.Find(Root + "UIEmail_Total/DragPanel/Grid").transform;
                // The type row is chosen by the private type's enum value, and this label check
                // confirms that the type grid puts the private type where the click expects it.
                Assert.Equal(I18N.T("mail_type_2"), types.GetChild(1).Find("lbl_Name").GetComponent<UILabel>().text);
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.private_email + "]", 60);

                Transform grid = GameObject.Find(Root + "UIEmail_ReadEnter/EmailPanel/Grid_All").transform;
                // The session's data holds exactly two private mails, listed in this order.
                Assert.Equal(2, grid.childCount);
                Assert.Equal("Trade offer", grid.GetChild(0).Find("des1/lbl_Title").GetComponent<UILabel>().text);
                Assert.Equal("Border news", grid.GetChild(1).Find("des1/lbl_Title").GetComponent<UILabel>().text);

                session.Click(Root + "UIEmail_ReadEnter/EmailPanel/Grid_All/EmailItem(Clone)");
                const string Private = Root + "UIEmail_private/";
                Assert.Equal("Alaric", GameObject.Find(Private + "type_private/lbl_name").GetComponent<UILabel>().text);
                // Contains allows the body to sit inside longer text in the label.
                Assert.Contains("iron for your grain", GameObject.Find(Private + "Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>().text);

                // The reply is written to the sender under the mail's title, and sent.
                session.Click(Private + "Btn_panel/btn_Reply");
                // Replying closes the private reader before the writing page opens. The reply
                // title is "Re:" joined to the mail's title with no space, as the check below
                // shows.
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Email_private));
                Assert.Equal("Alaric", GameObject.Find(Write + "NameItem/TO_Input").GetComponent<UIInput>().value);
                Assert.Equal("Re:Trade offer", GameObject.Find(Write + "TitleItem/Title_Input").GetComponent<UIInput>().value);
                session.Host.Command("type " + Write + "BodyItem/Cont_Input Agreed: ten carts a week.");
                session.Click(Write + "Title/btn_SendEmail", 20);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Email_Write));
            }
        }

        /// <summary>The mail rows of a list (the grid also holds the reader's blank parts).</summary>
        private static int Rows(Transform grid)
        {
            int rows = 0;
            for (int i = 0; i < grid.childCount; i++)
            {
                // Rows are matched by the row prefab's clone name, so any other child is left out
                // wherever it sits in the grid.
                if (grid.GetChild(i).name == "EmailItem(Clone)") rows++;
            }
            return rows;
        }

        [Fact]
        public void DeletingAllKeepsMailsWithAttachmentsUntilTheyAreClaimedAndTheListEmpties()
        {
            using (var session = new GameSession("tidier"))
            {
                const string Enter = Root + "UIEmail_ReadEnter/";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)", 40);
                Transform grid = GameObject.Find(Enter + "EmailPanel/Grid_All").transform;
                // This session starts with two mails of the first type: one without an attachment
                // and the supply crate with one.
                Assert.Equal(2, Rows(grid));

                // All chosen and deleted: the welcome goes, the crate with its attachment stays.
                session.Click(Enter + "Title/btn_EditorEmail", 5);
                session.Click(Enter + "Bottom/Edit_btn/btn_ChoiceAll", 5);
                session.Click(Enter + "Bottom/Edit_btn/btn_Delete");
                Assert.Equal(1, Rows(grid));
                Assert.Equal("Supply crate", grid.GetChild(0).Find("des1/lbl_Title").GetComponent<UILabel>().text);
                // A second delete of all, now with only the crate left, must be refused with the
                // mail_26 notice, and the row count must stay at one.
                session.Click(Enter + "Title/btn_EditorEmail", 5);
                session.Click(Enter + "Bottom/Edit_btn/btn_ChoiceAll", 5);
                session.Click(Enter + "Bottom/Edit_btn/btn_Delete", 10);
                Assert.True(Notified("mail_26"), "no refusal to delete a mail with its attachment");
                Assert.Equal(1, Rows(grid));

                // Claim all is offered from level 6 only; the crate's own reader claims it and
                // deletes it, and the list and the unread count follow.
                Assert.Null(GameObject.Find(Enter + "Bottom/Grid/btn_GetAll"));
                // The crate is the session's one unread mail, so opening it must bring the count
                // from one to zero.
                Assert.Equal(1, EmailDataMgr.Unread_Email_num);
                // A row clicked in edit mode is chosen rather than opened, as the single-delete
                // test relies on. The editor button is clicked first so that the next click opens
                // the reader.
                session.Click(Enter + "Title/btn_EditorEmail", 5);
                session.Click(Enter + "EmailPanel/Grid_All/EmailItem(Clone)");
                Assert.Equal(0, EmailDataMgr.Unread_Email_num);
                // The attachment is claimed before deleting, since a mail with an unclaimed
                // attachment is refused deletion. The reader then closes and the list is left with
                // no rows.
                session.Click(Root + "UIEmail_System/Bottom_bg/Grid/Btn_Receive");
                session.Click(Root + "UIEmail_System/Bottom_bg/Grid/Btn_delete");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Email_System));
                Assert.Equal(0, Rows(grid));
            }
        }

        [Fact]
        public void DeletingOneUnreadMailTakesItFromTheListAndTheUnreadCount()
        {
            using (var session = new GameSession("pruner"))
            {
                const string Enter = Root + "UIEmail_ReadEnter/";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.private_email + "]", 60);
                Transform grid = GameObject.Find(Enter + "EmailPanel/Grid_All").transform;
                Assert.Equal(2, Rows(grid));
                // The count is read before the deletion so the later check can expect exactly one
                // less, the deleted mail being unread.
                int unread = EmailDataMgr.Unread_Email_num;

                // The unread trade offer chosen alone and deleted: the border news stays.
                session.Click(Enter + "Title/btn_EditorEmail", 5);
                // In edit mode this click chooses the first row, the unread trade offer, instead
                // of opening it.
                session.Click(Enter + "EmailPanel/Grid_All/EmailItem(Clone)[1]", 5);
                session.Click(Enter + "Bottom/Edit_btn/btn_Delete");
                Assert.True(Notified("mail_del_tips"), "no report of the deletion");
                Assert.Equal(1, Rows(grid));
                Assert.Equal("Border news", grid.GetChild(0).Find("des1/lbl_Title").GetComponent<UILabel>().text);
                Assert.Equal(unread - 1, EmailDataMgr.Unread_Email_num);
            }
        }

        [Fact]
        public void AnAllianceNoticeAndATransportReportOpenInTheirOwnScreens()
        {
            using (var session = new GameSession("notified"))
            {
                const string Enter = Root + "UIEmail_ReadEnter/";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");

                // The alliance's notice of a new member.
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.league_notice + "]", 60);
                session.Click(Enter + "EmailPanel/Grid_All/EmailItem(Clone)", 40);
                // The notice text is the mail_7_1 translation with the new member's name put into
                // its placeholder, so it is compared with the formatted string rather than a fixed
                // one.
                Assert.Equal(string.Format(I18N.T("mail_7_1"), "Brenna"),
                    GameObject.Find(Root + "UIEmail_Lea_Notify/Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>().text);

                // The transport report: Alaric's food and wood.
                session.Click(Root + "UIEmail_Lea_Notify/Btn_panel/Btn_Back", 10);
                session.Click(Enter + "Title/btn_Back", 10);
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.trans_notify + "]", 60);
                session.Click(Enter + "EmailPanel/Grid_All/EmailItem(Clone)", 40);
                const string Trans = Root + "UIEmail_TransRes/";
                Assert.Equal("Alaric", GameObject.Find(Trans + "type_private/lbl_name").GetComponent<UILabel>().text);
                // The transport page reuses a type_private part for the sender's name and for a
                // description built from the mail_11_1 translation with that name.
                Assert.Equal(string.Format(I18N.T("mail_11_1"), "Alaric"), GameObject.Find(Trans + "type_private/lbl_des").GetComponent<UILabel>().text);
                // Texts gathers the page's label texts, so each figure is found wherever it sits.
                // The [003d11]…[-] wrapping is an NGUI colour tag around the amount, which is
                // shown with a thousands separator.
                string[] texts = Texts(EUIPage.UI_Email_TransRes);
                Assert.Contains("[003d11]+5,000[-]", texts);
                Assert.Contains("[003d11]+3,000[-]", texts);
                Assert.Contains(I18N.T("res_name_wood"), texts);
            }
        }

        [Fact]
        public void ABattleReportOpensWithBothSidesFiguresAndItsDetailListsTheTroops()
        {
            using (var session = new GameSession("warrior"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.battle_email + "]", 60);
                const string Battle = Root + "UIEmail_ReadEnter/EmailPanel/Grid_All/EmailItem(Clone)[2]";
                // The battle row is reached by an indexed path resolved with the host's FindPath,
                // and the same path is then clicked to open it.
                Assert.Equal("Battle at Eastwatch", Player.Host.FindPath(Battle + "/des1/lbl_Title").GetComponent<UILabel>().text);
                session.Click(Battle, 40);

                // The attack on Brenna: the plunder, each side's power and its troops before and after.
                const string Report = Root + "UIBattleReport/";
                Assert.Equal(string.Format(I18N.T("ui_report_19"), "Brenna"), GameObject.Find(Report + "TitleReport/lbl_des").GetComponent<UILabel>().text);
                string[] texts = Texts(EUIPage.UI_BattleReport);
                Assert.Contains("[003d11]+2,400[-]", texts);
                // The power figures are matched as parts of longer texts, while the plunder and
                // troop figures must be whole label texts.
                Assert.Contains(texts, t => t.Contains("4,200"));
                Assert.Contains(texts, t => t.Contains("3,100"));
                Assert.Equal("200", GameObject.Find(Report + "DragPanel/Panel/Grid/Army/MyArmyReport/des2/lbl_count").GetComponent<UILabel>().text);
                Assert.Equal("700", GameObject.Find(Report + "DragPanel/Panel/Grid/Army/OtherArmyReport/des2/lbl_count").GetComponent<UILabel>().text);
                Assert.Contains("[381600]1,200[-]", texts);
                Assert.Contains("[381600]900[-]", texts);

                // Its detail: each side's spearmen, survived, wounded and dead.
                session.Click(Report + "DragPanel/Panel/Grid/Btns/Btn_detial");
                // The detail is its own page, whose figures carry no colour tags and are matched
                // as whole label texts next to the spearmen's translated name.
                string[] detail = Texts(EUIPage.UI_DetialReport);
                Assert.Contains(I18N.T("arms_name_101"), detail);
                Assert.Contains("1,000", detail);
                Assert.Contains("400", detail);
            }
        }

        [Fact]
        public void AMonsterHuntReportShowsTheHerosExperienceAndTheBeastsHealth()
        {
            using (var session = new GameSession("hunter"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.monster_report + "]", 60);
                session.Click(Root + "UIEmail_ReadEnter/EmailPanel/Grid_All/EmailItem(Clone)", 40);

                // The wolf of 50,000 health lost 30,000 to the hero and has 20,000 left.
                const string Grid = Root + "UIEmail_Battle_Hero/Detial_Grid/DetialPanel/Grid/";
                Assert.Equal("Aldric the Bold", GameObject.Find(Grid + "Hero_Beast/icon_Hero/lbl_name").GetComponent<UILabel>().text);
                Assert.Equal("EXP+120", GameObject.Find(Grid + "Hero_Beast/icon_Hero/lbl_Exp").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T("boss_name_1"), GameObject.Find(Grid + "Hero_Beast/icon_Beast/Sprite/Label").GetComponent<UILabel>().text);
                // The remaining health is 50,000 − 30,000 = 20,000, shown with a thousands
                // separator.
                Assert.Equal("20,000", GameObject.Find(Grid + "Hero_Beast/icon_Beast/ProgressBarItem/lbl_count").GetComponent<UILabel>().text);
                // The description holds both shares with two decimals: 30,000 / 50,000 = 60.00%
                // lost and 20,000 / 50,000 = 40.00% left.
                Assert.Contains("60.00%", GameObject.Find(Grid + "lbl_des").GetComponent<UILabel>().text);
                Assert.Contains("40.00%", GameObject.Find(Grid + "lbl_des").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void ClaimAllFromLevelSixClaimsTheAttachmentsAndTheListAndUnreadCountFollow()
        {
            // The alliance member's start: a lord of level 6, with the supply crate unclaimed.
            using (var session = new GameSession("claimer", "alliance_member.json"))
            {
                const string Enter = Root + "UIEmail_ReadEnter/";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)", 40);
                // The crate row's Transform is kept and checked again after claiming, so claim all
                // must update this existing row rather than rebuild the list.
                Transform crate = GameObject.Find(Enter + "EmailPanel/Grid_All").transform.GetChild(0);
                Assert.True(crate.Find("Icon_gift").gameObject.activeSelf, "the crate's attachment is unclaimed");
                Assert.Equal(1, EmailDataMgr.Unread_Email_num);

                session.Click(Enter + "Bottom/Grid/btn_GetAll");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_CommonReWard));
                Assert.False(crate.Find("Icon_gift").gameObject.activeSelf, "the claimed attachment still shows");
                Assert.False(crate.Find("spr_isRead").gameObject.activeSelf, "the claimed mail is still unread");
                // Claiming also reads the crate, so the unread count drops from one to zero. With
                // nothing left to claim, the claim-all button is gone.
                Assert.Equal(0, EmailDataMgr.Unread_Email_num);
                Assert.Null(GameObject.Find(Enter + "Bottom/Grid/btn_GetAll"));
            }
        }

        [Fact]
        public void AScoutReportAndAGatheringReportOpenInTheirOwnScreensWithTheirFigures()
        {
            using (var session = new GameSession("reporter"))
            {
                const string Enter = Root + "UIEmail_ReadEnter/";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");

                // The reports' type: the scout report of Eastwatch opens the scouting screen.
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.battle_email + "]", 60);
                session.Click(Enter + "EmailPanel/Grid_All/EmailItem(Clone)", 40);
                Assert.Equal("Brenna", GameObject.Find(Root + "UIRecon_Response_Email/Mid_Grid/DetialPanel/Type_target_a/lbl_name").GetComponent<UILabel>().text);
                // The address label holds the target's kingdom and grid coordinates, and Contains
                // allows other text around them.
                Assert.Contains("K:1 X:262 Y:248", GameObject.Find(Root + "UIRecon_Response_Email/Mid_Grid/DetialPanel/Type_target_a/Btn_address").GetComponent<UILabel>().text);
                // The scouted figures: the resources' section under its title, a row each.
                Transform section = GameObject.Find(Root + "UIRecon_Response_Email/Mid_Grid/DetialPanel/ReconInfo/ElemeModel(Clone)").transform;
                Assert.Equal(I18N.T("player_info_15"), section.Find("Title").GetComponent<UILabel>().text);
                var rows = new List<string>();
                // Rows are read in child order, each as its title and value joined by a space, so
                // the expected list also fixes the order of the five resources.
                foreach (ReconInfoItem_icon row in section.Find("Grid").GetComponentsInChildren<ReconInfoItem_icon>())
                {
                    rows.Add(row.Title.text + " " + row.Value.text);
                }
                Assert.Equal(new List<string> { "Food 12,000", "Wood 8,000", "Stone 4,000", "Iron 2,000", "Silver 6,000" }, rows);

                // Back to the types: the gathering report lists what was gathered.
                session.Click(Root + "UIRecon_Response_Email/Top/Btn_Back", 10);
                // Two back clicks are needed, first from the report page and then from its list,
                // to reach the types again.
                session.Click(Enter + "Title/btn_Back", 10);
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.gather_email + "]", 60);
                session.Click(Enter + "EmailPanel/Grid_All/EmailItem(Clone)", 40);
                UIData collect = UIMgr.Instance.GetPage(EUIPage.UI_Email_Collect);
                Assert.NotNull(collect);
                // The gathered amount may sit inside a longer text, so it is matched with
                // Contains, while the food name must be a whole label.
                Assert.Contains(collect.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text.Contains("+3,500"));
                Assert.Contains(collect.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == I18N.T("res_name_food"));
            }
        }
    }
}
