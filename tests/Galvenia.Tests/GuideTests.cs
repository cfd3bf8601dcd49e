using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The new role's guide (player_guide): its talk, the castle land and the items button that the
    /// steps point at, each moved on by the user's click and saved (the server tells the saved step
    /// back as the lesson-step attribute); the reward talk shows the guide's reward; a role resumes
    /// after its saved step, and a role whose saved step is the last gets no guide; a claimed
    /// chapter's reward starts the chapter's guide, its page, which a tap ends. A new account's
    /// login plays the opening drama (the cover, the talk, the magic card dragged onto the city,
    /// the hand on the map button) into the guide's first talk. A build page's castle-level link
    /// points a hand at the main screen's level-up button, which the guide's next click check
    /// keeps, and a guide hidden takes its hand away.
    /// </summary>
    public class GuideTests
    {
        private const string UiRoot = "MainUICamera/UIRoot/";
        private const string Talk = UiRoot + "GuideRoot/GuideTalk/";
        private const string TalkLabel = Talk + "npc_03(Clone)/newplayer_npc_03/Label";
        private const string Drama = UiRoot + "GuideDrama/";

        private static int Saved
        {
            get { return DataMgr.Instance.UserData.LessonStep; }
        }

        [Fact]
        public void NewRoleGuidePointsAtItsStepsAndEachClickMovesItOnAndIsSaved()
        {
            // The server's attributes for this role hold no saved step: a new role.
            using (var session = new GameSession("novice"))
            {
                // The start's camera play opens the first step: the guide's talk.
                Assert.True(session.FramesUntil(() => GuideMgr.Instance.IsGuideing && Texts(TalkLabel).Contains(I18N.T("guide_talk_1"))), "the guide did not start");
                session.Click(Talk + "collider", 5);
                Assert.Equal(I18N.T("guide_talk_2"), Text(TalkLabel));
                Assert.Equal(0, Saved);
                session.Click(Talk + "collider", 5);

                // The castle's land: the camera moves to it and the mask tells what to tap.
                Assert.True(session.FramesUntil(() => Saved == 2), "the talk's step was not saved");
                Assert.True(session.FramesUntil(() => Texts(UiRoot + "GuideCityMask/bottomLeft").Contains(I18N.T("guide_tip_castle")), 300), "the castle's land is not pointed at");
                // A tap on another land is not the step's: the guide stays on the castle.
                session.Click("MainCity_2.0/CityBuild/land3", 10);
                Assert.Equal(2, Saved);
                Assert.Equal(I18N.T("guide_tip_castle"), Text(UiRoot + "GuideCityMask/bottomLeft"));
                session.Click("MainCity_2.0/CityBuild/land1", 5);

                // The items button is lifted above the guide's mask with its tip.
                Assert.True(session.FramesUntil(() => Saved == 3), "the land's step was not saved");
                Assert.True(session.FramesUntil(() => GameObject.Find(UiRoot + "GuideRoot/btn_Task") != null, 300), "the items button is not pointed at");
                Assert.Equal(I18N.T("guide_tip_items"), Text(UiRoot + "GuideRoot/btn_Task/HighBox/Kuang/topRight"));
                session.Click(UiRoot + "GuideRoot/btn_Task", 5);
                Assert.True(session.FramesUntil(() => Saved == 4), "the button's step was not saved");
                Assert.NotNull(GameObject.Find(UiRoot + "Root/UIMainMenu/Bottom/Btns/btn_Task"));
                Assert.True(session.FramesUntil(() => Texts(TalkLabel).Contains(I18N.T("guide_talk_3")), 30), "the reward talk did not follow");
            }
        }

        [Fact]
        public void RoleResumesAfterItsSavedStepAndTheRewardTalkShowsTheRewardBeforeTheLastTalk()
        {
            // The server's attributes for this role hold the saved step 4.
            using (var session = new GameSession("resumer"))
            {
                Assert.True(session.FramesUntil(() => GuideMgr.Instance.IsGuideing && Texts(TalkLabel).Contains(I18N.T("guide_talk_3"))), "the guide did not resume after step 4");
                session.Click(Talk + "collider", 1);

                Assert.True(session.FramesUntil(() => UIMgr.Instance.GetPage(EUIPage.UI_Show_Guide_Reward) != null
                    && UIMgr.Instance.GetPage(EUIPage.UI_Show_Guide_Reward).UIGo != null, 100), "the guide's reward is not shown");
                session.Host.Frames(5);
                string[] shown = UIMgr.Instance.GetPage(EUIPage.UI_Show_Guide_Reward).UIGo.GetComponentsInChildren<UILabel>(true).Select(l => l.text).ToArray();
                Assert.Contains("+2", shown);

                // The reward closes by itself and the last talk follows; its click ends the guide.
                Assert.True(session.FramesUntil(() => Saved == 5 && Texts(TalkLabel).Contains(I18N.T("guide_talk_4"))), "the last talk did not follow the reward");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Show_Guide_Reward));
                session.Click(Talk + "collider", 5);
                Assert.True(session.FramesUntil(() => Saved == GuideConstants.LastStep), "the last step was not saved");
                Assert.False(GuideMgr.Instance.IsGuideing);
                Assert.False(UIMgr.Instance.GuideRoot.gameObject.activeSelf);
            }
        }

        [Fact]
        public void RoleWhoseSavedStepIsTheLastGetsNoGuide()
        {
            // The server's attributes for a role hold the last step (410) unless they name another.
            using (var session = new GameSession("veteran"))
            {
                session.Host.Frames(200);
                Assert.Equal(GuideConstants.LastStep, Saved);
                Assert.False(GuideMgr.Instance.IsGuideing);
                Assert.False(UIMgr.Instance.GuideRoot.gameObject.activeSelf);
                // Out of the guide every land answers its tap: the castle's opens its panel.
                session.Click("MainCity_2.0/CityBuild/land1");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_TouchPanel));
            }
        }

        [Fact]
        public void AClaimedChaptersRewardOpensTheChapterPageWhoseTapEndsItsGuide()
        {
            using (var session = new GameSession("chaptered"))
            {
                session.Click(Root + "UIMainMenu/Top/HidePartail/BuffGrid/Btn_Section");
                session.Click(Root + "UiChapterReward/NoSuo/Btn_lingqu");
                session.Click(Root + "UiShowRewardListEx2/SmallPop/Panel/btn_Get");
                Assert.Equal(string.Format(I18N.T("chapter_key_1"), 5), Text(Root + "UiChapter/title/chapter"));

                session.Click(Root + "UiChapter/bg1");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Chapter));
                Assert.True(session.FramesUntil(() => Saved == 105001, 30), "the chapter's guide was not saved");
            }
        }

        [Fact]
        public void NewAccountsLoginPlaysTheOpeningDramaIntoTheNoviceGuide()
        {
            // The server's story (22) and lesson step (600) for this role are 0.
            using (var session = new GameSession("newcomer"))
            {
                // The kingdom's battle, then the cover over the move to the castle lifts on the talk.
                Assert.True(session.FramesUntil(() => GameObject.Find(Drama + "GuideDramaIntro/Label") != null), "the cover did not show");
                Assert.Equal(I18N.T("player_guide_pre_01"), Text(Drama + "GuideDramaIntro/Label"));
                const string DramaTalk = Drama + "npc_03(Clone)/newplayer_npc_03/Label";
                Assert.True(session.FramesUntil(() => GameObject.Find(Drama + "GuideDramaIntro") == null && GameObject.Find(DramaTalk) != null), "the cover did not lift");
                Assert.Equal(I18N.T("newplayer_guide_5"), Text(DramaTalk));
                session.Click(Drama + "GuideDramaTalk/collider");

                // Attack or magic: the magic's button is the one to tap.
                Assert.Equal(I18N.T("barbarian_6"), Text(Drama + "GuideDramaPOP/Btn_Item_attack_left/lbl_Name"));
                Assert.Equal(I18N.T("player_guide_qipao_12"), Text(Drama + "GuideDramaPOP/Btn_Item_magic_right/HighBox/bottomLeft"));
                session.Click(Drama + "GuideDramaPOP/Btn_Item_magic_right", 60);

                // The casting screen: the card dragged onto the city casts it.
                Assert.Equal(I18N.T("newplayer_guide_enemyname"), Text(Drama + "GuideUseMagicUI/Title/lbl_userName"));
                Assert.Equal(I18N.T("magic_name_1001"), Text(Drama + "GuideUseMagicUI/myCard/1001/Lbl_Name"));
                session.Host.Command("drag " + Drama + "GuideUseMagicUI/myCard/1001 " + Drama + "GuideUseMagicUI/Title");
                Assert.True(session.FramesUntil(() => GameObject.Find(Drama + "GuideUseMagicUI") == null && GameObject.Find(DramaTalk) != null, 300), "the card was not cast");
                Assert.Equal(I18N.T("newplayer_guide_16"), Text(DramaTalk));
                session.Click(Drama + "GuideDramaTalk/collider");

                // The hand on the map button takes the lord back to the city, where the guide starts.
                Assert.NotNull(GameObject.Find(UiRoot + "GuideRoot/btn_Map/GuideDramaHand"));
                session.Click(UiRoot + "GuideRoot/btn_Map");
                Assert.True(session.FramesUntil(() => Texts(Talk).Contains(I18N.T("guide_talk_1")), 600), "the guide did not start in the city");
                Assert.False(GuideDramaMgr.IsGuideDramaing);
                Assert.Null(GameObject.Find(UiRoot + "GuideDrama"));
                Assert.NotNull(GameObject.Find(Root + "UIMainMenu/Bottom/Btns/btn_Map"));
            }
        }

        [Fact]
        public void TheCastleLevelLinkPointsAtTheLevelUpButtonAndTheHiddenGuideTakesItsHandAway()
        {
            // The city's own lands alone (1 to 9), so the empty land 4 lists the tavern.
            using (var session = new GameSession("pointed", state =>
            {
                foreach (JArray list in state["responses"]["s2c_tile_build_response"].Children<JProperty>().Select(p => p.Value).OfType<JArray>())
                {
                    list.Where(t => (int)t["tile_id"] > 9).ToList().ForEach(t => t.Remove());
                }
            }))
            {
                // The tavern needs castle level 2: the castle row's link points at the level-up button.
                session.Click("MainCity_2.0/CityBuild/land4");
                session.Click(Root + "UIBuildingList/Mid/ListPanel/ItemGrid/1101");
                Assert.Contains(I18N.T("build_info_5"), Texts("UIBuildingPop/Build/ScrollView/Grid"));
                session.Click(Root + "UIBuildingPop/Build/ScrollView/Grid/ResListItem(Clone)[1]/rightside/btn_Get");
                Transform levelUp = GameObject.Find(Root + "UIMainMenu/Top/HidePartail/LevelUpBtn").transform;
                Assert.True(levelUp.Cast<Transform>().Single(c => c.name == "Large_Hand(Clone)").gameObject.activeSelf);
                // The guide's next click check keeps this hand.
                TaskGuideMgr.Instance.Func_Judge_UI_Guide();
                session.Host.Frames(10);
                Assert.True(levelUp.Cast<Transform>().Single(c => c.name == "Large_Hand(Clone)").gameObject.activeSelf);

                // The castle's upgrade, chosen from its land, hides the guide: the hand is gone.
                session.Click("MainCity_2.0/CityBuild/land1");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                Assert.DoesNotContain(levelUp.Cast<Transform>(), c => c.name == "Large_Hand(Clone)");
            }
        }

        [Fact]
        public void LoginWhoseStoryIsDoneStartsWithoutTheDramaAndGetsItsItemsAndHeroes()
        {
            // The server's story attribute (22) for a role is 2, the story done.
            using (var session = new GameSession("storied"))
            {
                Assert.Null(GameObject.Find(UiRoot + "GuideDrama"));
                Assert.False(GuideDramaMgr.IsGuideDramaing);
                Assert.Equal(5, ItemMgr.Instance.GetHaveCountByItemID_Bag(10101));
                Assert.NotEmpty(HeroMgr.Instance.heroGroup);
            }
        }
    }
}
