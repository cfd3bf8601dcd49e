using System.Linq;
using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// The magic tower's cards from the more menu: a card's upgrade, the ready slots, the tower's
    /// skills, the magic buff list and the workshop.
    /// </summary>
    public class MagicTests
    {
        private const string Root = "MainUICamera/UIRoot/Root/";
        private const string Front = "MainUICamera/UIRoot/FrontRoot/";
        private const string More = Root + "UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/btnTypeItem(Clone)/table/";
        private const string Cards = Root + "UIMagicCards/CardGrid/CardPanel/Grid_All/SearchItem0/";

        private static string Text(string path)
        {
            GameObject go = GameObject.Find(path.StartsWith("MainUICamera") ? path : Root + path);
            Assert.True(go != null, "nothing shown at " + path);
            return go.GetComponent<UILabel>().text;
        }

        private static void Dump(string path)
        {
            GameObject go = GameObject.Find(path);
            System.Console.WriteLine("DUMP " + path + (go == null ? " none" : "\n" + string.Join("\n", go.GetComponentsInChildren<UILabel>(true).Select(l => l.transform.parent.name + "/" + l.name + "=" + l.text))));
        }

        private static void OpenCards(GameSession session)
        {
            session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
            session.Click(More + "20", 60);
        }

        [Fact]
        public void TappingACardOpensItsUpgradeAndUpgradesItWhileItsPiecesAndDustLast()
        {
            using (var session = new GameSession("mage"))
            {
                OpenCards(session);
                // The tapped card's big copy opens the upgrade: one piece of one, 15 dust of 10.
                session.Click(Cards + "item0/1001", 60);
                const string Up = Front + "UICardsUpGrade/";
                Assert.Equal("[00F600]1/1[-]", Text(Up + "MagicLevel/ResCount/lbl_Count"));
                Assert.Equal("[00F600]15/10[-]", Text(Up + "MagicLevel/StarsCount/lbl_Count"));
                session.Click(Up + "btn_Upgrade0");
                Assert.Equal("[D4AC8C]1[-] [00F600](+1)[-]", Text(Up + "UpdateInfo/CardLevel/lbl_count"));
                session.Click(Up + "btn_Upgrade1", 90);
                Assert.Equal(2, DataMgr.Instance.Dic_MagicSkill_Info[1001]);
                // Level 2 needs two pieces and the one was spent: the count shows red and the
                // second page's upgrade stays disabled, so nothing more is sent.
                Assert.Equal("[FF2200]0/2[-]", Text(Up + "MagicLevel/ResCount/lbl_Count"));
                session.Click(Up + "btn_Upgrade0");
                Assert.False(GameObject.Find(Up + "btn_Upgrade1").GetComponent<UIButton>().isEnabled);
                session.Click(Up + "btn_Upgrade1", 90);
                Assert.Equal(2, DataMgr.Instance.Dic_MagicSkill_Info[1001]);
            }
        }
    }
}
