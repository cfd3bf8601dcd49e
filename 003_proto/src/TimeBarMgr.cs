using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The main screen's list of the city's time queues: each bar of the city, in SortCityTimebar's
/// order, shown through BaseBar.Show in a row of the bar prefab (only a shown bar ticks). A row
/// goes when its bar is destroyed; the list folds when a bar's button asks (AutoHideBarList) and
/// its switch button opens or folds it.
/// </summary>
public class TimeBarMgr : MonoBehaviour
{
    private const string BarItem = "TimeBarItem";

    /// <summary>
    /// The rows' parent.
    /// </summary>
    public UIGrid Grid;

    public UIButton BtnSwitch;

    private GameObject _barItem;

    void Awake()
    {
        EventMgr.Instance.AddEventListener<BaseBar>(EventID.HandleProgressbar, OnHandleProgressbar);
        EventMgr.Instance.AddEventListener<bool>(UIEventType.RefreshTimeQueue, OnRefreshTimeQueue);
        EventMgr.Instance.AddEventListener<BaseBar>(CoreEvent.DestroyBar, OnDestroyBar);
        EventMgr.Instance.AddEventListener<bool>(CoreEvent.AutoHideBarList, OnAutoHideBarList);
    }

    void Start()
    {
        UIEventListener.Get(BtnSwitch).onClick = OnClickSwitch;
        AssetsMgr.Instance.GetAsset(OnBarItemLoaded, "ui.ab", BarItem);
    }

    void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener<BaseBar>(EventID.HandleProgressbar, OnHandleProgressbar);
        EventMgr.Instance.RemoveEventListener<bool>(UIEventType.RefreshTimeQueue, OnRefreshTimeQueue);
        EventMgr.Instance.RemoveEventListener<BaseBar>(CoreEvent.DestroyBar, OnDestroyBar);
        EventMgr.Instance.RemoveEventListener<bool>(CoreEvent.AutoHideBarList, OnAutoHideBarList);
    }

    /// <summary>
    /// The loaded row is kept inactive under the list as the template of every row.
    /// </summary>
    private void OnBarItemLoaded(List<GameObject> gos)
    {
        if (gos.Count < 1)
        {
            return;
        }
        _barItem = gos[0];
        _barItem.transform.SetParent(transform, false);
        _barItem.SetActive(false);
        Refresh();
    }

    // Every new time bar (building, land, the login's time queue, marches) is raised under
    // HandleProgressbar; it joins its city's time queue. A queue keeps one bar (a finished one
    // is reset to idle): a new bar for a queue the city holds passes its data to the held bar
    // (BarShow, which refreshes its row) and is dropped.
    private void OnHandleProgressbar(CoreEvent<BaseBar> e)
    {
        BaseBar held = e.Data == null ? null : DataMgr.Instance.GetCityBarByGuid(e.Data.BarId);
        if (held != null && !DataMgr.Instance.AllBars.Contains(e.Data))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(CoreEvent.BarShow, e.Data));
            e.Data.Dispose();
            DataMgr.Instance.AddCityTimeQueue(held);
            return;
        }
        DataMgr.Instance.AddCityTimeQueue(e.Data);
    }

    private void OnRefreshTimeQueue(CoreEvent<bool> e)
    {
        Refresh();
    }

    /// <summary>
    /// Shows each bar of the city that has no row yet and puts the rows in the bars' order.
    /// </summary>
    private void Refresh()
    {
        if (_barItem == null)
        {
            return;
        }
        int index = 0;
        List<BaseBar> bars = DataMgr.Instance.SortCityTimebar(DataMgr.CCastleGuid);
        for (int i = 0; i < bars.Count; i++)
        {
            BaseBar bar = bars[i];
            if (bar.CGuID != DataMgr.CCastleGuid || !bar.ShowInUi)
            {
                continue;
            }
            if (!bar.transform)
            {
                GameObject row = Instantiate(_barItem) as GameObject;
                row.transform.SetParent(Grid.transform, false);
                row.SetActive(true);
                bar.LblCate = row.transform.FindChild("root/Lbl_cate").GetComponent<UILabel>();
                bar.Show(row.transform);
            }
            bar.transform.SetSiblingIndex(index++);
        }
        Grid.Reposition();
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventConstant.Event_TimeBarMgr_UpdateMagic_View, DataMgr.CCastleGuid));
    }

    private void OnDestroyBar(CoreEvent<BaseBar> e)
    {
        if (e.Data.transform)
        {
            Destroy(e.Data.transform.gameObject);
            Grid.Reposition();
        }
    }

    private void OnClickSwitch()
    {
        Grid.gameObject.SetActive(!Grid.gameObject.activeSelf);
    }

    private void OnAutoHideBarList(CoreEvent<bool> e)
    {
        Grid.gameObject.SetActive(e.Data);
    }
}
