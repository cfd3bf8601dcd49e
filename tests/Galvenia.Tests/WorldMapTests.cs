using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// The main screen's map button: from the city to the kingdom map around the player's castle,
    /// and back to the city.
    /// </summary>
    public class WorldMapTests
    {
        private const string MapButton = "MainUICamera/UIRoot/Root/UIMainMenu/Bottom/Btns/btn_Map";

        [Fact]
        public void MapButtonShowsTheCastleAtItsGridOnTheKingdomMapAndReturnsToTheCity()
        {
            using (var session = new GameSession("mapper"))
            {
                JObject castle = (JObject)session.State["responses"]["s2c_castleinfo_response"]["castle_info"][0];
                Vctor2 grid = new Vctor2((int)castle["grid_x"], (int)castle["grid_y"]);

                session.Click(MapButton, 150);

                Assert.Equal(Scene_Type.Scene_KingDom, SceneMgr.Instance.Cur_Scene);
                PointInfo point;
                Assert.True(DataMgr.Instance.LandBuildingInfo.TryGetValue(grid, out point), "no map point at the castle's grid");
                Assert.Equal(PointType.type_playercastle, point.Ptype);
                Assert.Equal(DataMgr.Instance.UserData.UserId, point.userID);
                Assert.Equal(DataMgr.CCastleGuid, point.CastleId);

                // The tile at the grid carries the castle's label with its level and map sprite.
                KLandMgr land = KindomSceneMgr.Instance.m_Kland_Dic[grid];
                Assert.Equal("land" + grid.x + "_" + grid.y, land.name);
                Assert.Equal(KindomSceneMgr.Instance.GetLandPositionByXY(grid).x, land.transform.position.x, 3);
                Assert.Equal(KindomSceneMgr.Instance.GetLandPositionByXY(grid).z, land.transform.position.z, 3);
                Transform label = land.m_UI_GO.Go;
                Assert.NotNull(label);
                Assert.Equal(ConfigMgr.Instance.getValue(1, "model", "city_level"), label.FindChild("sprite").GetComponent<UISprite>().spriteName);
                Assert.Equal("1", label.FindChild("Lv").GetComponent<UILabel>().text);
                Assert.True(KindomSceneMgr.Instance.m_CameraDrag.enabled, "the kingdom camera is off");

                session.Click(MapButton, 150);

                Assert.Equal(Scene_Type.Scene_City, SceneMgr.Instance.Cur_Scene);
                Assert.NotNull(GameObject.Find("MainCity_2.0"));
                Assert.False(KindomSceneMgr.Instance.m_CameraDrag.enabled, "the kingdom camera is still on");
                Assert.Empty(KindomSceneMgr.Instance.m_Kland_Dic);
            }
        }
    }
}
