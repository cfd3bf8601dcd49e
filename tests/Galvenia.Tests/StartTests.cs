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
        [Fact]
        public void PlayerLogsInAndEntersTheCityWithTheServersRoleAndBuildings()
        {
            using (var session = new GameSession("tester"))
            {
                Assert.True(session.Host.Game.m_isEnterGame, "the client did not enter the game");
                Assert.Equal(Scene_Type.Scene_City, SceneMgr.Instance.Cur_Scene);
                Assert.NotNull(GameObject.Find("MainCity_2.0"));
                Assert.Equal("tester", DataMgr.Instance.UserData.UserName);

                JObject state = session.State;
                JArray builds = (JArray)state["responses"]["s2c_tile_build_response"]["build_info"];
                UserCastleInfo castle = DataMgr.CurCastleInfo;
                Assert.NotNull(castle);
                Assert.Equal((int)state["responses"]["s2c_castleinfo_response"]["city_id"], castle.GUID);
                Assert.Equal(builds.Count, castle.BuildData.GetCityBuildList().Count);
            }
        }
    }
}
