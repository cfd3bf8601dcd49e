using System;
using System.IO;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// The program's start: the server stand-in on a free port, the player stand-in starting
    /// GameMgr, the login and the city.
    /// </summary>
    public class StartTests
    {
        private static string SourceFolder([CallerFilePath] string file = "")
        {
            return Path.GetDirectoryName(file);
        }

        [Fact]
        public void PlayerLogsInAndEntersTheCityWithTheServersRoleAndBuildings()
        {
            string root = Player.Host.FindCheckout(SourceFolder());
            string statePath = Path.Combine(root, "stubs", "GameServer", "initial_state.json");
            GameServer.Server server = new GameServer.Server(0, statePath);
            server.Output = s => { };
            server.Start();
            string persistent = Path.Combine(Path.GetTempPath(), "galvenia-test-" + Guid.NewGuid().ToString("N"));
            Player.Host host = new Player.Host();
            host.Output = s => { };
            try
            {
                host.Start("127.0.0.1:" + server.Port, "tester", Path.Combine(root, "Assets"), persistent);
                for (int i = 0; i < 3000 && !host.Game.m_isEnterGame; i++)
                {
                    host.Frame();
                }
                host.Frames(30);

                Assert.True(host.Game.m_isEnterGame, "the client did not enter the game");
                Assert.Equal(Scene_Type.Scene_City, SceneMgr.Instance.Cur_Scene);
                Assert.NotNull(GameObject.Find("MainCity_2.0"));
                Assert.Equal("tester", DataMgr.Instance.UserData.UserName);

                JObject state = JObject.Parse(File.ReadAllText(statePath));
                JArray builds = (JArray)state["responses"]["s2c_tile_build_response"]["build_info"];
                UserCastleInfo castle = DataMgr.CurCastleInfo;
                Assert.NotNull(castle);
                Assert.Equal((int)state["responses"]["s2c_castleinfo_response"]["city_id"], castle.GUID);
                Assert.Equal(builds.Count, castle.BuildData.GetCityBuildList().Count);
            }
            finally
            {
                EngineLoop.Reset();
                server.Stop();
                Directory.Delete(persistent, true);
            }
        }
    }
}
