/*
 * Shows the rewards of an empire task as a popup that closes itself two seconds after the last
 * reward arrives. The task id comes from the open argument or from an add_reward event; SetReWard
 * then clones a column from the GridPanel template under RewardPanel and fills it row by row. The
 * seven fixed resources come first, then the items listed in the task's item and number columns.
 * Each entry is made by writing the icon and label of the shared RewardItem template and then
 * cloning it, so the template must be set before every clone.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
/// <summary>
///单个任务完成之后的界面
/// </summary>
/// 

public class UITaskReWard : UIBase
{
    private const float RewardViewTime = 2f;
    private const int cont_colum = 4;

    private readonly string UIAssetName = "TaskReWardUI";
    Transform m_RewardPanel;
    Transform m_GridPanel;
    Transform m_Colone;
    Transform m_GridItem;
    Transform m_Reward_item;
    UISprite m_Icon;
    UILabel m_lbl_Count;

    int Total_Item_Count;
    int _column;

    //请求添加奖励的链表
    Queue<int> m_ReWardList = new Queue<int>();
    /// <summary>
    /// Rows of the column being built; Init_Reward_Item and Init_Prop_Item put each entry into the
    /// row at index _column.
    /// </summary>
    List<Transform> m_Grid_list = new List<Transform>();

    //奖励的属性
    private string[] m_Rew_key = new string[] { "food", "wood", "stone", "iron", "silver", "gold", "exp" };
    /// <summary>
    /// The resource keys map to item_bag ids 1 to 7: key i uses item id i + 1 for its icon and
    /// rarity, and this count matches the length of the key array.
    /// </summary>
    private int m_Rew_Count = 7;

    /// <summary>
    /// 返回
    /// </summary>
    public override void ClickReturnBack()
    {
        //预留功能
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { UIAssetName });
    }


    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(GameEvent.add_reward, OnAddReWard);
        //添加一个怪Task表的info数据的ID
    }

    protected override void fillContent()
    {
        if (HasArg())
        {
            // The open argument is the task id from the task_empire table.
            m_ReWardList.Enqueue(GetArgData<int>());
        }

        //奖励一定会在添加过之后才显示的
        InitFields();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(GameEvent.add_reward, OnAddReWard);
    }

    protected override void afterFillContent()
    {
    }


    /// <summary>
    /// 初始化变量和读表
    /// </summary>
    private void InitFields()
    {
        m_RewardPanel = getChild("RewardPanel");
        m_GridPanel = getChild("GridPanel");
        m_GridItem = getChild("GridItem");
        m_Reward_item = getChild("RewardItem");
        // The icon and label of the RewardItem template are overwritten for each entry just before
        // it is cloned.
        m_Icon = getElement<UISprite>(m_Reward_item.transform, "Icon");
        m_lbl_Count = getElement<UILabel>(m_Reward_item.transform, "lbl_Des");

        // Opening without an argument leaves the queue empty, and Queue.Dequeue throws
        // InvalidOperationException on an empty queue.
        SetReWard(m_ReWardList.Dequeue());
    }


    /// <summary>
    /// 增加一个任务ID,然后设置奖励
    /// </summary>
    /// <param name="_id"></param>
    private void AddReWard(int _id)
    {
        m_ReWardList.Enqueue(_id);
        SetReWard(m_ReWardList.Dequeue());
    }


    /// <summary>
    /// 一个表进来按照不同的类型区分设置奖励显示，进行
    /// 类型添加奖励，不同类型有不同的排列方式
    /// 
    /// </summary>
    /// <param name="_id"></param>
    private void SetReWard(int _id)
    {
        Clear_Pre_Info();
        Init_Reward_Items(_id);

        // Close_UI runs after 2 seconds unless OnAddReWard cancels it first.
        Invoke("Close_UI", 2f);
    }


    /// <summary>
    /// 接收添加奖励的消息
    /// </summary>
    /// <param name="e"></param>
    private void OnAddReWard(CoreEvent<int> e)
    {
        // Cancelling first keeps the earlier close from firing before the new reward has had its
        // own two seconds.
        CancelInvoke("Close_UI");
        AddReWard(e.Data);
    }


    /// <summary>
    /// 清楚之前显示的任务奖励
    /// </summary>
    private void Clear_Pre_Info()
    {
        // Only the row list is emptied, so row indexes for the new column start again at 0.
        m_Grid_list.Clear();
    }

    /// <summary>
    /// 添加4个一组的道具以及资源，其中7个资源是固定的，道具由传入的任务ID的在readme中的id确定
    /// </summary>
    /// <param name="id"></param>
    private void Init_Reward_Items(int id)
    {
        //最初的列数
        _column = 0;
        Total_Item_Count = 0;


        m_Colone = null;


        //克隆出最外面的一个栏
        m_Colone = UnityEngineExtends.InstantiateObj(m_GridPanel);
        UIUsefulTool.SetGridChild(m_Colone, m_RewardPanel, true);


        for (int i = 0; i < m_Rew_Count; i++)
        {
            // A resource gets an entry only when its task_empire value is neither "0" nor empty;
            // e.g. food 500 and wood 0 give a single food entry.
            if (Get_string(id, m_Rew_key[i]) != "0" && Get_string(id, m_Rew_key[i]) != string.Empty)
            {
                // Entry n goes to row n / 4, and a row is appended whenever n / 4 + 1 is at least
                // the row count; e.g. entry 0 adds row 0, entry 1 adds row 1 but still uses row 0,
                // and entry 4 uses row 1 and adds row 2.
                _column = Total_Item_Count / 4;
                if (_column + 1 >= m_Grid_list.Count)
                {
                    Add_Grid();
                }
                Init_Reward_Item(i, id);
                Total_Item_Count++;
            }
        }

        Init_Prop_Items(id);

        // The rows are laid out first and then the column, so the column positions rows that
        // already have their final size.
        for (int i = 0; i < m_Grid_list.Count; i++)
        {
            if (m_Grid_list[i] != null && m_Grid_list[i].GetComponent<UIGrid>() != null)
            {
                m_Grid_list[i].GetComponent<UIGrid>().Reposition();
            }
        }

        //重排列
        m_Colone.GetComponent<UIGrid>().Reposition();

        //挂脚本
        m_Colone.gameObject.AddComponent<ReWardShowItem>().Init(true);   
    }


    /// <summary>
    /// 添加任务奖励的道具
    /// </summary>
    /// <param name="_Taskid">任务id</param>
    private void Init_Prop_Items(int _Taskid)
    {
        // The item and number columns are parallel lists separated by "|"; e.g. item "101|205"
        // with number "3|1" gives item 101 with count 3 and item 205 with count 1.
        string _Prop = Get_string(_Taskid, "item");

        List<int> _datas = new List<int>();
        List<int> _Counts = new List<int>();

        int Prop_id = 0;
        int _Prop_Count = 0;

        if (_Prop != "0" && _Prop != string.Empty)
        {
            if (_Prop.Contains("|"))
            {
                string[] _Props = _Prop.Split('|');
                string[] _Prop_Counts = Get_string(_Taskid, "number").Split('|');
                for (int i = 0; i < _Props.Length; i++)
                {
                    // An id that fails to parse is logged and left out of _datas.
                    if (Int32.TryParse(_Props[i], out Prop_id))
                    {
                        _datas.Add(Prop_id);
                    }
                    else
                    {
                        Log.E("任务奖励道具id== {0} 解析不出来}", _Props[i]);
                    }

                    if (Int32.TryParse(_Prop_Counts[i], out _Prop_Count))
                    {
                        _Counts.Add(_Prop_Count);
                    }
                }
            }
            else
            {
                if (Int32.TryParse(_Prop, out Prop_id))
                {
                    _datas.Add(Prop_id);
                }
                else
                {
                    Log.E("任务奖励道具id {0} 解析不出来}", _Prop);
                }

                if (Int32.TryParse(Get_string(_Taskid, "number"), out _Prop_Count))
                {
                    _Counts.Add(_Prop_Count);
                }
            }
        }


        // Item entries continue the count used by the resources, so they fill the free slots of
        // the last resource row before new rows start.
        for (int i = 0; i < _datas.Count; i++)
        {
            _column = Total_Item_Count / 4;
            if (_column + 1 >= m_Grid_list.Count)
            {
                Add_Grid();
            }
            Init_Prop_Item(_datas[i], _Counts[i]);
            Total_Item_Count++;
        }
    }

    /// <summary>
    /// 添加一行
    /// </summary>
    private void Add_Grid()
    {
        Transform _grid = UnityEngineExtends.InstantiateObj(m_GridItem);
        m_Grid_list.Add(_grid);
        UIUsefulTool.SetGridChild(_grid, m_Colone.transform, true);
    }

    /// <summary>
    /// 添加一个资源进去
    /// </summary>
    private void Init_Reward_Item(int _num, int taskid)
    {
        // _num + 1 is the item_bag id used for the icon and rarity, and m_Rew_key[_num] picks the
        // task_empire value shown as the "+amount" label.
        Init_res(m_Icon, m_lbl_Count, _num + 1, m_Rew_key[_num], taskid);
        Transform temp = UnityEngineExtends.InstantiateObj(m_Reward_item);
        UIUsefulTool.SetGridChild(temp, m_Grid_list[_column].transform, true);
    }

    /// <summary>
    /// 初始化Icon信息 资源
    /// </summary>
    private void Init_res(UISprite _icon, UILabel _lbl, int _id, string _key, int _Tid)
    {
        _icon.spriteName = Get_string_item(_id, "icon_show");
        _lbl.text = string.Format("+{0}", Get_string(_Tid, _key));
        // The frame sprite comes from Utils.GetQ applied to the item's rare value in item_bag.
        _icon.transform.FindChild("bg0").GetComponent<UISprite>().spriteName = Utils.GetQ(Get_string_item(_id, "rare"));
    }

    /// <summary>
    /// 添加一个道具进去
    /// </summary>
    private void Init_Prop_Item(int _id, int _count)
    {
        // Item counts come from the parsed number column, not from the task_empire table.
        Init_item(m_Icon, m_lbl_Count, _id, _count);
        Transform temp = UnityEngineExtends.InstantiateObj(m_Reward_item);
        UIUsefulTool.SetGridChild(temp, m_Grid_list[_column].transform, true);
    }

    /// <summary>
    /// 初始化道具Icon属性
    /// </summary>
    private void Init_item(UISprite _icon, UILabel _lbl, int _id, int _Count)
    {
        _lbl.text = string.Format("+{0}", _Count);
        _icon.spriteName = Get_string_item(_id, "icon");
        _icon.transform.FindChild("bg0").GetComponent<UISprite>().spriteName = Utils.GetQ(Get_string_item(_id, "rare"));
    }

    /// <summary>
    /// 关闭up
    /// </summary>
    private void Close_UI()
    {
        Close();
    }

    /// <summary>
    /// 从给过的name获取读表结果
    /// </summary>
    private string Get_string(int _id, string _key)
    {
        // Every task value is read as a string from the task_empire table.
        return ConfigMgr.Instance.getValue(_id, _key, "task_empire");
    }

    /// <summary>
    /// 获得道具属性
    /// </summary>
    private string Get_string_item(int _id, string _key)
    {
        // Icon, icon_show and rare values are read from the item_bag table.
        return ConfigMgr.Instance.getValue(_id, _key, "item_bag");
    }
}
