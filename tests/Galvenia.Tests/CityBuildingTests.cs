using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The city's buildings: the player taps the castle's land, its pop-up opens with the upgrade
    /// button, the upgrade page shows the next level's needs, and the upgrade starts the build.
    /// </summary>
    public class CityBuildingTests
    {
        private const string Root = "MainUICamera/UIRoot/Root/";
        // The building queue's timer in the main screen's list of the city's queues.
        private const string Queue = Root + "UIMainMenu/TimeBarList/Grid/Building/root/Lbl_num";

        [Fact]
        public void TappingTheCastleAndUpgradingStartsItsBuildTimer()
        {
            using (var session = new GameSession("builder"))
            {
                // The city's lands come with the server's buildings.
                for (int i = 0; i < 500 && (DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 1) == null
                    || DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 1).Build == null); i++)
                {
                    session.Host.Frame();
                }
                CityBuildInfo castle = DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 1).Build;
                Assert.Equal(101, castle.BuildID);
                Assert.Equal(1, castle.BuildLv);

                // The tap on the land opens the building's pop-up with its name, level and upgrade.
                session.Click("MainCity_2.0/CityBuild/land1");
                Assert.Equal("Castle Lv.1", Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
                Assert.Equal("Upgrade", Text("UITouchPanel/Popup/BtnRoot/upgrade/lbl_Name"));

                // The upgrade page: level of max level, the next level's time.
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                Assert.Null(GameObject.Find(Root + "UITouchPanel"));
                Assert.Equal("1/2", Text("UIBuildingPop/Build/Lab_BuildLV"));
                Assert.Equal("Upgrade", Text("UIBuildingPop/Build/CanBuild/btn_Build/Label"));
                Assert.Equal(UIUsefulTool.FormatTimeStr(60), Text("UIBuildingPop/Build/CanBuild/TimeView/lbl_OrgTNum"));

                // The upgrade request's answer: the castle is upgrading to level 2 on the build timer.
                session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_Build", 60);
                Assert.Null(GameObject.Find(Root + "UIBuildingPop"));
                castle = DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 1).Build;
                Assert.Equal(102, castle.BuildID);
                Assert.Equal(2, castle.BuildLv);
                Assert.Equal(buildState.updating, castle.State);
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building);
                Assert.NotNull(bar);
                Assert.True(bar.IsBusy);
                Assert.Equal(60, bar.Seconds);
                Assert.Same(castle, bar.BuildInfo);
            }
        }

        [Fact]
        public void TheFarmsUpgradeEndsOnTimeAndItsTimerLeavesTheList()
        {
            using (var session = new GameSession("farmhand"))
            {
                Assert.True(session.FramesUntil(() => DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5) != null
                    && DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5).Build != null, 500));
                session.Click("MainCity_2.0/CityBuild/land5");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/upgrade");
                session.Click(Root + "UIBuildingPop/Build/CanBuild/btn_Build", 60);
                CityBuildInfo farm = DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5).Build;
                Assert.Equal(buildState.updating, farm.State);
                Assert.InRange(System.TimeSpan.Parse(Text(Queue)).TotalSeconds, 0, 5);
                // Within the free limit the code shows the queue as free.
                Assert.Equal("btn_free", GameObject.Find(Root + "UIMainMenu/TimeBarList/Grid/Building/root/Btn").GetComponent<UIButton>().normalSprite);

                // Untouched, the build ends on its time: the server's end-of-work notify.
                Assert.True(session.FramesUntil(() => DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5).Build.State == buildState.normal, 20000),
                    "the build did not end");
                Assert.Equal(2002, DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, 5).Build.BuildID);
                Assert.Equal(I18N.T("progressbar_state_1"), Text(Queue));
                Assert.Null(GameObject.Find("MainUICamera/UIRoot/SceneTag/CityLvTag/progress_5"));
                session.Click("MainCity_2.0/CityBuild/land5");
                Assert.Equal("Farm Lv.2", Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
            }
        }
    }
}
