using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The heroes: the main screen's head opens the hero list with the server's heroes, a hero's
    /// info shows its level and skills, its properties page the server's properties, and its skill
    /// page adds a point; a hero with no points left gets the page's own message.
    /// </summary>
    public class HeroTests
    {
        private const string List = Root + "UIHeroList/ScrollView/UIGrid(Clone)/";

        [Fact]
        public void HeadOpensTheServersHeroesAndTheSkillPageAddsAPoint()
        {
            using (var session = new GameSession("herolord"))
            {
                JObject responses = (JObject)session.State["responses"];
                JArray heroes = (JArray)responses["s2c_get_hero_response"]["heroList"];

                session.Click(Root + "UIMainMenu/Top/LeftTopFunction/HeadBase/spr_Head", 60);
                Assert.Equal(heroes.Count.ToString(), Text("UIHeroList/ScrollView/UIGrid(Clone)/Tab/lbl_Cur"));
                // Rows go by level, highest first.
                for (int i = 0; i < heroes.Count; i++)
                {
                    Assert.Equal((string)heroes[i]["heroName"], Text("UIHeroList/ScrollView/UIGrid(Clone)/" + (i + 1) + "/heroTop/NameGroup/Name"));
                    Assert.Equal((string)heroes[i]["heroLevel"], Text("UIHeroList/ScrollView/UIGrid(Clone)/" + (i + 1) + "/heroTop/IconGroup/LvGroup/Lv"));
                }
                Assert.Equal((int)heroes[0]["heroPower"], HeroMgr.Instance.heroGroup[0].heroPower);

                session.Click(List + "1/heroTop/HeroInfoButton", 60);
                Assert.Equal((string)heroes[0]["heroName"], Text("UIHeroParticularInfo/TopInfo/HeroNameShow/NameLabel"));
                Assert.Equal((string)heroes[0]["heroLevel"], Text("UIHeroParticularInfo/TopInfo/ProgressGroup/LvGroup/Label"));
                Assert.Equal("1", Text("UIHeroParticularInfo/BottomSkillGroup/SkillGroup_a/Lv"));

                session.Click(Root + "UIHeroParticularInfo/Bottom_button/PropertyUIButton", 60);
                Transform props = GameObject.Find(Root + "UIHeroProperty/ScrollView").transform;
                Assert.Contains(props.GetComponentsInChildren<UILabel>(true), l => l.text == I18N.T("hero_attribute_attack"));
                // The server's attack, in hundredths of a percent.
                Assert.Contains(props.GetComponentsInChildren<UILabel>(true), l => l.text == I18N.T("d_attack") && l.transform.parent.Find("Value").GetComponent<UILabel>().text == "0.3%");
                session.Click(Root + "UIHeroProperty/Top_bg/Btn_Return", 60);

                session.Click(Root + "UIHeroParticularInfo/Bottom_button/ShowSkillUIButton", 60);
                Transform grid = GameObject.Find(Root + "UIHeroSkill/UIGrid").transform;
                Assert.Equal(2, grid.childCount);
                Assert.Equal("2", Text("UIHeroSkill/TopInfo/Label_num"));
                session.Click(Root + "UIHeroSkill/UIGrid/HeroSkillEle(Clone)/AddPointButton", 20);
                Assert.True(Notified("hero_32"), "the added point is not reported");
                // The server's update of the skill shows on its card and in the free points.
                Assert.Equal("2", grid.GetChild(0).Find("IconGroup/NumGroup/Num").GetComponent<UILabel>().text);
                Assert.Equal("1", Text("UIHeroSkill/TopInfo/Label_num"));
            }
        }

        [Fact]
        public void AHeroWithNoFreePointsGetsTheSkillPagesMessage()
        {
            using (var session = new GameSession("herolord2"))
            {
                // The more menu's heroes open the same list.
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(Root + "UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/btnTypeItem(Clone)/table/3", 60);
                Assert.Equal("Brienne", Text("UIHeroList/ScrollView/UIGrid(Clone)/2/heroTop/NameGroup/Name"));
                session.Click(List + "2/heroTop/ShowSkillUIButton", 60);
                Assert.Equal("0", Text("UIHeroSkill/TopInfo/Label_num"));
                session.Click(Root + "UIHeroSkill/UIGrid/HeroSkillEle(Clone)/AddPointButton", 20);
                Assert.True(Notified("hero_skill_key_7"), "no message for a hero without points");
                Assert.False(Notified("hero_32"), "a point was added without free points");
            }
        }

        [Fact]
        public void RenamingAHeroWithTheCardShowsTheNewNameAndAnEmptyNameIsRefused()
        {
            using (var session = new GameSession("herolord3"))
            {
                const string Pop = "UIHeroList/SecondUI_HeroReNameUI/";
                session.Click(Root + "UIMainMenu/Top/LeftTopFunction/HeadBase/spr_Head", 60);
                session.Click(List + "1/heroTop/NameGroup/btn_ChangeName");
                Assert.Equal("Aldric", Text(Pop + "Hero/lbl_Name"));
                Assert.Equal("1", Text(Pop + "Item/lbl_Have"));

                // An empty name: the dialog's own check sends nothing and keeps it open.
                session.Host.Command("type " + Root + Pop + "Input ");
                session.Click(Root + Pop + "UseButton");
                Assert.Equal(string.Empty, HeroMgr.Instance.LocalSaveName);
                Assert.Equal(1, ItemMgr.Instance.GetHaveCountByItemID_Bag(12003));

                session.Host.Command("type " + Root + Pop + "Input Aldric the Bold");
                session.Click(Root + Pop + "UseButton", 60);
                Assert.Equal("Aldric the Bold", Text("UIHeroList/ScrollView/UIGrid(Clone)/1/heroTop/NameGroup/Name"));
                Assert.Equal("Aldric the Bold", HeroMgr.Instance.heroGroup.Find(h => h.heroID == 1).heroName);
            }
        }

        [Fact]
        public void ThePrisonsLandListsTheServersCaptivesAndReleasesOne()
        {
            using (var session = new GameSession("jailer"))
            {
                JObject responses = (JObject)session.State["responses"];
                JArray captives = (JArray)responses["s2c_prison_hero_info_response"]["hero_list"];
                const string Grid = Root + "UIPrison/DragPanel/Panel/Grid";

                session.Click("MainCity_2.0/CityBuild/land12");
                Assert.Equal("Prison Lv.1", Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/build_captive", 60);
                Transform grid = GameObject.Find(Grid).transform;
                Assert.Equal(captives.Count, grid.childCount);
                // The soonest freed comes first.
                Assert.Equal(string.Format(I18N.T("prison_16"), captives[1]["hero_name"]), grid.GetChild(0).Find("lbl_Name").GetComponent<UILabel>().text);
                Assert.Equal(string.Format(I18N.T("prison_16"), captives[0]["hero_name"]), grid.GetChild(1).Find("lbl_Name").GetComponent<UILabel>().text);

                // Release asks first; the server's answer takes the hero off the list.
                session.Click(Grid + "/Item(Clone)/" + captives[1]["hero_id"], 20);
                session.Click("MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Speed/Btn_Speed", 20);
                Assert.True(Notified("prison_22"), "the release is not reported");
                Assert.Equal(1, grid.childCount);
                Assert.Equal(string.Format(I18N.T("prison_16"), captives[0]["hero_name"]), grid.GetChild(0).Find("lbl_Name").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void AnotherLordsCastleOnTheMapListsHisCaptives()
        {
            using (var session = new GameSession("visitor"))
            {
                const string Pop = Root + "UIPrisonPop/DragPanel/Panel/Grid";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Map", 150);
                session.Click("AreaRoot/land253_248", 20);
                if (GameObject.Find(Root + "UIWordPop") != null)
                {
                    session.Click(Root + "UIWordPop/Mask", 20);
                }
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/data");
                session.Click(Root + "UIKingdomPop/CityPop/CityInfo/Btns/btn_SeeSlave", 60);
                // Osric's prison, as the server answers for his castle.
                Transform grid = GameObject.Find(Pop).transform;
                Assert.Equal(2, grid.childCount);
                Assert.Equal(string.Format(I18N.T("prison_16"), "Hakon"), grid.GetChild(0).Find("Lbl_1").GetComponent<UILabel>().text);
                Assert.Equal("4", grid.GetChild(0).Find("IconGroup/lv_Label").GetComponent<UILabel>().text);
                Assert.Equal(string.Format(I18N.T("prison_16"), "Ysolde"), grid.GetChild(1).Find("Lbl_1").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T("prison_14") + ":(RDR)Raider", grid.GetChild(1).Find("Lbl_2").GetComponent<UILabel>().text);
            }
        }

        private static bool Worn(int insId)
        {
            return HeroMgr.Instance.EquipmentGroupInHeroBody[1].Exists(e => e.equip.ins_id == insId);
        }

        [Fact]
        public void AHerosSlotPutsOnAnItemFromTheBagAndTakesItOff()
        {
            using (var session = new GameSession("armorer"))
            {
                const string Page = Root + "UiChangeHeroEquip/";
                session.Click(Root + "UIMainMenu/Top/LeftTopFunction/HeadBase/spr_Head", 60);
                session.Click(List + "1/heroTop/HeroInfoButton", 60);
                // The hero wears the server's sword in the weapon slot.
                Assert.Equal("equip_20002", GameObject.Find(Root + "UIHeroParticularInfo/Right_ItemIcon/IconItem_Right_a/Icon").GetComponent<UISprite>().spriteName);

                // The fifth slot opens at a higher lord level: its own message, no page.
                session.Click(Root + "UIHeroParticularInfo/Left_ItemIcon/IconItem_left_e", 10);
                Assert.True(NotifiedText(string.Format(I18N.T("equip_info_2"), 10)), "no message for a locked slot");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.Ui_ChangeHeroEquip));

                // The helmet slot offers the bag's two helmets.
                session.Click(Root + "UIHeroParticularInfo/Left_ItemIcon/IconItem_left_a", 60);
                // The hero's model steps aside while the slot's page is open.
                Assert.False(GameObject.Find(Root + "UIHeroParticularInfo").transform.Find("modelParent").gameObject.activeSelf, "the model shows over the slot's page");
                Transform offered = GameObject.Find(Page + "TopPart/TopScrollView/UIGrid").transform;
                Assert.Equal(2, offered.childCount);
                Assert.NotNull(offered.Find("20001_1"));
                Assert.NotNull(offered.Find("20003_1"));

                // One above the hero's level: the page's own message, nothing sent.
                session.Click(Page + "TopPart/TopScrollView/UIGrid/20003_1", 5);
                session.Click(Page + "ChangeButton", 10);
                Assert.True(Notified("hero_38"), "no message for an item above the hero's level");

                session.Click(Page + "TopPart/TopScrollView/UIGrid/20001_1", 5);
                // Frames run faster than a loaded machine answers: each step waits for the answer's
                // message (it shows 1.5 s), then for the hero's equipment that the screen reads,
                // which the answer's own refresh brings.
                session.Click(Page + "ChangeButton", 0);
                Assert.True(session.FramesUntil(() => Notified("hero_36")), "the item is not reported on");
                Assert.True(session.FramesUntil(() => Worn(501)), "the item is not put on");

                // The answer's refresh lists the worn item first; picking it turns the button into
                // the take-off. (The page's own pick after the answer is the first entry of the list
                // as it stood before the refresh, in the forge data's order: after an earlier session
                // in the same process emptied that data, the other helmet.)
                session.Click(Page + "TopPart/TopScrollView/UIGrid/20001_1", 5);
                Assert.Equal(I18N.T("hero_35"), Text("UiChangeHeroEquip/ChangeButton/Label"));
                session.Click(Page + "ChangeButton", 0);
                Assert.True(session.FramesUntil(() => Notified("hero_37")), "the item is not reported off");
                Assert.True(session.FramesUntil(() => !Worn(501)), "the item is not taken off");
                Assert.True(Worn(502), "the weapon came off too");
            }
        }

        [Fact]
        public void TheTavernsPostsAppointAHeroToTheGovernorsPost()
        {
            using (var session = new GameSession("appointer"))
            {
                session.Click("MainCity_2.0/CityBuild/land11");
                Assert.Equal("Tavern Lv.1", Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/hero_job", 60);
                // The centre card is the governor's post, open and empty; the next one is still locked.
                Assert.Equal(I18N.T("hero_job_5"), Text("UIHeroJob/Upper/3/nohero/Label"));
                Assert.Equal(I18N.T("hero_job_unlock_2"), Text("UIHeroJob/Upper/2/nohero/Label"));
                Assert.Equal(string.Empty, Text("UIHeroJob/Upper/position/Label_name"));

                // The post offers the heroes with their levels and power; picking one appoints it.
                const string Picker = "UIHeroChangeCommon/DragPanel/Panel/Grid/";
                session.Click(Root + "UIHeroJob/Upper/3", 60);
                Assert.Equal("Aldric", Text(Picker + "1/Lbl_name"));
                Assert.Equal("3", Text(Picker + "1/Icon_picture/Lbl_lv"));
                Assert.EndsWith("340[-]", Text(Picker + "1/Lbl_LV"));
                Assert.Equal("Brienne", Text(Picker + "2/Lbl_name"));
                Assert.Equal("2", Text(Picker + "2/Icon_picture/Lbl_lv"));
                Assert.EndsWith("210[-]", Text(Picker + "2/Lbl_LV"));
                session.Click(Root + Picker + "2", 30);
                Assert.True(Notified("prompt_info_21"), "the appointment is not reported");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_HeroChangeCommon));
                Assert.Equal("Brienne", Text("UIHeroJob/Upper/position/Label_name"));
                Assert.Equal(2, JobDataMgr.Instance.GetCityJob()[1].heroID);

                // The other hero takes the post over.
                session.Click(Root + "UIHeroJob/Upper/3", 60);
                session.Click(Root + Picker + "1", 30);
                Assert.Equal("Aldric", Text("UIHeroJob/Upper/position/Label_name"));
                Assert.Equal(1, JobDataMgr.Instance.GetCityJob()[1].heroID);

                // The hero list names his post.
                session.Click(Root + "UIMainMenu/Top/LeftTopFunction/HeadBase/spr_Head", 60);
                Assert.Equal("Governor", Text(List + "1/heroTop/CoatofarmsGroup/Title"));
            }
        }

        [Fact]
        public void TouchingTheHerosModelOffersTheLooksAndTheBoughtCardChangesIt()
        {
            using (var session = new GameSession("stylist"))
            {
                const string Page = Root + "UIChangeHeroModel/";
                session.Click(Root + "UIMainMenu/Top/LeftTopFunction/HeadBase/spr_Head", 60);
                session.Click(List + "1/heroTop/HeroInfoButton", 60);
                // The model is tapped as the engine sees a touch (the page polls the pointer and
                // casts a ray at the model's collider), not through NGUI's events.
                session.Host.Command("touch " + Root + "UIHeroParticularInfo/modelCollider");
                session.Host.Frames(30);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Change_Hero_Model));
                Assert.Equal("Aldric", Text("UIChangeHeroModel/Heroname/NameLabel"));
                // The hero's own look first, then the others the VIP level allows.
                Transform looks = GameObject.Find(Page + "DragPanel/Panel/grid").transform;
                Assert.Equal(2, looks.childCount);
                Assert.Equal("1", looks.GetChild(0).name);

                session.Click(Page + "DragPanel/Panel/grid/2", 10);
                session.Click(Page + "Bottom_button/Btn", 30);
                // No card in the bag: the popup offers to buy one for its gold price.
                Assert.Equal("500", Text("UIChangeHeroModelPop/Btn_buy/GameObject/Lbl_num"));
                session.Click(Root + "UIChangeHeroModelPop/Btn_buy", 0);
                Assert.True(session.FramesUntil(() => HeroMgr.Instance.heroGroup.Find(h => h.heroID == 1).heroFace == 2), "the hero's look did not change");
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Change_Hero_Model_Pop));
                Assert.NotNull(GameObject.Find(Page + "modelCollider/hero_model_2(Clone)"));
            }
        }
    }
}
