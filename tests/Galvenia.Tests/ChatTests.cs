using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// Chat: the main screen's chat area opens the chat screen with the world and alliance channels
    /// the server's history holds; a typed line is sent and its answer adds it, once, to the channel.
    /// </summary>
    public class ChatTests
    {
        const string Chat = Root + "UIChatSystem/";

        static List<string> Lines(string grid)
        {
            List<string> lines = new List<string>();
            foreach (UILabel l in GameObject.Find(grid).GetComponentsInChildren<UILabel>())
            {
                if (l.name == "info")
                {
                    lines.Add(l.text);
                }
            }
            return lines;
        }

        [Fact]
        public void TheChatAreaShowsTheChannelsHistoryAndSendsATypedLine()
        {
            using (var session = new GameSession("chatter", "alliance_member.json"))
            {
                const string Grid = Chat + "Mid/DragPanel/Panel/Grid";
                session.Click(Root + "UIMainMenu/Chat");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_ChatSystem));
                List<string> world = Lines(Grid);
                Assert.Contains("Caravans leave at dawn.", world);
                Assert.Contains("Wolves near the north road.", world);

                session.Click(Chat + "Upper/btn_Magic");
                Assert.Equal(new List<string> { "Rally at the fords tonight." }, Lines(Grid));
                // The main screen's chat preview follows the channel.
                Assert.Contains("Aelis:Rally\nat the fords\ntonight...", Texts("UIMainMenu/Chat/BlockArea"));
                session.Click(Chat + "Upper/btn_Bar");
                Assert.Contains("Caravans leave at dawn.", Lines(Grid));

                // A blank line is not sent.
                int stored = ChatSytemData.Instance.ChatMessageList.Count;
                session.Host.Command("type " + Chat + "Bottom/emoji/ExtInput/Input    ");
                session.Click(Chat + "Bottom/emoji/Btn_HelpAll");
                Assert.Equal(stored, ChatSytemData.Instance.ChatMessageList.Count);

                session.Host.Command("type " + Chat + "Bottom/emoji/ExtInput/Input Hello allies");
                session.Click(Chat + "Bottom/emoji/Btn_HelpAll", 60);
                Assert.Contains("Hello allies", Lines(Grid));
                // The answer adds the line, once, to the lines that the channels are built from.
                Assert.Single(ChatSytemData.Instance.ChatMessageList, m => m.chatInfo == "Hello allies");

                // A line's faces sit on the lines of their codes: the second, after the line wraps, below the first.
                session.Host.Command("type " + Chat + "Bottom/emoji/ExtInput/Input #e001 Hold the gate at dawn and wait for the riders #e002");
                session.Click(Chat + "Bottom/emoji/Btn_HelpAll", 60);
                Transform faces = GameObject.Find(Grid).GetComponentsInChildren<ChatLabel>().First(l => l.transform.childCount == 2).transform;
                Assert.True(faces.GetChild(1).localPosition.y < faces.GetChild(0).localPosition.y, "the faces sit on one line");
                ChatSytemData.Instance.chatLimit.send_count = 0;
            }
        }

        [Fact]
        public void ALinePushedAfterTwoSentLinesShowsInTheMainScreensChatPreview()
        {
            // The server follows each sent line, three seconds later, with another player's line on the world channel.
            using (var session = new GameSession("talker", state => state["notifies"]["s2c_chat_response"] = JObject.Parse(
                @"{""s2c_chat_ntf"": {""delay"": 3, ""chat_record"": {""chatType"": 2, ""chat_index"": 13, ""timeStamp"": ""{now}"",
                    ""chatContent"": ""Bandits at the mill."", ""role"": {""role_id"": 20003, ""role_name"": ""Osric"", ""headIcon"": 1, ""vip_level"": 0}}}}")))
            {
                // Lines that earlier sessions sent in this process don't count against this one's limit.
                ChatSytemData.Instance.chatLimit.send_count = 0;
                session.Click(Root + "UIMainMenu/Chat");
                session.Host.Command("type " + Chat + "Bottom/emoji/ExtInput/Input Hold the gate");
                session.Click(Chat + "Bottom/emoji/Btn_HelpAll");
                session.Host.Command("type " + Chat + "Bottom/emoji/ExtInput/Input Light the beacons");
                session.Click(Chat + "Bottom/emoji/Btn_HelpAll");
                // The sent lines wait for the preview's next update: the pushed line comes with them, three at
                // once, and the main screen's preview shows the newest two.
                Assert.True(session.FramesUntil(() => ChatSytemData.Instance.ChatMessageList.Exists(m => m.chatInfo == "Bandits at the mill."), 3000));
                session.Host.Frames(200);
                string[] preview = Texts("UIMainMenu/Chat/BlockArea");
                Assert.Contains("Osric:Bandits at the\nmill...", preview);
                Assert.Contains(preview, t => t.StartsWith("talker:Light"));
                ChatSytemData.Instance.chatLimit.send_count = 0;
            }
        }

        [Fact]
        public void ABattleReportSharedWithACommentGoesToTheAllianceChannelAndTheCommentToTheChat()
        {
            using (var session = new GameSession("sharer"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[" + (int)EmailType.battle_email + "]", 60);
                const string Battle = Root + "UIEmail_ReadEnter/EmailPanel/Grid_All/EmailItem(Clone)[2]";
                Assert.Equal("Battle at Eastwatch", Player.Host.FindPath(Battle + "/des1/lbl_Title").GetComponent<UILabel>().text);
                session.Click(Battle, 40);
                session.Click(Root + "UIBattleReport/DragPanel/Panel/Grid/Btns/Btn_share");
                Assert.Equal("Share a battle report", GameObject.Find(Root + "UIChatShare/Top/Title").GetComponent<UILabel>().text);
                Assert.Equal("Battle at Eastwatch\n", GameObject.Find(Root + "UIChatShare/Info/Lbl_coordinate").GetComponent<UILabel>().text);
                session.Host.Command("type " + Root + "UIChatShare/Input Look!");
                session.Click(Root + "UIChatShare/Btn_determine", 60);

                // The report goes to the alliance's channel as a report line; the comment follows it.
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_ChatShare));
                Assert.Contains(ChatSytemData.Instance.ChatMessageList, m => m.chatType == ChatMessageType.Alliance
                    && m.chatInfo.Contains("\"flagType\":" + (int)ChatFlagType.WarCommunique) && m.chatInfo.Contains("Battle at Eastwatch"));
                // The comment goes with the report to the alliance's channel, not to the current one (the world's).
                Assert.Equal(ChatMessageType.Alliance, Assert.Single(ChatSytemData.Instance.ChatMessageList, m => m.chatInfo == "Look!").chatType);
                // The chat's send limit (3 lines in 10 s) outlives the session in this process while
                // the engine's time starts again: the next session starts with no lines counted.
                ChatSytemData.Instance.chatLimit.send_count = 0;
            }
        }

        [Fact]
        public void TheFriendListDeletesAFriendAndSendsAPrivateLineToAnother()
        {
            using (var session = new GameSession("befriender"))
            {
                const string Friends = Root + "UIPrivateFriends/";
                const string Tab = Friends + "AllMain/MumberPanel/ScrollView/TabGrid/Tab_1/";
                session.Click(Root + "UIMainMenu/Chat/FirendsNum");
                session.Click(Tab + "Btn_Bg", 10);
                Assert.Equal("Hilde", GameObject.Find(Tab + "infoPanel/itemGrid/20002/lbl_Name").GetComponent<UILabel>().text);
                Assert.Equal("Osric", GameObject.Find(Tab + "infoPanel/itemGrid/20003/lbl_Name").GetComponent<UILabel>().text);

                session.Click(Tab + "infoPanel/itemGrid/20003/Btn_Oper", 10);
                session.Click(Friends + "Popup/MemberPop/Grid/Btn_Out");
                Assert.Null(GameObject.Find(Tab + "infoPanel/itemGrid/20003"));
                Assert.False(DataMgr.Instance.UserData.Temp_AllprivateFriendsData.ContainsKey(20003));
                // The main screen's friends count follows the list.
                Assert.Equal("1", Text("UIMainMenu/Chat/FirendsNum/lbl_PNum"));

                session.Click(Tab + "infoPanel/itemGrid/20002/Btn_Oper", 10);
                session.Click(Friends + "Popup/MemberPop/Grid/Btn_Chat");
                const string Private = Root + "UIPrivateChatSystem/";
                Assert.Equal("Hilde", GameObject.Find(Private + "Title_name/Lbl").GetComponent<UILabel>().text);
                session.Host.Command("type " + Private + "Bottom/emoji/ExtInput/Input Meet me at the mill");
                session.Click(Private + "Bottom/emoji/Btn_HelpAll", 60);
                Assert.Equal(new List<string> { "Meet me at the mill" }, Lines(Private + "Mid/DragPanel/Panel/Grid"));

                // The lord has not renamed, so the window opened the rename page over its input mask. Back (the
                // engine raises it for the Escape key) closes the page, then hides the mask, then closes the window.
                for (int i = 0; i < 3; i++)
                {
                    EventSysteam.RaiseClickEscape();
                    session.Host.Frames(15);
                }
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_PrivateChatSystem));
                ChatSytemData.Instance.chatLimit.send_count = 0;
            }
        }

        [Fact]
        public void AWorldChatterIsAskedAsAFriendFromHisDetailsAndOnceAFriendTheButtonOffersAPrivateChat()
        {
            using (var session = new GameSession("sociable"))
            {
                const string Details = Root + "UIPlayerInfo/Top/";
                session.Click(Root + "UIMainMenu/Chat");
                // The newest line is Berengar's; his head opens his details from the server.
                session.Click(Chat + "Mid/DragPanel/Panel/Grid/otherInfo(Clone)/head", 60);
                Assert.Equal("Power: 9,000", GameObject.Find(Details + "lbl_Power").GetComponent<UILabel>().text);
                Assert.Equal("Add friend", GameObject.Find(Details + "Btns/btn_ApplyFriend/Label").GetComponent<UILabel>().text);

                session.Click(Details + "Btns/btn_ApplyFriend", 60);
                Assert.True(DataMgr.Instance.UserData.Temp_AllprivateFriendsData.ContainsKey(20001));
                session.Click(Root + "UIMainMenu/Chat/FirendsNum");
                const string Tab = Root + "UIPrivateFriends/AllMain/MumberPanel/ScrollView/TabGrid/Tab_1/";
                session.Click(Tab + "Btn_Bg", 10);
                Assert.Equal("Berengar", GameObject.Find(Tab + "infoPanel/itemGrid/20001/lbl_Name").GetComponent<UILabel>().text);

                // A friend's details offer the private chat, not another request.
                session.Click(Tab + "infoPanel/itemGrid/20001/Btn_Oper", 10);
                session.Click(Root + "UIPrivateFriends/Popup/MemberPop/Grid/Btn_EnterInfo", 60);
                Assert.Equal("Private chat", GameObject.Find(Details + "Btns/btn_ApplyFriend/Label").GetComponent<UILabel>().text);
                // His figures, not the lord's own.
                session.FramesUntil(() => Texts("UIPlayerInfo/Mid/ScrollView/BottomInfo").Length == 5, 600);
                Assert.Equal(new[] { "Battles won：", "40", "Battles lost：", "7", "Battles" }, Texts("UIPlayerInfo/Mid/ScrollView/BottomInfo"));
            }
        }
    }
}
