using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// The alliance button of the main screen: a player in no alliance gets the join/create screen with
    /// the alliances the server recommends, and creates an alliance from its form.
    /// </summary>
    public class AllianceTests
    {
        const string Screen = "MainUICamera/UIRoot/Root/UIAllianceNew";
        const string Form = Screen + "/Panels/CreatePanel/DragScrollView/Grid";

        /// <summary>Founds the alliance Moonwatch [MNW] from the Alliance button's create form (a lord of level 6).</summary>
        internal static void Found(GameSession session)
        {
            session.Click("MainUICamera/UIRoot/Root/UIMainMenu/Bottom/Btns/btn_Alliance", 60);
            session.Click(Screen + "/Create", 10);
            session.Host.Command("type " + Form + "/Ipt_Name Moonwatch");
            session.Host.Frames(20);
            session.Host.Command("type " + Form + "/Ipt_Flag MNW");
            session.Host.Frames(20);
            session.Click(Form + "/btn_OK", 60);
        }

        [Fact]
        public void AllianceButtonListsTheServersAlliancesAndCreatingOneMakesThePlayerItsMember()
        {
            // Creating needs a lord of level 6 (his answer after the create too); the rest of the start data stays as it is.
            using (var session = new GameSession("allylord", state =>
            {
                state["responses"]["s2c_playerinfo_response"]["role_info"]["level"] = 6;
                state["responses"]["s2c_playerinfo_response?user_id=0&after=c2s_league_create_request"]["role_info"]["level"] = 6;
            }))
            {
                Assert.Equal(0, DataMgr.Instance.LeagueData.SelfLeagueID);
                session.Click("MainUICamera/UIRoot/Root/UIMainMenu/Bottom/Btns/btn_Alliance", 60);

                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_AllianceNew));
                JObject offered = (JObject)session.State["responses"]["s2c_league_random_leagueList_response"]["league_data_list"][0];
                GameObject row = GameObject.Find(Screen + "/Panels/JoinPanel/ScrollView/Grid/" + (int)offered["league_id"]);
                Assert.NotNull(row);
                Assert.Equal(string.Format("[{0}]{1}", offered["league_tag"], offered["league_name"]),
                    row.transform.Find("lbl_Name").GetComponent<UILabel>().text);

                session.Click(Screen + "/Create", 10);
                session.Host.Command("type " + Form + "/Ipt_Name Moonwatch");
                session.Host.Frames(20);
                session.Host.Command("type " + Form + "/Ipt_Flag MNW");
                session.Host.Frames(20);
                // The server's name check answers "free": both ticks show the yes icon.
                string yes = ConfigMgr.Instance.getValue("YesIcon", "name", "appkeyicon");
                Assert.Equal(yes, GameObject.Find(Form + "/Ipt_Name/spr_Comfirm").GetComponent<UISprite>().spriteName);
                Assert.Equal(yes, GameObject.Find(Form + "/Ipt_Flag/spr_Comfirm").GetComponent<UISprite>().spriteName);
                session.Click(Form + "/btn_OK", 60);

                UserLeague mine = DataMgr.Instance.LeagueData.UserLeagueInfo;
                Assert.Equal((int)session.State["responses"]["s2c_league_create_response"]["league_info"]["league_id"], DataMgr.Instance.LeagueData.SelfLeagueID);
                // The server's attribute notify after the answer makes the player a member (the world boss reads it).
                Assert.Equal(DataMgr.Instance.LeagueData.SelfLeagueID, DataMgr.Instance.UserData.LeagueId);
                Assert.Equal("Moonwatch", mine.LeagueName);
                Assert.Equal("MNW", mine.LeagueTag);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_AllianceNew));
                // The new alliance's main screen opens with the league info the server answers for it.
                Assert.Equal("[MNW]Moonwatch", GameObject.Find(
                    "MainUICamera/UIRoot/Root/UIAllianceMain/AllMain/Mid/Panels/UsualPanel/Main/AllName/lbl_AName").GetComponent<UILabel>().text);

                // His own details read the alliance's tag, and their answer keeps him in it: their Alliance button opens his alliance.
                session.Click("MainUICamera/UIRoot/Root/UIAllianceMain/Top/BuildFin/Btn_Return", 10);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_AllianceMain));
                // The Alliance button, released with the join page, opens the alliance's city at the first tap; the next goes back.
                session.Click("MainUICamera/UIRoot/Root/UIMainMenu/Bottom/Btns/btn_Alliance", 150);
                Assert.Equal(Scene_Type.Scene_Alliance, SceneMgr.Instance.Cur_Scene);
                session.Click("MainUICamera/UIRoot/Root/UIMainMenu/Bottom/Btns/btn_Alliance", 150);
                Assert.Equal(Scene_Type.Scene_City, SceneMgr.Instance.Cur_Scene);
                session.Click("MainUICamera/UIRoot/Root/UIMainMenu/Top/HidePartail/Strength", 60);
                Assert.Equal("(MNW)allylord#1", GameSession.Text("UIPlayerInfo/Top/lbl_Name"));
                session.Click("MainUICamera/UIRoot/Root/UIPlayerInfo/Top/Btns/btn_Alli", 60);
                Assert.Equal("[MNW]Moonwatch", GameSession.Text("UIAllianceMain/AllMain/Mid/Panels/UsualPanel/Main/AllName/lbl_AName"));
            }
        }

        [Fact]
        public void AnInvitationNamesThePlayerWhoInvitedAndTheAlliancesName()
        {
            // An alliance whose leader is not the member who invited; its name has a closing bracket before an opening one.
            using (var session = new GameSession("invitee", state =>
            {
                JObject offered = (JObject)state["responses"]["s2c_league_random_leagueList_response"]["league_data_list"][0];
                state["responses"]["s2c_league_invite_list_response"] = new JObject(new JProperty("league_list", new JArray(new JObject(
                    new JProperty("league_id", 7002), new JProperty("league_name", "Wolves]of[North"), new JProperty("leader_name", "Aldric"),
                    new JProperty("league_tag", "WLF"), new JProperty("invit_name", "Odo"), new JProperty("cur_count", 5),
                    new JProperty("max_count", 50), new JProperty("league_language", 1), new JProperty("league_power", 1000),
                    new JProperty("league_emblem", offered["league_emblem"])))));
            }))
            {
                session.Click("MainUICamera/UIRoot/Root/UIMainMenu/Bottom/Btns/btn_Alliance", 60);
                const string Row = Screen + "/Panels/InvitePanel/ScrollView/Grid/7002/";
                Assert.Equal("Invited by: Odo", GameSession.Text(Row + "lbl_InvitorName"));
                Assert.Equal("[WLF]Wolves]of[No...", GameSession.Text(Row + "lbl_Name"));
            }
        }
    }
}
