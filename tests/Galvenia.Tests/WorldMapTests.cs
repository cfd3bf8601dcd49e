/*
 * Checks the switches between the city, the kingdom map, the world map's kingdom search and the
 * kingdom overview, each in its own session. The first test takes the castle's grid from the
 * recorded castle response and follows it through the map data, the tile dictionary and the tile's
 * label. It then checks that returning to the city turns the kingdom camera off and empties the
 * tiles. The other two start on the kingdom map through KingdomMapTests.OnMap and check pages by
 * path and notices by translation key.
 */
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
                // The first castle in the recorded response is the player's own, as the userID
                // check below confirms, and its grid keys both the map data and the tile
                // dictionary.
                JObject castle = (JObject)session.State["responses"]["s2c_castleinfo_response"]["castle_info"][0];
                Vctor2 grid = new Vctor2((int)castle["grid_x"], (int)castle["grid_y"]);

                session.Click(MapButton, 150);

                Assert.Equal(Scene_Type.Scene_KingDom, SceneMgr.Instance.Cur_Scene);
                PointInfo point;
                // This lookup uses a Vctor2 built anew here, so it must match the key the map
                // stored by value.
                Assert.True(DataMgr.Instance.LandBuildingInfo.TryGetValue(grid, out point), "no map point at the castle's grid");
                Assert.Equal(PointType.type_playercastle, point.Ptype);
                Assert.Equal(DataMgr.Instance.UserData.UserId, point.userID);
                Assert.Equal(DataMgr.CCastleGuid, point.CastleId);

                // The tile at the grid carries the castle's label with its level and map sprite.
                KLandMgr land = KindomSceneMgr.Instance.m_Kland_Dic[grid];
                Assert.Equal("land" + grid.x + "_" + grid.y, land.name);
                // Only x and z are compared, to three places, and the height is left unchecked.
                Assert.Equal(KindomSceneMgr.Instance.GetLandPositionByXY(grid).x, land.transform.position.x, 3);
                Assert.Equal(KindomSceneMgr.Instance.GetLandPositionByXY(grid).z, land.transform.position.z, 3);
                Transform label = land.m_UI_GO.Go;
                Assert.NotNull(label);
                // The expected sprite name is read from the config rather than written in, so a
                // config change does not break the check.
                Assert.Equal(ConfigMgr.Instance.getValue(1, "model", "city_level"), label.FindChild("sprite").GetComponent<UISprite>().spriteName);
                Assert.Equal("1", label.FindChild("Lv").GetComponent<UILabel>().text);
                Assert.True(KindomSceneMgr.Instance.m_CameraDrag.enabled, "the kingdom camera is off");

                // A second click on the same button returns to the city. Leaving the kingdom
                // empties its tile dictionary and turns its camera off, not just hides them.
                session.Click(MapButton, 150);

                Assert.Equal(Scene_Type.Scene_City, SceneMgr.Instance.Cur_Scene);
                Assert.NotNull(GameObject.Find("MainCity_2.0"));
                Assert.False(KindomSceneMgr.Instance.m_CameraDrag.enabled, "the kingdom camera is still on");
                Assert.Empty(KindomSceneMgr.Instance.m_Kland_Dic);
            }
        }

        /// <summary>
        /// The kingdom screen's world-map button opens the world map's kingdom search: text that is no number and a
        /// kingdom closed to entry show the page's notices; an open kingdom's number leads to its kingdom map.
        /// </summary>
        [Fact]
        public void WorldMapSearchGoesToAnOpenKingdomByItsNumber()
        {
            const string Search = GameSession.Root + "UIWorldMap/Top/";
            using (var session = KingdomMapTests.OnMap("worldmapper"))
            {
                session.Click(GameSession.Root + "UIKingdom/Wild/Btns/Btn_WorldMap", 60);
                Assert.True(WorldSceneMgr.Instance.m_World_Map_State, "the world map is not open");
                Assert.Equal(I18N.T("country_exterior_4"), GameSession.Text(Search + "Title"));

                // "abc" is no number, 3 is a kingdom closed to entry, and 2 is an open one. Only
                // the last search leaves the world map.
                session.Host.Command("type " + Search + "Search abc");
                session.Click(Search + "Btn_Search", 20);
                Assert.True(GameSession.Notified("country_exterior_11"), "no notice of an unknown kingdom");
                session.Host.Command("type " + Search + "Search 3");
                session.Click(Search + "Btn_Search", 20);
                Assert.True(GameSession.Notified("country_exterior_8"), "no notice of a closed kingdom");
                Assert.True(WorldSceneMgr.Instance.m_World_Map_State, "the world map closed");

                session.Host.Command("type " + Search + "Search 2");
                session.Click(Search + "Btn_Search", 20);
                Assert.True(GameSession.Notified("country_exterior_10"), "no notice of the arrival");
                // Arriving sets the current kingdom id to the searched number and swaps the search
                // page for the kingdom screen.
                Assert.Equal(2, DataMgr.CKingID);
                Assert.Equal(Scene_Type.Scene_KingDom, SceneMgr.Instance.Cur_Scene);
                Assert.False(WorldSceneMgr.Instance.m_World_Map_State, "the world map is still open");
                Assert.Null(GameObject.Find(Search + "Btn_Search"));
                Assert.NotNull(GameObject.Find(GameSession.Root + "UIKingdom"));
            }
        }

        /// <summary>
        /// The kingdom screen's thumbnail button opens the kingdom's overview with its name and number, without a
        /// fault; its return button brings back the kingdom map.
        /// </summary>
        [Fact]
        public void ThumbnailButtonOpensTheKingdomOverviewAndItsReturnBringsBackTheMap()
        {
            using (var session = KingdomMapTests.OnMap("overviewer"))
            {
                // The log is captured before the first click, so an exception logged while the
                // overview opens or while returning from it fails the last check.
                var logged = GameSession.CaptureLog();
                session.Click(GameSession.Root + "UIKingdom/Wild/Btns/Btn_KingdomMap", 60);
                Assert.Equal("Galvenia#1", GameSession.Text(GameSession.Root + "UIThumbnail/Top/lbl_KingDom_name"));
                // The overview replaces the kingdom screen and turns its own camera on, and
                // returning reverses both.
                Assert.Null(GameObject.Find(GameSession.Root + "UIKingdom"));
                Assert.True(Drag_Zoommap.Instance.gameObject.activeSelf, "the overview's camera is off");

                session.Click(GameSession.Root + "UIThumbnail/Btn_Return", 30);
                Assert.Null(GameObject.Find(GameSession.Root + "UIThumbnail"));
                Assert.NotNull(GameObject.Find(GameSession.Root + "UIKingdom"));
                Assert.False(Drag_Zoommap.Instance.gameObject.activeSelf, "the overview's camera is still on");
                lock (logged) Assert.DoesNotContain(logged, s => s.Contains("Exception"));
            }
        }
    }
}
