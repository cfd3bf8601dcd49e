/*
 * Shows a reward popup for a list of items and closes it after two seconds. Lists arrive as the
 * open argument or through ADD_ReWard events, and both paths go through a queue into SetReWard.
 * Each display clones a column container, adds one row per four items, and fills each row with
 * RewardItem copies holding a copy of the UI_SceneTag page's MaterialIcon. A new event cancels the
 * pending close and shows the new list, so the two-second window restarts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UICommonReWard : UIBase
{

    #region  属性数据
    private Transform m_RewardPanel;
    private Transform m_GridPanel;
    private Transform m_Colone;
    private Transform m_GridItem;
    private Transform m_Reward_item;
    private UILabel m_lbl_Count;
    private Transform m_Icon_item;
    private int _column;

    private const float RewardViewTime = 2f; //奖励展示时间
    private const int cont_colum = 4;

    private List<Transform> m_Grid_list = new List<Transform>();

    private readonly string UIAssetName = "CommonReWardUI";
    #endregion

    /// <summary>
    /// Lists wait here until shown; fillContent queues the open argument and InitFields takes it
    /// out.
    /// </summary>
    private Queue<List<Materialitem>> m_ReWardList = new Queue<List<Materialitem>>();

    public UICommonReWard()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<List<Materialitem>>(EventMgr.EventType.ADD_ReWard, OnAddReWard);
    }

    protected override void fillContent()
    {
        // The argument is queued before InitFields, which dequeues it.
        if (HasArg())
        {
            m_ReWardList.Enqueue(GetArgData<List<Materialitem>>());
        }
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<Materialitem>>(EventMgr.EventType.ADD_ReWard, OnAddReWard);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void InitFields()
    {
        m_RewardPanel = getChild("RewardPanel");
        m_GridPanel = getChild("GridPanel");
        m_GridItem = getChild("GridItem");
        m_Reward_item = getChild("RewardItem");
        m_lbl_Count = getElement<UILabel>(m_Reward_item.transform, "lbl_Des");

        // The icon template comes from the UI_SceneTag page. If it is not found, the method logs
        // and returns before anything is shown.
        m_Icon_item = UIMgr.Instance.GetPage(EUIPage.UI_SceneTag).UIGo.transform.FindChild("MaterialIcon");
        if (m_Icon_item == null)
        {
            Log.E("没有找到icon");
            return;
        }

        // Expects fillContent to have queued a list; Dequeue on an empty Queue throws
        // InvalidOperationException.
        SetReWard(m_ReWardList.Dequeue());
    }

    /// <summary>
    /// 添加新奖品
    /// </summary>
    private void AddReWard(List<Materialitem> _materias)
    {
        m_ReWardList.Enqueue(_materias);
        // Shows the oldest waiting list, which is the new one when nothing else is queued.
        SetReWard(m_ReWardList.Dequeue());
    }

    private void SetReWard(List<Materialitem> _materias)
    {
        Clear_Pre_Info();
        Init_Reward_Items(_materias);
        // The close is scheduled by method name; OnAddReWard cancels it, so each new reward gets
        // its own full RewardViewTime.
        Invoke("Close_UI", RewardViewTime);
    }

    /// <summary>
    /// 添加奖品监听
    /// </summary>
    /// <param name="e"></param>
    private void OnAddReWard(CoreEvent<List<Materialitem>> e)
    {
        CancelInvoke("Close_UI");
        AddReWard(e.Data);
    }

    /// <summary>
    /// 清除
    /// </summary>
    private void Clear_Pre_Info()
    {
        //移除上次记录
        m_Grid_list.Clear();
    }

    /// <summary>
    /// 展示
    /// </summary>
    /// <param name="_materias"></param>
    private void Init_Reward_Items(List<Materialitem> _materias)
    {
        _column = 0;
        m_Colone = null;
        // A fresh column container is built under RewardPanel for every display.
        m_Colone = m_GridPanel.InstantiateObj();
        UIUsefulTool.SetGridChild(m_Colone, m_RewardPanel.transform, true);

        for (int i = 0; i < _materias.Count; i++)
        {
            // Row index at four items per row: items 0–3 go to row 0 and items 4–7 to row 1. A row
            // is added before indexing, so m_Grid_list[_column] exists when Init_Reward_Item uses
            // it.
            _column = i / cont_colum;
            if (_column + 1 >= m_Grid_list.Count)
            {
                Add_Grid();
            }

            Init_Reward_Item(_materias[i]);
        }

        //更新布局
        for (int i = 0; i < m_Grid_list.Count; i++)
        {
            if (m_Grid_list[i] != null && m_Grid_list[i].GetComponent<UIGrid>() != null)
            {
                // Rows are laid out first so that the column's own Reposition sees their final
                // sizes.
                m_Grid_list[i].GetComponent<UIGrid>().Reposition();
            }
        }
        m_Colone.GetComponent<UIGrid>().Reposition();
        m_Colone.gameObject.AddComponent<ReWardShowItem>().Init(true);
    }

    /// <summary>
    /// 添加组件
    /// </summary>
    private void Add_Grid()
    {
        Transform lineGrid = m_GridItem.InstantiateObj();
        m_Grid_list.Add(lineGrid);
        UIUsefulTool.SetGridChild(lineGrid, m_Colone.transform, true);
    }

    /// <summary>
    /// 初始化奖励
    /// </summary>
    /// <param name="_info"></param>
    private void Init_Reward_Item(Materialitem _info)
    {
        // The label sits on the RewardItem template and is set before cloning, so each copy keeps
        // its own count; "N0" adds group separators, so 12345 becomes "12,345" in the current
        // culture.
        m_lbl_Count.text = _info.count.ToString("N0");

        Transform reward_item = m_Reward_item.InstantiateObj();
        Transform icon_item = m_Icon_item.InstantiateObj();

        icon_item.gameObject.AddComponent<UIRewardIcon>().Init_Icon(_info);

        UIUsefulTool.SetGridChild(icon_item, reward_item.transform, true);
        UIUsefulTool.SetGridChild(reward_item, m_Grid_list[_column].transform, true);
    }

    /// <summary>
    /// 关闭ui
    /// </summary>
    private void Close_UI()
    {
        Close();
    }

    public override void ClickReturnBack()
    {
    }
}
