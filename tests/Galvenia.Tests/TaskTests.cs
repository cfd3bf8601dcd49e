using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// Tasks from the main screen: the task line shows the server's done task, claiming it shows
    /// the reward and brings the next task, and the task pages list the server's tasks; the daily
    /// page's refresh and the empire page's claim.
    /// </summary>
    public class TaskTests
    {
        private const string Line = Root + "UIMainMenu/Top/HidePartail/Task";

        private static GameObject Row(string grid, string row, string part)
        {
            return GameObject.Find(grid + row).transform.Find(part).gameObject;
        }

        private static string TaskName(int id)
        {
            return I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "task_empire"));
        }

        [Fact]
        public void TaskLineClaimsTheDoneTaskAndTheTaskPagesListTheRest()
        {
            using (var session = new GameSession("tasker"))
            {
                // The server's done task stands on the task line, ready to claim.
                Assert.Equal(TaskName(1001), Text(Line + "/1001/lbl_Cont"));
                session.Click(Line, 20);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_TaskReWard));
                Assert.False(DataMgr.Instance.TaskMgr.IsFinished(1001));
                // The server's change notify brings the next task, which the line now shows.
                Assert.Equal(TaskName(1004), Text(Line + "/1004/lbl_Cont"));

                session.Host.Frames(60);
                session.Click(Line);
                session.Click(Root + "UITaskEnter/empire");
                Transform all = GameObject.Find(Root + "UITaskEmpire/TaskPanel/Grid_All").transform;
                Assert.NotNull(all.Find("1/Grid/1002"));
                Assert.NotNull(all.Find("1/Grid/1004"));
                Assert.NotNull(all.Find("2/Grid/1003"));

                // A task not yet done: its page shows the progress and a button that guides, not claims.
                session.Click(Root + "UITaskEmpire/TaskPanel/Grid_All/1/Grid/1002");
                Assert.Equal("1/3", Text(Root + "UITaskDetial/Task/TaskItem/lbl_Count"));
                Assert.Equal(I18N.T("task_15"), Text(Root + "UITaskDetial/Btn_Start/lbl_name"));
                // It leads to the castle, whose upgrade is the way there.
                session.Click(Root + "UITaskDetial/Btn_Start", 90);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_TaskDetial));
                Assert.StartsWith(I18N.T("build_name_1"), Text(Root + "UITouchPanel/Popup/bm_Build/lbl_Name"));
                Assert.True(GameObject.Find(Root + "UITouchPanel/Popup/BtnRoot/upgrade").activeSelf);
                // The guide puts its hand on the upgrade button.
                Assert.Contains(GameObject.Find(Root + "UITouchPanel/Popup/BtnRoot/upgrade").transform.Cast<Transform>(), c => c.name == "Large_Hand(Clone)" && c.gameObject.activeSelf);
            }
        }

        [Fact]
        public void DailyTasksListStartAndClaimFromTheTaskPage()
        {
            using (var session = new GameSession("dailyman"))
            {
                // The line first claims the done main task; then it opens the task page.
                session.Click(Line, 80);
                session.Click(Line);
                session.Click(Root + "UITaskEnter/day");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Daily_Task));
                const string Grid = Root + "UIDailyTask/Mid1/DragPanel/Panel/Grid/";
                Assert.Equal(I18N.T(ConfigMgr.Instance.getValue(2001, "key_name", "task_daily_base")), Text(Grid + "2001/lbl_Name"));
                // Only the done task offers its reward; the others have no claim button.
                Assert.True(Row(Grid, "2002", "BtnReward").activeSelf);
                Assert.False(Row(Grid, "2001", "BtnReward").activeSelf);

                session.Click(Grid + "2002/BtnReward");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Show_Obtain_Award));
                Transform grid = GameObject.Find(Grid.TrimEnd('/')).transform;
                for (int i = 0; i < grid.childCount; i++)
                {
                    Assert.False(grid.GetChild(i).name == "2002" && grid.GetChild(i).gameObject.activeSelf, "the claimed task still shows");
                }

                session.Click(Grid + "2001/BtnStart");
                Assert.Equal(I18N.T(ConfigMgr.Instance.getValue(2001, "key_name", "task_daily_base")),
                    Text(Root + "UIDailyTask/Mid1/Panel/Upper_BG/ProgressBar/lbl_Name"));
                Assert.True(Row(Grid, "2001", "lbl_ING").activeSelf);
                // One task runs at a time: the other's start button is off.
                Assert.False(GameObject.Find(Grid + "2003/BtnStart").GetComponent<UIButton>().isEnabled);

                // Refresh offers the refresh card: none owned, so it is bought and used.
                session.Click(Root + "UIDailyTask/bottom/BG/Btn_Start", 10);
                Transform reload = GameObject.Find(Root + "UIDailyTask").transform.Find("Pop_Reload/TopPanle");
                Assert.Equal(I18N.T("item_name_14301"), reload.Find("Label_Name").GetComponent<UILabel>().text);
                Assert.True(reload.Find("BtnPurchase").gameObject.activeSelf);
                Assert.False(reload.Find("BtnUse").gameObject.activeSelf);
                Assert.Equal("100", reload.Find("BtnPurchase/Bg_Black/Label_Price").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void DailyRefreshBuysTheRefreshCardAndTheServersNewListFollows()
        {
            using (var session = new GameSession("refresher"))
            {
                session.Click(Line, 80);
                session.Click(Line);
                session.Click(Root + "UITaskEnter/day");
                const string Grid = Root + "UIDailyTask/Mid1/DragPanel/Panel/Grid";
                session.Click(Root + "UIDailyTask/bottom/BG/Btn_Start", 10);
                // No card owned: it is bought and used; the server's refresh notify (9006) brings the new list.
                session.Click(Root + "UIDailyTask/Pop_Reload/TopPanle/BtnPurchase", 30);
                Transform grid = GameObject.Find(Grid).transform;
                string[] shown = grid.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.Find("lbl_Name") != null).Select(t => t.name).ToArray();
                Assert.Equal(new[] { "2004", "2005" }, shown);
                Assert.Equal(I18N.T(ConfigMgr.Instance.getValue(2004, "key_name", "task_daily_base")), Text(Grid + "/2004/lbl_Name"));
                Assert.Equal("00:40:00", Text(Grid + "/2005/BtnStart/Time_bg/lbl_Time"));
            }
        }

        [Fact]
        public void EmpireTasksClaimTheDoneTaskFromTheEmpirePage()
        {
            using (var session = new GameSession("emperor"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(Root + "UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/btnTypeItem(Clone)/table/9");
                session.Click(Root + "UITaskEnter/empire");
                const string Panel = Root + "UITaskEmpire/TaskPanel/Grid_All/";
                Assert.Equal(TaskName(1001), Text(Panel + "Finished/Grid/1001/lbl_Name"));
                session.Click(Panel + "Finished/Grid/1001/1001", 40);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_TaskReWard));
                // The server's change notify brings the next task onto the page.
                Assert.Equal(TaskName(1004), Text(Panel + "1/Grid/1004/lbl_Name"));
                Assert.False(DataMgr.Instance.TaskMgr.IsFinished(1001));
                // Back on the task page, the empire row names the new first task.
                session.Click(Root + "UITaskEmpire/Title/btn_Back");
                Assert.Equal(string.Format(I18N.T("task_6"), TaskName(DataMgr.Instance.TaskMgr.GetFirstTask())), Text(Root + "UITaskEnter/empire/des/lbl_des"));
            }
        }

        [Fact]
        public void ADoneTasksDetailsListItsRewardsAndClaimThem()
        {
            using (var session = new GameSession("detailer"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_More");
                session.Click(Root + "UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/btnTypeItem(Clone)/table/9");
                session.Click(Root + "UITaskEnter/empire");
                session.Click(Root + "UITaskEmpire/TaskPanel/Grid_All/Finished/Grid/1001");
                const string Page = Root + "UITaskDetial/";
                Assert.Equal("1/1", Text(Page + "Task/TaskItem/lbl_Count"));
                string[] rewards = GameObject.Find(Page + "RewardGrid/DragPanel/Grid").GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
                Assert.Contains(I18N.T("item_name_10101") + " X 2", rewards);
                Assert.Contains(I18N.T("res_name_food") + " : 500", rewards);
                // The done task's button claims it.
                Assert.Equal(I18N.T("task_11"), Text(Page + "Btn_Start/lbl_name"));
                session.Click(Page + "Btn_Start", 40);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_TaskReWard));
                Assert.False(DataMgr.Instance.TaskMgr.IsFinished(1001));
                Assert.False(GameObject.Find(Root + "UITaskEmpire/TaskPanel/Grid_All").transform.Find("Finished").gameObject.activeSelf);
            }
        }

        [Fact]
        public void ChapterButtonShowsTheChaptersGoalsAndClaimsItsReward()
        {
            // A lord past the first guide (lesson step 410): the chapter button shows.
            using (var session = new GameSession("chapterer", state => ((JArray)state["responses"]["s2c_attr_response_ntf"]["attr"]).Add(new JObject { { "fieldType", ATTR_MSG_TYPE.ATTR_TYPE_LESSON_STEP }, { "int32value", GuideConstants.LastStep } })))
            {
                session.Click(Root + "UIMainMenu/Top/HidePartail/BuffGrid/Btn_Section");
                const string Page = Root + "UiChapterReward/NoSuo/";
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.Ui_Chapter_Reward));
                Assert.Equal(string.Format("{0} {1}", string.Format(I18N.T("chapter_key_1"), 5), I18N.T("chapter_name_5")), Text(Page + "Lbl"));
                // The server's goals: one done and claimed, one at 3 of 5.
                Assert.Contains("3", Text(Page + "chapterTarget/view/Grid/502/Lbl_info"));
                Assert.Contains(I18N.T("chapter_cond_502"), Text(Page + "chapterTarget/view/Grid/502/LblName"));
                // The chapter's reward: 5 of the first item, 1 of the second.
                Assert.Equal("5", Text(Page + "Grid_button/Icon1/lBL"));
                Assert.True(GameObject.Find(Page + "Btn_lingqu").GetComponent<UIButton>().isEnabled);

                session.Click(Page + "Btn_lingqu");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox2));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.Ui_Chapter_Reward));
            }
        }

        [Fact]
        public void AnEmptyTaskAnswerIsNotAskedAgainAndAgain()
        {
            // A lord with no task: the task line asks the server once, and an empty answer ends it.
            using (var session = new GameSession("idler", state => ((JObject)state["responses"]).Remove("s2c_task_response")))
            {
                var logged = CaptureLog();
                session.Host.Frames(200);
                Assert.Equal(0, DataMgr.Instance.TaskMgr.GetFirstTask());
                Assert.True(logged.Count(l => l.Contains("req:MSG_ID_task_request")) <= 1, "the task list was asked again after an empty answer");
            }
        }
    }
}
