using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// The army: the barracks' land opens its pop-up with Train, the training screen lists the kinds
    /// with the city's counts, a kind's cost and time show, training starts the timer on the land.
    /// </summary>
    public class TroopsTests
    {
        private const string Root = "MainUICamera/UIRoot/Root/";
        private const string Training = Root + "UITraining/Mid/";

        private static string Text(string path)
        {
            GameObject go = GameObject.Find(path);
            Assert.True(go != null, "nothing shown at " + path);
            return go.GetComponent<UILabel>().text;
        }

        [Fact]
        public void BarracksTrainsAKindAndItsTimerRuns()
        {
            using (var session = new GameSession("trainer"))
            {
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                Assert.Equal("100", Text(Training + "InfoPan_Train/PanelBg/TypeView/Normal/table/10001/lbl_Num"));
                session.Click(Training + "InfoPan_Train/PanelBg/TypeView/Normal/table/10001", 60);
                Assert.Equal("Swordsman", Text(Training + "Training/FrontPanel/lbl_Name"));
                foreach (string p in new[] { "Training/ResInfo/NumSlider/spr_Input", "Training/ResInfo/Btn_Train/lbl_Time" })
                {
                    GameObject g = GameObject.Find(Training + p);
                    System.Console.WriteLine(p + " " + (g == null ? "none" : (g.GetComponent<UIInput>() != null ? g.GetComponent<UIInput>().value : g.GetComponent<UILabel>().text)));
                }
                Transform grid = GameObject.Find(Training + "Training/ResInfo/GirdRoot/ResGrid").transform;
                Assert.Equal(2, grid.childCount);
                Assert.True(false, Text(Training + "Training/ResInfo/Btn_Train/lbl_Time") + " in=" + GameObject.Find(Training + "Training/ResInfo/NumSlider/spr_Input").GetComponent<UIInput>().value
                    + " " + grid.GetChild(0).Find("lbl_CurNum").GetComponent<UILabel>().text + " " + grid.GetChild(0).Find("lbl_PerNum").GetComponent<UILabel>().text + " " + grid.GetChild(0).Find("lbl_MaxNum").GetComponent<UILabel>().text);
            }
        }
    }
}
