using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// Relics from the city's cloister: its relics button opens the worship screen with the relic the
    /// server has in the first slot, the worship's details screen, claiming the worshipped relics'
    /// gold, and changing the worshipped relic for another with the relic seal.
    /// </summary>
    public class RelicTests
    {
        [Fact]
        public void CloistersRelicsButtonShowsTheWorshippedRelicAndItsDetails()
        {
            using (var session = new GameSession("worshipper"))
            {
                for (int i = 0; i < 500 && (DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 4) == null
                    || DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 4).Build == null); i++)
                {
                    session.Host.Frame();
                }
                session.Click("MainCity_2.0/CityBuild/land51");
                Assert.Equal(I18N.T("build_name_10") + " Lv.5", Text(Root + "UITouchPanel/Popup/bm_Build/lbl_Name"));
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/holy", 60);

                const string Worship = Root + "UIRelicsWorship/";
                Assert.Equal(I18N.T("relic_34"), Text(Worship + "Top/Titile_Thesoldiers"));
                // The first slot (open from cloister level 5) holds relic 301: its icon and quality.
                Transform sun = GameObject.Find(Worship + "Mid/relicsWorship/relicsSun").transform;
                Assert.True(sun.Find("icon_active").gameObject.activeSelf, "the first slot shows no relic");
                Assert.Equal(ConfigMgr.Instance.getValue(301, "icon", "relic_attribute"), sun.Find("icon_active/relicsIcon").GetComponent<UISprite>().spriteName);
                Assert.Equal(RelicsDataMgr.Instance.GetQuality("3"), sun.Find("icon_active/box_quality").GetComponent<UISprite>().spriteName);
                // The second slot needs cloister level 10: locked.
                Transform moon = GameObject.Find(Worship + "Mid/relicsWorship/relicsMoon").transform;
                Assert.False(moon.Find("icon_active").gameObject.activeSelf, "the locked slot shows a relic");

                session.Click(Worship + "Bottom/Btn", 30);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Relics_Worship));
                Assert.Equal(I18N.T("relic_26"), Text(Root + "UIRelicsDetails/Top/Titile_Thesoldiers"));
                Assert.Equal(I18N.T("relic_17"), Text(Root + "UIRelicsDetails/DragPanel/Panel/Grid/Info_1(Clone)/Lbl_name"));
            }
        }

        [Fact]
        public void TheWorshippedRelicsGoldIsClaimedFromTheDetails()
        {
            using (var session = new GameSession("relicclaimer"))
            {
                OpenWorship(session);
                session.Click(Root + "UIRelicsWorship/Bottom/Btn", 30);

                // The relics' gold waiting in the city (the city's relic gold attribute) and its hourly rate.
                const string Reward = Root + "UIRelicsDetails/DragPanel/Panel/Grid/Info_2(Clone)/";
                Assert.Equal(string.Format(I18N.T("mail_71"), 20), Text(Reward + "Lbl_1"));
                Assert.Equal(string.Format(I18N.T("relic_20"), 40), Text(Reward + "Lbl_2"));
                session.Click(Reward + "Btn", 30);

                // The server's answer shows what was claimed.
                UIData award = UIMgr.Instance.GetPage(EUIPage.UI_Show_Obtain_Award);
                Assert.True(award != null, "nothing was claimed");
                Assert.Contains(award.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == "+40");
            }
        }

        [Fact]
        public void ChangingTheWorshippedRelicForAnotherTheCityHoldsBuysTheSealAndWorshipsIt()
        {
            using (var session = new GameSession("relicchanger"))
            {
                OpenWorship(session);
                const string Worship = Root + "UIRelicsWorship/Mid/relicsWorship/relicsSun/";
                session.Click(Worship + "circle", 60);

                // The city's relics to choose from: the worshipped Sunstone and the Moonpearl.
                const string Moonpearl = Root + "UIChangeRelicsPreview/Pop/Panel/Grid/Info_Holy(Clone)[2]/";
                string moonpearl = ConfigMgr.Instance.getValue(302, "icon", "relic_attribute");
                Assert.Equal(moonpearl, Player.Host.FindPath(Moonpearl + "Icon").GetComponent<UISprite>().spriteName);
                session.Click(Moonpearl + "Icon_bg", 60);
                session.Click(Root + "UIChangeRelicsPreview/Bottom/Btn", 30);

                // Replacing a worshipped relic takes a seal; with none in the bag it is bought with gold.
                const string Seal = Root + "UIUseChangeRelicsItem/";
                Assert.Equal(I18N.T("item_name_15101"), Text(Seal + "Mid_info/Lbl_name"));
                Assert.Equal(I18N.T("army_details_9") + "0", Text(Seal + "Mid_info/Icon_picture/Lbl_num"));
                Assert.Equal("100", Text(Seal + "Btn_buy/GameObject/Lbl_num"));
                session.Click(Seal + "Btn_buy", 60);

                // The server's worship answer: the Moonpearl in the first slot.
                UserRelicPosInfo first = DataMgr.CurCastleInfo.RelicData.OblationRelics.Find(p => p.relic_pos == 1);
                Assert.Equal(5002u, first.this_id);
                Assert.Equal(moonpearl, GameObject.Find(Worship + "icon_active/relicsIcon").GetComponent<UISprite>().spriteName);
            }
        }

        /// <summary>The city's cloister, then its relics button.</summary>
        static void OpenWorship(GameSession session)
        {
            for (int i = 0; i < 500 && (DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 4) == null
                || DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 4).Build == null); i++)
            {
                session.Host.Frame();
            }
            session.Click("MainCity_2.0/CityBuild/land51");
            session.Click(Root + "UITouchPanel/Popup/BtnRoot/holy", 60);
        }
    }
}
