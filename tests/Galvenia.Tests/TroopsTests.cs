using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// The army from the city's lands: the barracks train troops, the armory makes traps, the hospital
    /// heals the wounded, each through its land's pop-up, with what the server sent shown on the screens.
    /// </summary>
    public class TroopsTests
    {
        private const string Root = "MainUICamera/UIRoot/Root/";
        private const string Training = Root + "UITraining/Mid/";
        private const string Kinds = Training + "InfoPan_Train/PanelBg/TypeView/Normal/table/";

        private static string Text(string path)
        {
            GameObject go = GameObject.Find(path);
            Assert.True(go != null, "nothing shown at " + path);
            return go.GetComponent<UILabel>().text;
        }

        private static string Input(string path)
        {
            return GameObject.Find(path).GetComponent<UIInput>().value;
        }

        /// <summary>The cost labels of the training panel, resource by resource: "needed/per unit".</summary>
        private static string Costs()
        {
            Transform grid = GameObject.Find(Training + "Training/ResInfo/GirdRoot/ResGrid").transform;
            string s = string.Empty;
            foreach (Transform cell in grid)
            {
                s += cell.Find("lbl_CurNum").GetComponent<UILabel>().text + "/" + cell.Find("lbl_PerNum").GetComponent<UILabel>().text + " ";
            }
            return s.Trim();
        }

        [Fact]
        public void BarracksShowTheCostOfTwoKindsTrainAndTheTrainedCountInTheArmy()
        {
            using (var session = new GameSession("trainer"))
            {
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                // The kinds with the city's own counts from the server.
                Assert.Equal("Barracks", Text(Root + "UITraining/Top/lbl_Title"));
                Assert.Equal("100", Text(Kinds + "10001/lbl_Num"));
                Assert.Equal("0", Text(Kinds + "10003/lbl_Num"));

                // Swordsmen: 50 food and 50 wood each; 5,000 of each pay for 100, 2 s each.
                session.Click(Kinds + "10001", 60);
                Assert.Equal("Swordsman", Text(Training + "Training/FrontPanel/lbl_Name"));
                Assert.Equal("100", Input(Training + "Training/ResInfo/NumSlider/spr_Input"));
                Assert.Equal("5K/50 5K/50", Costs());
                Assert.Equal("00:03:20", Text(Training + "Training/ResInfo/Btn_Train/lbl_Time"));
                session.Host.Command("type " + Training + "Training/ResInfo/NumSlider/spr_Input 40");
                session.Host.Frames(5);
                Assert.Equal("2K/50 2K/50", Costs());
                Assert.Equal("00:01:20", Text(Training + "Training/ResInfo/Btn_Train/lbl_Time"));

                // Knights need 200 iron each: 1,000 iron pays for 5, and a count above that is held at 5.
                session.Click(Training + "Training/Btn_Return");
                session.Click(Kinds + "10003", 60);
                Assert.Equal("Knight", Text(Training + "Training/FrontPanel/lbl_Name"));
                session.Host.Command("type " + Training + "Training/ResInfo/NumSlider/spr_Input 50");
                session.Host.Frames(5);
                Assert.Equal("5", Input(Training + "Training/ResInfo/NumSlider/spr_Input"));
                Assert.Equal("500/100 1K/200", Costs());

                // Training starts: the screen closes and the barracks' queue runs the server's time.
                session.Click(Training + "Training/ResInfo/Btn_Train", 30);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Training));
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Troop);
                Assert.True(bar != null && bar.IsBusy, "no training on the barracks' queue");
                Assert.Equal(10003, bar.BuyOrUseId);
                Assert.Equal(5, bar.BarCount);
                Assert.Equal(20, bar.Seconds);

                // Back on the barracks' screen, the training shows with its time.
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                Assert.Equal("Training Knight x5", Text(Training + "IsTraining/ProgressBar/lbl_ArmyName"));
                Assert.Equal("00:00:20", Text(Training + "IsTraining/ProgressBar/lbl_Time"));
            }
        }
    }
}
