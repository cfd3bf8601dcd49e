/*
 * Builds the task list page in three parts: a recommended task, a "finished" section whose rows
 * have claim buttons, and one section per task type listing that type's tasks. fillContent builds
 * all three from TaskMgr, and an MSG_UPDATE_TASK event runs the same update steps again. Finished
 * rows and task rows are reused by index where possible, while type sections are destroyed and
 * rebuilt. Each row is named with its task id, and click handlers parse the id back from that name
 * to open the detail panel or request a reward. While this page is open the task entry page is
 * hidden; Dispose shows it again and dispatches MSG_CHANGE_TASK.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITaskEmpire : UIBase
{
    private GameObject m_Reward_item;
    private List<GameObject> list_item;
    private Transform m_Grid_All;

    private Transform m_Rec;
    private Transform m_Rec_item;

    private GameObject m_Finished;
    private Transform m_Finish_Grid;
    private Transform m_Finish_Item;

    private Transform m_TaskGrid_item;
    private Transform m_TaskItem_item;

    /// <summary>
    /// Finished section height is the title plus one item height per finished task: with 3 tasks,
    /// 46 + 92 * 3 = 322.
    /// </summary>
    private readonly int m_Title_Height = 46;
    private readonly int m_Item_Height = 92;

    /// <summary>
    /// Fixed y positions for the Finished section: 313.9 with a recommended task shown, 518.1
    /// without one, and 357.8 when there are no finished tasks.
    /// </summary>
    private float m_finish0_Y = 313.9f;
    private float m_finish1_Y = 518.1f;
    private float m_finish_false = 357.8f;

    /// <summary>
    /// Task types 0 through 21 are checked in TaskDicE, and a section is built only for types that
    /// have tasks.
    /// </summary>
    private int m_Type_Count = 22;
    private List<Transform> m_TaskGO_List = new List<Transform>();

    /// <summary>
    /// Kept in step by index with the children of m_Finish_Grid, so FuncFinishedTask can reuse a
    /// row's cached label and button.
    /// </summary>
    private List<Task_Finished_item_info> List_Finished_Item = new List<Task_Finished_item_info>();
    private BoxCollider m_Bg_Box;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "TaskEmpireUI");
    }

    protected override void addEventListener()
    {
        // Paired with the removal in removeEventListener, so Refresh_Task only runs while the page
        // is registered.
        EventMgr.Instance.AddEventListener<bool>(MessageID.MSG_UPDATE_TASK, Refresh_Task);
    }

    protected override void fillContent()
    {
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(MessageID.MSG_UPDATE_TASK, Refresh_Task);
    }

    protected override void afterFillContent()
    {
        Show_Hide_Page(false);
    }

    public override void Dispose()
    {
        Show_Hide_Page(true);
        // Restores the entry page and broadcasts MSG_CHANGE_TASK with true before the base cleanup
        // runs.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(MessageID.MSG_CHANGE_TASK, true));
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        OnClosePanel();
    }

    private void InitFields()
    {
        getChild("Title/lbl_Title").GetComponent<UILabel>().text = I18N.T("task_2");
        SetButtonClickEvent(getChild("Title/btn_Back").GetComponent<UIButton>(), OnClosePanel);

        m_Reward_item = getChild("RewardItem").gameObject;

        m_Grid_All = getChild("TaskPanel/Grid_All");

        m_TaskGrid_item = getChild("TaskGrid");
        m_TaskGrid_item.SetActive(false);

        m_TaskItem_item = getChild("TaskItem");
        m_TaskItem_item.SetActive(false);

        m_Finished = m_Grid_All.FindChild("Finished").gameObject;
        
        m_Bg_Box = getChild("RewardPanel/Block").GetComponent<BoxCollider>();
        // The blocker is off at start; ButtonClick_GetRew turns it on while a reward request is
        // pending.
        m_Bg_Box.enabled = false;


            // Order matters: Init_Rec positions Finished, InitFinished may override that position
            // when nothing is finished, and InitTask_Type anchors the first type section to
            // Finished.
            Init_Rec();
            InitFinished();
            InitTask_Type();
    }


    //推荐个任务状态
    private void Init_Rec()
    {
        m_Rec = m_Grid_All.FindChild("Recommend");
        m_Rec.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("task_9");
        m_Rec_item = m_Rec.FindChild("TaskItem");
        UIEventListener.Get(m_Rec_item).onClickTransform = ButtonClick_Detial;
        Update_Rec_item();
    }
    private void Update_Rec_item()
    {
        // An id of 0 hides the recommended section and moves Finished up to the other fixed
        // position.
        int t_id = DataMgr.Instance.TaskMgr.GetFirstTask();

        // The row name carries the task id that ButtonClick_Detial parses when the row is clicked.
        m_Rec_item.name = t_id.ToString();

        if (t_id != 0)
        {
            m_Rec.gameObject.SetActive(true);
            Init_item(m_Rec_item, t_id);
            m_Finished.transform.localPosition = new Vector3(0, m_finish0_Y, 0);
        }
        else
        {
            m_Rec.gameObject.SetActive(false);
            m_Finished.transform.localPosition = new Vector3(0, m_finish1_Y, 0);
        }
    }

    //已完成

    private void InitFinished()
    {
        m_Finish_Grid = m_Finished.transform.FindChild("Grid");
        m_Finish_Item = m_Finished.transform.FindChild("item");
        getElement<UILabel>(m_Finish_Item.transform, "Btn_GetRew/lbl_name").text = I18N.T("task_11");
        m_Finish_Item.SetActive(false);
        m_Finished.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("task_10");
        Update_Finished();
    }

    /// <summary>
    /// Callback for ForeachFinishedTask: it refreshes the existing row at this index, or creates a
    /// new row once the grid has fewer children than index + 1.
    /// </summary>
    bool FuncFinishedTask(int taskid, int index)
    {
        if (m_Finish_Grid.childCount > index)
        {
            refresh_F_item(List_Finished_Item[index], taskid);
        }
        else
        {
            Add_F_item(taskid, index);
        }
        return false;
    }

    private void Update_Finished()
    {
        if (DataMgr.Instance.TaskMgr.FinishedTaskCount == 0)
        {
            m_Finished.GetComponent<UIWidget>().height = m_Title_Height;
            m_Finished.SetActive(false);
            m_Finished.transform.localPosition = new Vector3(0, m_finish_false, 0);
        }
        else
        {
            m_Finished.SetActive(true);
            DataMgr.Instance.TaskMgr.ForeachFinishedTask(FuncFinishedTask);
            // Destroys the leftover row objects at positions from the current finished count
            // upward, for when fewer tasks are finished than before.
            Clear_Not_Usefull(DataMgr.Instance.TaskMgr.FinishedTaskCount);
            m_Finished.GetComponent<UIWidget>().height = m_Title_Height + m_Item_Height * DataMgr.Instance.TaskMgr.FinishedTaskCount;
            m_Finish_Grid.GetComponent<UIGrid>().Reposition();
        }
    }

    void refresh_F_item(Task_Finished_item_info info, int _id)
    {
        info._go.name = _id.ToString();
        info._Des.text = I18N.T(Get_string(_id, "key_name"));
        info._Btn.gameObject.name = _id.ToString();
    }

    void Add_F_item(int _id, int _num)
    {
        Transform _go = m_Finish_Item.InstantiateObj();
        UILabel _Des = getElement<UILabel>(_go.transform, "lbl_Name");
        UIButton _Btn = getElement<UIButton>(_go.transform, "Btn_GetRew");

        _go.name = _id.ToString();
        _Btn.gameObject.name = _id.ToString();
        _Des.text = I18N.T(Get_string(_id, "key_name"));

        UIEventListener.Get(_go).onClickTransform = ButtonClick_Detial;
        UIEventListener.Get(_Btn).onClickTransform = ButtonClick_GetRew;

        // Replaces the cached entry at this index if one exists; otherwise appends, keeping list
        // positions equal to grid positions.
        if (List_Finished_Item.Count > _num)
        {
            List_Finished_Item[_num] = new Task_Finished_item_info(_go, _Des, _Btn);
        }
        else
        {
            Task_Finished_item_info _Finish_item = new Task_Finished_item_info(_go, _Des, _Btn);
            List_Finished_Item.Add(_Finish_item);
        }
        UIUsefulTool.SetGridChild(_go, m_Finish_Grid);
    }



    //  按任务类型
    private void InitTask_Type()
    {
        int num = 0;

        // Passing 0 destroys every previous type section, so each refresh rebuilds the sections
        // from scratch.
        Clear_Not_Usefull_T(m_TaskGO_List, 0);
        m_TaskGO_List.Clear();
        for (int i = 0; i < m_Type_Count; i++)
        {
            if (DataMgr.Instance.TaskMgr.TaskDicE.ContainsKey(i) && DataMgr.Instance.TaskMgr.TaskDicE[i].Count > 0)
            {
                Transform _go = m_TaskGrid_item.InstantiateObj();
                m_TaskGO_List.Add(_go);
                _go.name = i.ToString();
                _go.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T(string.Format("task_type_{0}", i));
                UIUsefulTool.SetGridChild(_go, m_Grid_All);
                
                UIWidget widget = _go.transform.GetComponent<UIWidget>();
                // The first section's top is anchored to Finished and each later one to the
                // previous section, so the sections stack under each other and follow Finished
                // when it moves.
                widget.topAnchor.target = null;
                if (num == 0)
                {
                    widget.topAnchor.Set(m_Finished.transform, 0f, 0f);
                }
                else
                {
                    widget.topAnchor.Set(m_TaskGO_List[num - 1].transform, 0f, 0f);
                }
                Transform _child_grid = _go.transform.FindChild("Grid");
                InitTask_item(i, _child_grid);
                // The bottom is anchored to the last task row, so the section grows with its task
                // count; the Count > 0 check ensures that row exists.
                widget.bottomAnchor.Set(_child_grid.GetChild(_child_grid.childCount - 1), 0f, 0f);

                num++;
            }
        }
        // Cancels any pending Disable_Block and drops the blocker right away once the task list is
        // rebuilt.
        CancelInvoke();
        m_Bg_Box.GetComponent<BoxCollider>().enabled = false;
    }

    private void InitTask_item(int _type, Transform _parent)
    {
        for (int i = 0; i < DataMgr.Instance.TaskMgr.TaskDicE[_type].Count; i++)
        {
            if (_parent.childCount > i)
            {
                refresh_T_item(DataMgr.Instance.TaskMgr.TaskDicE[_type][i], _parent.GetChild(i).gameObject);
            }
            else
            {
                Add_T_item(DataMgr.Instance.TaskMgr.TaskDicE[_type][i], _parent);
            }
        }
        _parent.GetComponent<UIGrid>().Reposition();
    }

    void refresh_T_item(int _id, GameObject _go)
    {
        _go.name = _id.ToString();
        Init_item(_go.transform, _id);
    }

    void Add_T_item(int _id, Transform _parent)
    {
        Transform _go = m_TaskItem_item.InstantiateObj();
        _go.name = _id.ToString();
        UIEventListener.Get(_go).onClickTransform = ButtonClick_Detial;
        Init_item(_go.transform, _id);
        UIUsefulTool.SetGridChild(_go, _parent);
    }

    private void Init_item(Transform _item, int _id)
    {
        // Shows two reward icons from main_pic1 and main_pic2, each with a quality frame taken
        // from main_color1 and main_color2 through GetQ.
        _item.FindChild("Icon_ReW0").GetComponent<UISprite>().spriteName = Get_string(_id, "main_pic1");
        _item.FindChild("Icon_ReW0/bg").GetComponent<UISprite>().spriteName =
            Get_string(_id, "main_color1").GetQ();
        _item.FindChild("Icon_ReW1").GetComponent<UISprite>().spriteName = Get_string(_id, "main_pic2");
        _item.FindChild("Icon_ReW1/bg").GetComponent<UISprite>().spriteName =
            Get_string(_id, "main_color2").GetQ();
        _item.FindChild("lbl_Name").GetComponent<UILabel>().text = I18N.T(Get_string(_id, "key_name"));

        // The handler is set again on every refresh, so a reused row uses its new id: a finished
        // task requests its reward, and any other task starts guidance and clears the UI panels.
        UIEventListener.Get(_item.FindChild("Sprite_right")).onClick = () =>
        {
            if (DataMgr.Instance.TaskMgr.IsFinished(_id))
            {
                NetMgr.Instance.UINetMsgTask.Get_Task_Reward_request(_id);
            }
            else
            {
                TaskGuideMgr.Instance.Task_Guid_ByID(_id);
                UIMgr.Instance.ClearUIPanel();
            }                  
        };
    }


    private void Clear_Not_Usefull(int _count)
    {
        if (List_Finished_Item.Count > _count)
        {
            int count = List_Finished_Item.Count;
            // Walks from the last cached row down to index _count, destroying each row object that
            // still exists.
            for (int i = count - 1; i >= _count; i--)
            {
                if (List_Finished_Item[i]._go != null)
                {
                    List_Finished_Item[i]._go.DestroyObj();
                }
            }
        }
    }
    private void Clear_Not_Usefull_T(List<Transform> _list, int _count)
    {
        if (_list.Count > _count)
        {
            for (int i = _count; i < _list.Count; i++)
            {
                _list[i].DestroyObj();
            }
        }
    }

    private void Refresh_Task(CoreEvent<bool> e)
    {
        Update_Rec_item();
        Update_Finished();
        InitTask_Type();
    }
    private void ButtonClick_Detial(Transform go)
    {
        // The row name is the task id given when the row was built; int.Parse throws if the name
        // is not numeric.
        int id = int.Parse(go.name);
        UIMgr.Instance.OpenWithInt(EUIPage.UI_TaskDetial, id);
    }
    private void ButtonClick_GetRew(Transform go)
    {
        // Blocks input while the reward request is pending; the block is lifted after 5 seconds by
        // Disable_Block or sooner by the next InitTask_Type.
        m_Bg_Box.GetComponent<BoxCollider>().enabled = true;
        int id = int.Parse(go.name);
        NetMgr.Instance.UINetMsgTask.Get_Task_Reward_request(id);
        Invoke("Disable_Block", 5);
    }

    private void Disable_Block()
    {
        m_Bg_Box.GetComponent<BoxCollider>().enabled = false;
    }

    private void OnClosePanel()
    {
        Close();
    }

    void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_TaskEnter);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_TaskEnter);
        }
    }

    string Get_string(int _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "task_empire");
    }
    string Get_string_item(int _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "item_bag");
    }
}

/// <summary>
/// Holds a finished row's root transform, name label and claim button, so a refresh can update the
/// row without searching for its children again.
/// </summary>
public class Task_Finished_item_info
{
    public Transform _go;
    public UILabel _Des;
    public UIButton _Btn;

    public Task_Finished_item_info(Transform _g, UILabel _d, UIButton _b)
    {
        _go = _g;
        _Des = _d;
        _Btn = _b;
    }

}
