/*
 * Opens queued UI pages one at a time. Show adds a page to the will-show queue, and Update opens
 * the next one only when enabled and no queued page is still showing. The page being shown is
 * removed when the UIMgr_OnUIClosing event reports that page, which lets the next one open. Wait
 * parks pages until Start releases them into the queue, and Dispose removes the event listener.
 */
using System.Collections.Generic;

public class UiShower
{
    private readonly Queue<Data> _pagesWillShow;
    private readonly Queue<Data> _pageCurShow;
    private readonly List<Data> _pageWaitShow;

    private bool _enable;

    public UiShower()
    {
        _pagesWillShow = new Queue<Data>();
        _pageCurShow = new Queue<Data>();
        _pageWaitShow = new List<Data>();
        _enable = false;

        EventMgr.Instance.AddEventListener<EUIPage>(EventID.UIMgr_OnUIClosing, OnUiClosed);
    }

    public void Show(EUIPage page, object arg)
    {
        _pagesWillShow.Enqueue(new Data(page, arg));
    }

    public void Wait(EUIPage page, object arg)
    {
        // Duplicates are judged by page plus arg reference equality, so two boxed values that are
        // equal still count as different.
        int i = _pageWaitShow.FindIndex(item => item.page == page && item.arg == arg);

        if (i == -1)
        {
            _pageWaitShow.Add(new Data(page, arg));
        }
        else
        {
            Log.ETag("ui", "repeat page {0}", page);
        }
    }

    public void Start(EUIPage page)
    {
        if (_pageWaitShow.Count == 0)
        {
            return;
        }

        // Releases only the first parked entry for the page; the break stops the loop right after
        // RemoveAt changes the indexes.
        for (int i = 0, iMax = _pageWaitShow.Count; i < iMax; i++)
        {
            Data pageData = _pageWaitShow[i];
            if (pageData.page == page)
            {
                _pageWaitShow.RemoveAt(i);
                Show(pageData.page, pageData.arg);
                break;
            }
        }
    }

    public void SetEnable(bool enable)
    {
        _enable = enable;
    }

    public void Update()
    {
        if (!_enable)
            return;

        // The current-show queue holds at most one entry here, so a page opens only after the
        // previous one has closed.
        if (_pageCurShow.Count == 0 && _pagesWillShow.Count != 0)
        {
            Data dataWillShow = _pagesWillShow.Dequeue();
            _pageCurShow.Enqueue(dataWillShow);

            if (dataWillShow.arg != null)
            {
                UIMgr.Instance.OpenWithObj(dataWillShow.page, dataWillShow.arg);
            }
            else
            {
                UIMgr.Instance.Open(dataWillShow.page);
            }
        }
    }

    public void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<EUIPage>(EventID.UIMgr_OnUIClosing, OnUiClosed);
    }

    void OnUiClosed(CoreEvent<EUIPage> arg)
    {
        if (_pageCurShow.Count == 0)
            return;

        Data curShow = _pageCurShow.Peek();
        // Close events for other pages are ignored.
        if (curShow.page == arg.Data)
        {
            Log.I("ui", "Pop _pageCurShow page {0}", curShow.page);
            _pageCurShow.Dequeue();
        }
    }

    private class Data
    {
        public Data(EUIPage page, object arg)
        {
            this.page = page;
            this.arg = arg;
        }

        public EUIPage page { get; private set; }
        public object arg { get; private set; }
    }
}
