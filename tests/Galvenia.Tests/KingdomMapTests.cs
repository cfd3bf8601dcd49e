using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The kingdom map from the main screen's map button: tapping its points opens the touch panel
    /// with each point's details, the coordinate search and the resource/monster search move
    /// the map to their point, and the castle moves with its item (or the item bought and used) to
    /// the point at the map's centre.
    /// </summary>
    public class KingdomMapTests
    {
        internal const string Front = "MainUICamera/UIRoot/FrontRoot/";
        internal const string Panel = Root + "UITouchPanel/Popup/";

        internal static GameSession OnMap(string account)
        {
            var session = new GameSession(account);
            session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
            return session;
        }

        /// <summary>Taps the map tile at the grid; a first tap on a kind of point shows its tip, closed to see the panel.</summary>
        internal static void Tap(GameSession session, int x, int y)
        {
            session.Click("AreaRoot/land" + x + "_" + y, 20);
            if (GameObject.Find(Root + "UIWordPop") != null)
            {
                session.Click(Root + "UIWordPop/Mask", 20);
            }
        }

        internal static void CloseTouchPanel(int x, int y, GameSession session)
        {
            // A tap on the map while the panel shows closes it.
            session.Click("AreaRoot/land" + x + "_" + y, 10);
            Assert.Null(GameObject.Find(Root + "UITouchPanel"));
        }

        [Fact]
        public void TappingMapPointsShowsEachPointsDetailsAndButtons()
        {
            using (var session = OnMap("maptapper"))
            {
                // Another lord's castle: his name, his castle and the scout and attack buttons.
                Tap(session, 253, 248);
                Assert.Equal("Osric", Text(Panel + "bm_City/lbl_PlayerName"));
                Assert.Equal("Osric's Hold", Text(Panel + "bm_City/lbl_CityName"));
                Assert.Equal("K:1 X:253 Y:248", Text(Panel + "bm_City/lbl_Pos"));
                Assert.NotNull(GameObject.Find(Panel + "BtnRoot/scout"));
                Assert.NotNull(GameObject.Find(Panel + "BtnRoot/attack"));
                CloseTouchPanel(253, 248, session);

                // The own castle: the way into the city, no attack.
                Tap(session, 250, 250);
                Assert.Equal("maptapper", Text(Panel + "bm_City/lbl_PlayerName"));
                Assert.NotNull(GameObject.Find(Panel + "BtnRoot/enter_city"));
                Assert.Null(GameObject.Find(Panel + "BtnRoot/attack"));
                CloseTouchPanel(250, 250, session);

                // A monster: its name from map_boss.
                Tap(session, 252, 251);
                Assert.Equal(I18N.T("boss_name_1"), Text(Panel + "bm_Boss/lbl_Name"));
                Assert.Equal("K:1 X:252 Y:251", Text(Panel + "bm_Boss/lbl_Pos"));
                Assert.NotNull(GameObject.Find(Panel + "BtnRoot/attack"));
                CloseTouchPanel(252, 251, session);

                // A resource field: its name, then what is left in it from the point's detail answer.
                Tap(session, 248, 252);
                Assert.Equal(string.Format(I18N.T("gather_name_1"), 2) + " ", Text(Panel + "bm_Res/lbl_ResName"));
                Assert.Equal("11800", Text(Panel + "bm_Res/lbl_ResNum"));
                Assert.NotNull(GameObject.Find(Panel + "BtnRoot/occupation"));
                CloseTouchPanel(248, 252, session);

                // A relic.
                Tap(session, 247, 249);
                Assert.Equal(string.Format(I18N.T("relic_info_6"), 1, I18N.T("relic_name_1")), Text(Panel + "bm_Empt/lbl_Name"));
                Assert.NotNull(GameObject.Find(Panel + "BtnRoot/Relic_Detial"));
                CloseTouchPanel(247, 249, session);

                // The other lord's info from his castle's panel.
                Tap(session, 253, 248);
                session.Click(Panel + "BtnRoot/data");
                const string Pop = Root + "UIKingdomPop/CityPop/CityInfo/";
                Assert.Equal("Osric's Hold", Text(Pop + "lbl_Title"));
                Assert.Equal("Osric", Text(Pop + "PlayerInfo/PlayerInfo/lbl_UserName"));
                Assert.Equal("Lv.16", Text(Pop + "CityInfo/lbl_Level"));
            }
        }

        [Fact]
        public void SearchesMoveTheMapToTheirPointAndCoordinatesOffTheMapShowTheMessage()
        {
            using (var session = OnMap("mapseeker"))
            {
                const string Pop = Front + "UIKingdomSearchPop/TopPanle/";
                session.Click(Root + "UIKingdom/Wild/Coord/Click");
                session.Host.Command("type " + Pop + "XInput -4");
                session.Click(Pop + "btnSearch");
                Assert.Equal(I18N.T("prompt_info_63"), Text(Warning + "lbl_Content"));
                Assert.Equal("Notice", Text(Warning + "lbl_Title"));
                Assert.NotNull(GameObject.Find(Front + "UIKingdomSearchPop"));
                session.Click(Warning + "Btn_Confirm");

                // A cleared field: the same message, the pop-up still open.
                session.Host.Command("type " + Pop + "XInput");
                session.Click(Pop + "btnSearch");
                Assert.Equal(I18N.T("prompt_info_63"), Text(Warning + "lbl_Content"));
                Assert.NotNull(GameObject.Find(Front + "UIKingdomSearchPop"));
                session.Click(Warning + "Btn_Confirm");

                session.Host.Command("type " + Pop + "XInput 300");
                session.Host.Command("type " + Pop + "YInput 320");
                session.Click(Pop + "btnSearch");
                Assert.Null(GameObject.Find(Front + "UIKingdomSearchPop"));
                Assert.True(KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(new Vctor2(300, 320)), "no tiles at the coordinates");
                Assert.Equal(KindomSceneMgr.Instance.GetLandPositionByXY(new Vctor2(300, 320)).x, KindomSceneMgr.Instance.m_CameraInitPositionX, 3);

                // The monster search: the server names the nearest monster, and the map goes there.
                session.Click(Root + "UIKingdom/Wild/Btns/Btn_Find");
                Assert.Equal(I18N.T("search_tips_1"), Text(Root + "UIFindResource/Lbl_top"));
                session.Click(Root + "UIFindResource/Btn", 60);
                Assert.Null(GameObject.Find(Root + "UIFindResource"));
                Assert.True(KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(new Vctor2(252, 251)), "no tiles at the monster");
                Assert.Equal(KindomSceneMgr.Instance.GetLandPositionByXY(new Vctor2(252, 251)).x, KindomSceneMgr.Instance.m_CameraInitPositionX, 3);
                Assert.Equal(9, DataMgr.Instance.UserData.LeftFind);

                // The farm's tab: the server names the nearest field, and the map goes there.
                session.Click(Root + "UIKingdom/Wild/Btns/Btn_Find");
                session.Click(Root + "UIFindResource/GameObject/Child2");
                Assert.Equal(I18N.T("search_tips_3"), Text(Root + "UIFindResource/Lbl_top"));
                session.Click(Root + "UIFindResource/Btn", 60);
                Assert.Null(GameObject.Find(Root + "UIFindResource"));
                Assert.Equal(KindomSceneMgr.Instance.GetLandPositionByXY(new Vctor2(248, 252)).x, KindomSceneMgr.Instance.m_CameraInitPositionX, 3);
                Assert.Equal(8, DataMgr.Instance.UserData.LeftFind);

                // Another kingdom's point: its number over the other kingdom's mask, whose button
                // (taking touches after its two seconds) brings the map back to the own castle.
                session.Click(Root + "UIKingdom/Wild/Coord/Click");
                session.Host.Command("type " + Pop + "KInput 2");
                session.Click(Pop + "btnSearch", 10);
                Assert.Equal("#2", Text(Root + "UIKingdom/Tips/Black2/Label"));
                Assert.Equal("K:2 X:248 Y:252", Text(Root + "UIKingdom/Wild/Coord"));
                session.Host.Frames(70);
                session.Click(Root + "UIKingdom/MaskRoot/Return/Black", 60);
                Assert.Null(GameObject.Find(Root + "UIKingdom/MaskRoot"));
                Assert.Equal("K:1 X:250 Y:250", Text(Root + "UIKingdom/Wild/Coord"));
            }
        }

        [Fact]
        public void WorldBossButtonShowsTheBossStateAndAttackingItOutsideAnAllianceShowsTheMessage()
        {
            using (var session = OnMap("bosshunter"))
            {
                // The server's world boss state (fighting) shows the main screen's boss button on the map.
                session.Click(Root + "UIMainMenu/Top/btn_WorldBoss", 60);
                const string Boss = Root + "UIWorldBoss/";
                Assert.Equal(I18N.T("boss_name_2"), Text(Boss + "TopInfo/BossName"));
                Assert.Equal(I18N.T("world_boss_10"), Text(Boss + "TopInfo/black1/lbl_1"));
                Assert.Contains("X:254 Y:253", Text(Boss + "TopInfo/black2/Pos_2"));
                Assert.Equal(string.Format(I18N.T("world_boss_8"), 3), Text(Boss + "Below/black1/TipRank"));
                Assert.Equal(string.Format(I18N.T("world_boss_9"), "1,500"), Text(Boss + "Below/black2/TipScore"));

                // Its position takes the map there; the boss is a map point to attack.
                session.Click(Boss + "TopInfo/black2/Pos_2", 30);
                Assert.True(KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(new Vctor2(254, 253)), "no tiles at the boss");
                Tap(session, 254, 253);
                Assert.Equal(I18N.T("boss_name_2"), Text(Panel + "bm_Boss/lbl_Name"));
                session.Click(Panel + "BtnRoot/attack", 20);
                // A lord in no alliance is told to join one first.
                Assert.Equal(I18N.T("world_boss_21"), Text(Warning + "lbl_Content"));
            }

            // Another situation: a lord of level 6 who founds an alliance; the boss's own point answers its march page, which stays open.
            using (var session = new GameSession("allyhunter", state => state["responses"]["s2c_playerinfo_response"]["role_info"]["level"] = 6))
            {
                AllianceTests.Found(session);
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                session.Click(Root + "UIMainMenu/Top/btn_WorldBoss", 60);
                session.Click(Root + "UIWorldBoss/TopInfo/black2/Pos_2", 30);
                Tap(session, 254, 253);
                session.Click(Panel + "BtnRoot/attack", 90);
                const string March = Root + "UIMarch_Attack_Monster/";
                Assert.Equal(string.Format(I18N.T("monster_1"), I18N.T("boss_name_2")), Text(March + "lbl_Title"));
                Assert.Equal("90.00%", Text(March + "MonsterPanel/HeroItem/Monster/ProgressBarItem/lbl_count"));
            }
        }

        [Fact]
        public void MovingTheCastleWithItsItemPutsItAtTheChosenPointAndAlliesTroopsInTheCityStopIt()
        {
            // At the start the city holds allies' troops: the move is refused with the code's message.
            using (var session = OnMap("stayer"))
            {
                OpenMovePanel(session, 249, 251);
                session.Click(Root + "UIMoveCastel/PropPanel/Info/Btn_move", 30);
                Assert.Equal(I18N.T("move_error_1"), Text(Warning + "lbl_Content"));
                Assert.True(DataMgr.Instance.LandBuildingInfo[new Vctor2(250, 250)].CastleId == DataMgr.CCastleGuid, "the castle moved");
            }

            // Another situation: no allies' troops in the city.
            using (var session = new GameSession("mover", state => state["responses"]["s2c_get_aid_army_response"] = new JObject()))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                OpenMovePanel(session, 249, 251);
                session.Click(Root + "UIMoveCastel/PropPanel/Info/Btn_move", 150);

                // The check, the item's use with the point, and the server's move notifies.
                Assert.Null(GameObject.Find(Root + "UIMoveCastel"));
                PointInfo point;
                Assert.True(DataMgr.Instance.LandBuildingInfo.TryGetValue(new Vctor2(249, 251), out point), "no castle at the new point");
                Assert.Equal(PointType.type_playercastle, point.Ptype);
                Assert.Equal(DataMgr.CCastleGuid, point.CastleId);
                Assert.False(DataMgr.Instance.LandBuildingInfo.ContainsKey(new Vctor2(250, 250)), "the castle is still at its old point");
                Assert.Equal(0, ItemMgr.Instance.GetHaveCountByItemID_Bag(13002));
            }
        }

        [Fact]
        public void TheCastleMovesItemsButtonFollowsThePreviewAndRefusesAPointBesideAnotherCastle()
        {
            using (var session = OnMap("nearmover"))
            {
                const string Move = Root + "UITouchPanel_Moved/PlayerBuild/";
                Tap(session, 249, 251);
                session.Click(Panel + "BtnRoot/teleport", 60);
                session.Click(Move + "Btn_Panel/Tweenpos/Top/Btn_Move", 30);
                UIButton items = GameObject.Find(Move + "Btn_Panel/Tweenpos/bottom/Btn_Prop").GetComponent<UIButton>();

                // The map dragged by a finger: the preview follows its centre, on free land at 246,253.
                session.Host.Command("drag AreaRoot/land246_258 AreaRoot/land254_250");
                session.Host.Frames(60);
                Assert.Equal(new[] { 246, 253 }, new[] { KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly });
                Assert.True(items.isEnabled);

                // Beside Osric's castle (252,248): the items button turns off; the tip tells the green places.
                session.Host.Command("drag AreaRoot/land254_244 AreaRoot/land242_259");
                session.Host.Frames(60);
                Assert.Equal(new[] { 252, 248 }, new[] { KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly });
                Assert.False(items.isEnabled);
                Assert.Equal(I18N.T("map_tips_04"), Text(Move + "lbl_Tip"));
            }
        }

        [Fact]
        public void WithoutTheMoveItemThePanelBuysAndUsesItForItsPrice()
        {
            // No move item in the bag and no allies' troops in the city.
            using (var session = new GameSession("buyingmover", state =>
            {
                state["responses"]["s2c_get_aid_army_response"] = new JObject();
                ((JArray)state["responses"]["s2c_getplayeritem_response"]["ItemGroup"]).Where(i => (int)i["Item_Id"] == 13002).ToList().ForEach(i => i.Remove());
            }))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                Tap(session, 249, 251);
                session.Click(Panel + "BtnRoot/teleport", 60);
                session.Click(Root + "UITouchPanel_Moved/PlayerBuild/Btn_Panel/Tweenpos/bottom/Btn_Prop", 60);
                const string Info = "UIMoveCastel/PropPanel/Info/";
                Assert.Equal(string.Format(I18N.T("move_6"), 0), Text(Info + "ItemPic/lbl_count"));
                // The item is the castle move's, named and described as such.
                Assert.Equal(string.Format(I18N.T("move_2"), "Castle Relocation"), Text("UIMoveCastel/PropPanel/lbl_Content"));
                Assert.Equal("Moves your castle to the chosen point on the map.", Text(Info + "lbl_des"));
                Assert.Equal(I18N.T("btn_buyandsue"), Text(Info + "Btn_move/Label"));
                Assert.Equal("300", Text(Info + "Btn_move/lbl_count"));

                session.Click(Root + Info + "Btn_move", 150);
                PointInfo point;
                Assert.True(DataMgr.Instance.LandBuildingInfo.TryGetValue(new Vctor2(249, 251), out point), "no castle at the new point");
                Assert.Equal(DataMgr.CCastleGuid, point.CastleId);
                Assert.Equal(200, DataMgr.Instance.UserData.Gold);
            }
        }

        /// <summary>An empty tile's move button, then the item way: the move panel aimed at the map's centre.</summary>
        static void OpenMovePanel(GameSession session, int x, int y)
        {
            Tap(session, x, y);
            session.Click(Panel + "BtnRoot/teleport", 60);
            session.Click(Root + "UITouchPanel_Moved/PlayerBuild/Btn_Panel/Tweenpos/bottom/Btn_Prop", 60);
            Assert.Equal("K:1  X:" + x + "  Y:" + y, Text(Root + "UIMoveCastel/PropPanel/Info/PosBg/lbl_Pos"));
            Assert.Equal(string.Format(I18N.T("move_6"), 1), Text(Root + "UIMoveCastel/PropPanel/Info/ItemPic/lbl_count"));
        }

        [Fact]
        public void DraggingTheMapMovesItsCentreAndItsAnswerBringsBackThePointsItClears()
        {
            using (var session = OnMap("mapdragger"))
            {
                // The map dragged to the right by a finger: its centre moves left, and once the
                // camera stops it asks the points there. The answer first empties the points, then
                // lays its own.
                var logged = CaptureLog();
                Assert.Equal("K:1 X:250 Y:250", Text(Root + "UIKingdom/Wild/Coord"));
                session.Host.Command("drag AreaRoot/land244_250 AreaRoot/land256_250");
                session.Host.Frames(60);
                Assert.True(KindomSceneMgr.Instance.m_CameraDrag.lx < 247, "the map's centre did not move");
                // The coordinate label follows the centre.
                Assert.Equal(string.Format("K:1 X:{0} Y:{1}", KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly), Text(Root + "UIKingdom/Wild/Coord"));
                lock (logged) Assert.Contains(logged, s => s.Contains("req:MSG_ID_Move_Map_Request"));

                PointInfo point;
                Assert.True(DataMgr.Instance.LandBuildingInfo.TryGetValue(new Vctor2(252, 251), out point), "the monster is gone");
                Assert.Equal(PointType.type_monster, point.Ptype);
                Assert.True(DataMgr.Instance.LandBuildingInfo.TryGetValue(new Vctor2(248, 252), out point), "the resource field is gone");
                Assert.Equal(PointType.type_resourcepoint, point.Ptype);
                Assert.True(DataMgr.Instance.LandBuildingInfo.TryGetValue(new Vctor2(250, 250), out point), "the own castle is gone");
                Assert.Equal(DataMgr.CCastleGuid, point.CastleId);
                Tap(session, 248, 252);
                Assert.Equal(string.Format(I18N.T("gather_name_1"), 2) + " ", Text(Panel + "bm_Res/lbl_ResName"));

                // The open panel goes along with the map under a drag.
                Transform popup = GameObject.Find(Root + "UITouchPanel/Popup").transform;
                float x = popup.localPosition.x;
                session.Host.Command("drag AreaRoot/land248_250 AreaRoot/land249_250");
                session.Host.Frames(5);
                Assert.True(popup.localPosition.x > x, "the panel stays where it was");
            }
        }

        [Fact]
        public void MarkingAPointFromItsPanelListsItAndTheListEditsAndDeletesIt()
        {
            using (var session = OnMap("marker"))
            {
                // The castle's name opens the mark form; the mark is listed with its name and point.
                Tap(session, 253, 248);
                session.Click(Panel + "bm_City/NameBg");
                const string Add = Root + "UIKingdom/AddPop/Info/";
                Assert.Equal("K:1 X:253 Y:248", Text(Add + "lbl_Pos"));
                session.Host.Command("type " + Add + "InputName Osric");
                session.Click(Add + "btn_Add", 60);
                const string Item = Root + "UIKingdom/CollectPop/InfoView/ScrollView/Grid_All/SearchItem(Clone)/";
                Assert.Equal("Osric", Text(Item + "lbl_Name"));
                Assert.Equal("[u][4485ff]K:1 X:253 Y:248[-][/u]", Text(Item + "lbl_Pos"));

                // Renamed from the list.
                session.Click(Item + "btn_Edit");
                session.Host.Command("type " + Add + "InputName Foe");
                session.Click(Add + "btn_Add", 60);
                Assert.Equal("Foe", Text(Item + "lbl_Name"));

                // Deleted: the list is empty.
                session.Click(Item + "btn_Delt");
                session.Click(Root + "UIKingdom/DelPop/Bg/Info/btn_Del", 60);
                Assert.Null(GameObject.Find(Item));
                Assert.Equal(I18N.T("record_info"), Text(Root + "UIEmpty/InfoGroup/Lab_inf_black"));
            }
        }
    }
}
