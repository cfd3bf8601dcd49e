using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// Tasks from the main screen: the task line shows the server's done task, claiming it shows
    /// the reward and brings the next task, and the task pages list the server's tasks.
    /// </summary>
    public class TaskTests
    {
        private const string Root = "MainUICamera/UIRoot/Root/";
        private const string Line = Root + "UIMainMenu/Top/HidePartail/Task";

        private static string Label(string path)
        {
            return GameObject.Find(path).GetComponent<UILabel>().text;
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
                Assert.Equal(TaskName(1001), Label(Line + "/1001/lbl_Cont"));
                session.Click(Line, 20);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_TaskReWard));
                Assert.False(DataMgr.Instance.TaskMgr.IsFinished(1001));
                // The server's change notify brings the next task, which the line now shows.
                Assert.Equal(TaskName(1004), Label(Line + "/1004/lbl_Cont"));

                session.Host.Frames(60);
                session.Click(Line);
                session.Click(Root + "UITaskEnter/empire");
                Transform all = GameObject.Find(Root + "UITaskEmpire/TaskPanel/Grid_All").transform;
                Assert.NotNull(all.Find("1/Grid/1002"));
                Assert.NotNull(all.Find("1/Grid/1004"));
                Assert.NotNull(all.Find("2/Grid/1003"));

                // A task not yet done: its page shows the progress and a button that guides, not claims.
                session.Click(Root + "UITaskEmpire/TaskPanel/Grid_All/1/Grid/1002");
                Assert.Equal("1/3", Label(Root + "UITaskDetial/Task/TaskItem/lbl_Count"));
                Assert.Equal(I18N.T("task_15"), Label(Root + "UITaskDetial/Btn_Start/lbl_name"));
            }
        }
    }
}
