using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using proto.new_message;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The start and the session's upkeep: the main screen with the server's role and its bottom
    /// buttons, the server time from the heartbeat, the kick by a second login of the same account,
    /// maintenance and a server error at login, and the reconnect after the server stops.
    /// </summary>
    public class SessionUpkeepTests
    {
        private const string Front = "MainUICamera/UIRoot/FrontRoot/";

        /// <summary>A second player's login to the game server, as the client sends it.</summary>
        private static TcpClient LoginElsewhere(int port, string account)
        {
            TcpClient client = new TcpClient("127.0.0.1", port);
            c2s_login_game_request req = new c2s_login_game_request { user_id = 1, kingdom = 1, session_key = "", name = account };
            MessagePacket packet = new MessagePacket((int)message_id.MSG_ID_Login_Game_Request, Serialize.GetProtocolBuffer(req), null);
            client.GetStream().Write(packet.buffer, 0, packet.bufferSize);
            return client;
        }

        [Fact]
        public void MainScreenShowsTheServersRoleGoldPowerAndResources()
        {
            // Stone comes at 36,000 an hour (10 a second).
            using (var session = new GameSession("starter", state => state["responses"]["s2c_castle_resourece_response"]["stone"]["res_hour_output"] = 36000))
            {
                JObject responses = (JObject)session.State["responses"];
                JToken role = responses["s2c_playerinfo_response"]["role_info"];
                Assert.Equal("starter", DataMgr.Instance.UserData.UserName);
                Assert.Equal(((int)role["gold"]).ToString("N0"), Text(Root + "UIMainMenu/Top/HidePartail/Gold/lbl_Num"));
                Assert.Equal(((int)role["player_power"]).ToString("N0"), Text(Root + "UIMainMenu/Top/HidePartail/Strength/lbl_Num"));
                Assert.Equal((string)role["level"], Text(Root + "UIMainMenu/Top/LeftTopFunction/HeadBase/PlayerLv/lbl_LvNum"));
                long food = (long)responses["s2c_castle_resourece_response"]["food"]["res_current_value"];
                Assert.Equal(food.NumberFormat(), Text(Root + "UIMainMenu/Top/Resource/btn_Food/lbl_Count"));
                // Between the server's answers the counts go on with the castle's output.
                string stone = Text(Root + "UIMainMenu/Top/Resource/btn_Stone/lbl_Count");
                session.Host.Frames(60);
                Assert.NotEqual(stone, Text(Root + "UIMainMenu/Top/Resource/btn_Stone/lbl_Count"));
                Assert.Equal(I18N.T("mail"), Text(Root + "UIMainMenu/Bottom/Btns/btn_Email/Label"));
                // A bottom button's tap lowers back only the open one: after taps between More and
                // Mail the buttons not pressed stay at rest, where the first tap set them (the blank
                // art shows every button's highlight at login).
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                float rest = GameObject.Find(Root + "UIMainMenu/Bottom/Btns/btn_Map").transform.localPosition.y;
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Email");
                Assert.Equal(rest, GameObject.Find(Root + "UIMainMenu/Bottom/Btns/btn_Map").transform.localPosition.y);
                Assert.Equal(rest, GameObject.Find(Root + "UIMainMenu/Bottom/Btns/btn_More").transform.localPosition.y);

                // The config answers are chosen by the request's type: the global config and the role's settings.
                JObject global = JObject.Parse((string)responses["s2c_get_config_response?type={}"]["config"]);
                Assert.Equal((int)global["InitHeroSpeed"], DataMgr.Instance.InitHeroSpeed);
                string settings = (string)responses["s2c_get_config_response?type=role_cfg"]["config"];
                foreach (RoleConfigType setting in System.Enum.GetValues(typeof(RoleConfigType)))
                {
                    Assert.Equal(settings[(int)setting] == '1', DataMgr.Instance.GetConfig(setting));
                }
            }
        }

        [Fact]
        public void HeartbeatSetsTheServerTimeThatTheMoreMenusClockShows()
        {
            using (var session = new GameSession("ticker", data => data["responses"]["s2c_heartbeat_response"]["server_time"] = 1800000000))
            {
                // The client's clock is the heartbeat's server time plus the game time since its reply.
                Assert.InRange((long)DateTimeUtil.ServerTime, 1800000000L, 1800000000L + (long)Time.time);
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More", 5);
                string shown = Text(Root + "UIMoreMenu/Lab_Time");
                Assert.StartsWith("UTC:2027-01-15 08:00:", shown);
                session.Host.Frames(70);
                Assert.True(string.CompareOrdinal(Text(Root + "UIMoreMenu/Lab_Time"), shown) > 0, "the server clock does not run");
            }
        }

        [Fact]
        public void LoginOfTheSameAccountElsewhereKicksTheFirstPlayerBackToTheLogin()
        {
            using (var session = new GameSession("kicked"))
            {
                using (LoginElsewhere(session.Server.Port, "kicked"))
                {
                    Assert.True(session.FramesUntil(() => GameObject.Find(Warning + "lbl_Content") != null, 300), "no kick dialog");
                    Assert.Equal(I18N.T("prompt_info_53"), Text(Warning + "lbl_Content"));
                    GameMgr kickedGame = session.Host.Game;

                    // Its button goes back to the login: the game restarts, logs in and enters the city again.
                    session.Click(Warning + "Btn_Confirm", 5);
                    session.EnterCity();
                    Assert.NotSame(kickedGame, session.Host.Game);
                    Assert.True(session.Host.Game.m_isEnterGame, "the client did not log in again");
                    Assert.Equal("kicked", DataMgr.Instance.UserData.UserName);
                    Assert.NotNull(GameObject.Find(Root + "UIMainMenu"));
                }
            }
        }

        [Fact]
        public void MaintenanceAtLoginShowsItsTextAndCountdown()
        {
            using (var session = new GameSession("waiter", "maintenance_state.json", false))
            {
                JObject reserve = JObject.Parse((string)session.State["responses"]["s2c_login_responseEx"]["reserve"]);
                long next = (long)reserve["next_start_time"];
                long left = next - (long)reserve["now"];
                Assert.True(session.FramesUntil(() => GameObject.Find(Front + "UIMaintenance/LblTime") != null
                    && Text(Front + "UIMaintenance/LblTime").Length > 0, 600), "no maintenance screen");
                Assert.False(session.Host.Game.m_isEnterGame);
                Assert.Equal(I18N.T("preparation_1"), Text(Front + "UIMaintenance/LblTitle"));
                Assert.Equal(string.Format(I18N.T("preparation_2"), DateTimeUtil.GetTime(next.ToString()).ToString("yyyy/MM/dd HH:mm:ss")),
                    Text(Front + "UIMaintenance/Lbl_info"));
                Assert.Equal(string.Format(I18N.T("preparation_3"), UIUsefulTool.FormatTimeStr(left - 1)), Text(Front + "UIMaintenance/LblTime"));
                session.Host.Frames(45);
                Assert.Equal(string.Format(I18N.T("preparation_3"), UIUsefulTool.FormatTimeStr(left - 2)), Text(Front + "UIMaintenance/LblTime"));
            }
        }

        [Fact]
        public void AnotherLoginErrorShowsTheServerErrorDialog()
        {
            using (var session = new GameSession("locked", "maintenance_state.json", false))
            {
                Assert.True(session.FramesUntil(() => GameObject.Find(Warning + "lbl_Content") != null, 600), "no error dialog");
                Assert.Equal(I18N.T("error_3"), Text(Warning + "lbl_Content"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Maintenance));
                Assert.False(session.Host.Game.m_isEnterGame);
            }
        }

        [Fact]
        public void StoppedServerShowsTheDisconnectDialogAndTheClientReentersTheCityWhenItIsBack()
        {
            using (var session = new GameSession("rejoiner"))
            {
                int port = session.Server.Port;
                session.Server.Stop();
                // The client tries the game server again three times (3, 6 and 9 s) before it asks the
                // player; the refused connects need no real time between frames.
                session.Host.FrameSleepMs = 0;
                Assert.True(session.FramesUntil(() => GameObject.Find(Warning + "lbl_Content") != null, 1500), "no disconnect dialog");
                session.Host.FrameSleepMs = 5;
                Assert.Equal(I18N.T("btn_error_3"), Text(Warning + "lbl_Title"));
                Assert.Equal(I18N.T("btn_error_4"), Text(Warning + "lbl_Content"));
                Assert.Equal(I18N.T("btn_error_1"), Text(Warning + "Btn_Confirm/Label"));

                GameServer.Server again = new GameServer.Server(port, session.StatePath);
                again.Output = s => { };
                again.Start();
                try
                {
                    GameMgr before = session.Host.Game;
                    session.Click(Warning + "Btn_Confirm", 5);
                    session.EnterCity();
                    Assert.NotSame(before, session.Host.Game);
                    Assert.True(session.Host.Game.m_isEnterGame, "the client did not log in again");
                    Assert.Equal(Scene_Type.Scene_City, SceneMgr.Instance.Cur_Scene);
                    Assert.NotNull(GameObject.Find(Root + "UIMainMenu"));
                }
                finally
                {
                    again.Stop();
                }
            }
        }

        [Fact]
        public void AServerBackWithinTheRetriesIsRejoinedAndAskedForTheCastleWithTheEnergyPageOpen()
        {
            using (var session = new GameSession("recharger"))
            {
                // The energy page's bar counts points, with no queue behind it.
                session.Click(Root + "UIMainMenu/Top/LeftTopFunction/HeadBase/spr_Head", 60);
                session.Click(Root + "UIHeroList/ProgressBarItem/Add", 60);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_SpeedUp));

                var logged = CaptureLog();
                int port = session.Server.Port;
                session.Server.Stop();
                session.Host.Frames(20);
                GameServer.Server again = new GameServer.Server(port, session.StatePath);
                again.Output = s => { };
                again.Start();
                try
                {
                    // The client's first retry finds the server and logs in again in the same game.
                    GameMgr before = session.Host.Game;
                    Assert.True(session.FramesUntil(() => { lock (logged) return logged.Exists(s => s.Contains("req:MSG_ID_Login_Game_Request")); }), "no new login");
                    session.Host.Frames(30);
                    Assert.Same(before, session.Host.Game);
                    lock (logged) Assert.Contains(logged, s => s.Contains("req:MSG_ID_SwitchCastle_Request"));
                    // The castle's answer puts the city back, without a fault.
                    session.Host.Frames(60);
                    lock (logged) Assert.DoesNotContain(logged, s => s.Contains("Exception"));
                }
                finally
                {
                    again.Stop();
                }
            }
        }
    }
}
