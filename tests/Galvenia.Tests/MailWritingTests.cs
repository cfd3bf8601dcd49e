using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// Mail beyond reading: writing a mail to a player by name from the mail box, with the code's
    /// own refusal of an empty text.
    /// </summary>
    public class MailWritingTests
    {
        private const string Root = "MainUICamera/UIRoot/Root/";
        private const string Write = Root + "UIEmail_Write/";

        private static bool Notified(string text)
        {
            UIData notify = UIMgr.Instance.GetPage(EUIPage.UI_Notify);
            return notify != null && System.Array.Exists(notify.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == text);
        }

        [Fact]
        public void WritingAMailToAPlayerByNameSendsItAndAnEmptyTextIsRefused()
        {
            using (var session = new GameSession("writer"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIEmail_Total/Title/btn_WriteEmail");
                Assert.Equal(I18N.T("mail_writing"), GameObject.Find(Write + "Title/lbl_Title").GetComponent<UILabel>().text);

                // The receiver's name is looked up by the server; title without text is refused.
                session.Host.Command("type " + Write + "NameItem/TO_Input Alaric");
                session.Host.Frames(10);
                session.Host.Command("type " + Write + "TitleItem/Title_Input Supplies");
                session.Click(Write + "Title/btn_SendEmail", 10);
                Assert.True(Notified(I18N.T("mail_87")), "no refusal of the empty text");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Email_Write));

                // With its text the mail goes out; the server's answer closes the page.
                session.Host.Command("type " + Write + "BodyItem/Cont_Input Grain for the winter.");
                session.Click(Write + "Title/btn_SendEmail", 20);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Email_Write));
            }
        }
    }
}
