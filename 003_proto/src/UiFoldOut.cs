/*
 * Builds and runs a fold-out menu of activity or benefit buttons whose background widget animates
 * open and closed, and keeps each button's label and red-dot badge up to date. UiFoldOut finds the
 * button children under "btnPanel/bg" and hands them to UiFoldOutToggle, which wraps each in an
 * Item tagged with an ActItem (group plus child index). Show and hide requests go through ShowBtn,
 * which re-chains the visible buttons' anchors from right to left. Start arms DoUpdate to widen
 * the background, and Close makes it shrink and then hide. Red-dot changes arrive as
 * OnGameActRedPointChanged events, which both the fold-out total badge and every Item listen to.
 * Initial fires one such event per button.
 */
using System.Collections.Generic;
using UnityEngine;

public class UiFoldOut : UiComponent
{
    public const int ShowAsk = 1;
    public const int ShowLimitAct = 2;
    public const int ShowWonderAct = 3;
    public const int ShowNewServerAct = 4;

    public const int HideAsk = 5;
    public const int HideLimitAct = 6;
    public const int HideWonderAct = 7;
    public const int HideNewServerAct = 8;

    public const int ShowLiveNessBene = 9;
    public const int ShowGrowthFundBene = 10;
    public const int ShowGiftShopBene = 11;
    public const int HideLiveNessBene = 12;
    public const int HideGrowthFundBene = 13;
    public const int HideGiftShopBene = 14;

    private readonly UIWidget _bg;
    private readonly Transform _btns;
    private readonly Transform _panel;
     
    private readonly float _dur;
    private float _cur;
    private bool _start;

    private float _from;
    private float _to;

    private bool _isReadyOver;
    private readonly Transform _mask;

    private readonly UiFoldOutToggle _uiFoldOutToggle;
    private readonly ActType _actType;
    private readonly Transform _totalRedPoint;

    /// <summary>
    /// Only ActType.Act and ActType.Benefit have a total badge, so for any other group
    /// _totalRedPoint stays null.
    /// </summary>
    public UiFoldOut(Transform trans, ActType actTye, float duration) : base(trans)
    {
        _dur = duration;
        _cur = 0f;
        _actType = actTye;

        switch (actTye)
        {
            case ActType.Act:
                _totalRedPoint = GetChild("btnPanel/btn_limitActivit/redTips");
                _totalRedPoint.SetActive(false);
                break;
            case ActType.Benefit:
                _totalRedPoint = GetChild("btnPanel/btn_benefits/redTips");
                _totalRedPoint.SetActive(false);
                break;
        }

        // Dispose removes this listener, so Dispose must run before the object is dropped or the
        // handler keeps firing.
        EventMgr.Instance.AddEventListener<GameActType>(EventId.OnGameActRedPointChanged, OnGameActTypeRedPointChanged);

        _bg = GetElement<UIWidget>(trans, "btnPanel/bg");
        // _btns is the same "btnPanel/bg" node as _bg, so the background widget is also the parent
        // of the buttons.
        _btns = GetChild(trans, "btnPanel/bg");
        _mask = GetChild("panel/mask");
        _panel = GetChild("panel");

        var childs = new Transform[_btns.childCount];
        // The first child of btnPanel becomes the anchor target for the rightmost visible button
        // in UiFoldOutToggle.ShowRightAlign.
        var defaultParent = _btns.parent.GetChild(0);
        // Children are kept in sibling order, because the position i becomes the ActItem index
        // that ToGameActType maps to a GameActType.
        for (int i = 0, l = _btns.childCount; i < l; i++)
        {
            var child = _btns.GetChild(i);
            childs[i] = child;
        }

        _uiFoldOutToggle = new UiFoldOutToggle(this, childs, actTye, defaultParent, UiFoldOutToggle.Right);
    }

    public bool HasOpen
    {
        // True while the background is active; ShowPanel(false) at the end of a close animation
        // makes this false.
        get { return _bg && _bg.gameObject.activeSelf; }
    }

    public override void Dispose()
    {
        base.Dispose();
        EventMgr.Instance.RemoveEventListener<GameActType>(EventId.OnGameActRedPointChanged, OnGameActTypeRedPointChanged);
    }

    /// <summary>
    /// Refreshes the total badge only for events in this fold-out's group. A Benefit fold-out
    /// ignores Act events and an Act fold-out ignores Benefit events, while types in neither list
    /// fall through and refresh the badge too. The badge shows when DataMgr reports a count above
    /// zero for the whole group.
    /// </summary>
    private void OnGameActTypeRedPointChanged(CoreEvent<GameActType> actTpe)
    {
        switch (actTpe.Data)
        {
            case GameActType.GrowthFund:
            case GameActType.LiveNess:
            case GameActType.GiftShop:
                if (_actType != ActType.Benefit)
                {
                    return;
                }

                break;
            case GameActType.NewServer:
            case GameActType.WonderFul:
            case GameActType.Limit:
            case GameActType.Ask:
                if (_actType != ActType.Act)
                {
                    return;
                }

                break;
        }

        var actCount = DataMgr.Instance.GetActCount(_actType);
        _totalRedPoint.SetActive(actCount > 0);
    }

    /// <summary>
    /// Fires one red-point event per button child so that every Item sets its label and tip and the
    /// total badge is recomputed. Call it after construction, once the data it reads is ready.
    /// </summary>
    public void Initial()
    {
        for (int i = 0, l = _btns.childCount; i < l; i++)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<GameActType>(EventId.OnGameActRedPointChanged,
                new ActItem(_actType, i).ToGameActType()));
        }
    }

    private void DragMask()
    {
        Close();
    }

    private void ClickMask()
    {
        Close();
    }

    /// <summary>
    /// Returns the target background width from how many button children are active. Each extra
    /// button adds 70, starting at 190 for one, so three visible buttons give 330. Zero or more
    /// than four visible buttons give 0.
    /// </summary>
    private int Width
    {
        get
        {
            var ret = 0;
            var showItemCnt = 0;
            for (int j = _btns.childCount, i = 0; i < j; i++)
            {
                if (_btns == null)
                {
                    // 有可能多次执行，该部分被提前释放
                    continue;
                }
                var obj = _btns.GetChild(i);
                if (obj && obj.gameObject.activeSelf)
                {
                    showItemCnt++;
                }
            }

            switch (showItemCnt)
            {
                case 1:
                    ret = 190;
                    break;
                case 2:
                    ret = 260;
                    break;
                case 3:
                    ret = 330;
                    break;
                case 4:
                    ret = 400;
                    break;
            }
            return ret;
        }
    }

    /// <summary>
    /// Removes the mask click handler so that another click cannot restart the close. _isReadyOver
    /// then makes DoUpdate shrink the background and hide the panel. Start resets _cur and calls
    /// ShowPanel(true) first, so the panel is shown while it shrinks.
    /// </summary>
    public void Close()
    {
        UIEventListener.Get(_mask).onClick = null;
        _isReadyOver = true;
        Start(_to, _from);
    }

    /// <summary>
    /// Runs each frame once Start has set _start. _from and _to are not read here; the direction
    /// comes only from _isReadyOver.
    /// </summary>
    protected override void DoUpdate(double deltaTime)
    {
        if (!_start)
            return;

        if (Trans == null || !Trans.gameObject.activeSelf)
            return;

        base.DoUpdate(deltaTime);

        var width = Width;

        // The lerp runs only while _cur is at most 60% of _dur, so the lerp factor never goes past
        // about 0.6. For example, opening with width 330 grows to about 198, and the else branch
        // then snaps it to 330.
        if (_cur <= _dur * 0.6)
        {
            if (_isReadyOver)
            {
                // Closing lerps from the full width down to 0 over the same window.
                _bg.width = Mathf.RoundToInt(Mathf.Lerp(width, 0, _cur / _dur));
            }
            else
            {
                _bg.width = Mathf.RoundToInt(Mathf.Lerp(0, width, _cur / _dur));
            }

            // Time is advanced with Unity's Time.deltaTime, not with the deltaTime argument.
            _cur += Time.deltaTime;
        }
        else
        {
            if (_isReadyOver)
            {
                // The close finishes by hiding both the background and the panel, and clears
                // _isReadyOver so that the next Start opens. The else branch then runs every frame
                // until Stop is called.
                ShowPanel(false);
                _isReadyOver = false;
            }
            else
            {
                _bg.width = width;

                // The mask is made clickable only after the open animation is past its window, so
                // a tap on it closes the menu.
                UIEventListener.Get(_mask).onClick = ClickMask;
                UIEventListener.Get(_mask).onDragStart = DragMask;
            }
        }
    }

    /// <summary>
    /// Each object is touched only when its active state differs from the one asked for, and a
    /// destroyed widget is skipped.
    /// </summary>
    private void ShowPanel(bool show)
    {
        if (_bg && _bg.gameObject.activeSelf != show)
        {
            _bg.gameObject.SetActive(show);
        }

        if (_panel && _panel.gameObject.activeSelf != show)
        {
            _panel.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// Does nothing if the root transform is gone; otherwise it restarts the timer from 0 and makes
    /// the panel visible.
    /// </summary>
    public void Start(float from, float to = 0f)
    {
        if (Trans == null)
            return;

        Reset();

        ShowPanel(true);

        _start = true;
        _from = from;
        _to = to;
    }

    public void Stop()
    {
        _start = false;
    }

    public void Reset()
    {
        _cur = 0;
    }

    /// <summary>
    /// Reports all buttons hidden when the toggle is missing (after logging), and likewise when it
    /// has no items.
    /// </summary>
    private bool IsAllHide
    {
        get
        {
            var isAllHide = true;

            if (_uiFoldOutToggle == null)
            {
                Log.ETag("build", "_uiFoldOutToggle is null");
                return true;
            }

            isAllHide = _uiFoldOutToggle.IsAllHide();

            return isAllHide;
        }
    }

    /// <summary>
    /// ret is true only when the toggle actually changed a button. If it did, the whole fold-out is
    /// hidden once no button is left visible; otherwise it is shown and an
    /// OnChangeRightTopButtonStatus event naming three game act types is sent. Returns false when
    /// the button is not found or is already in the state asked for.
    /// </summary>
    public bool ShowBtn(ActType actType, int index, bool show)
    {
        var ret = show ? _uiFoldOutToggle.Show(actType, index) : _uiFoldOutToggle.Hide(actType, index);

        if (ret)
        {
            if (IsAllHide)
            {
                Hide();
            }
            else
            {
                Show();
                EventMgr.Instance.DispatchEvent(new CoreEvent<List<GameActType>>(EventId.OnChangeRightTopButtonStatus,
                    new List<GameActType>()
                    {
                        GameActType.GiftShop,
                        GameActType.NewServer,
                        GameActType.WonderFul
                    }));
            }
        }

        return ret;
    }

    /// <summary>
    /// Hide is called even when the toggle is missing, so the fold-out is always hidden; the return
    /// value only reports whether the items were hidden.
    /// </summary>
    public bool HideAllBtns()
    {
        var ret = false;

        if (_uiFoldOutToggle == null)
        {
            Log.ETag("build", "_uiFoldOutToggle is null");
        }
        else
        {
            ret = _uiFoldOutToggle.HideAll();
        }

        Hide();

        return ret;
    }
}

/// <summary>
/// Pairs a button group with the button's sibling index and maps the pair to a GameActType.
/// </summary>
public class ActItem
{
    public ActType Type;
    public int Index = -1;

    public ActItem(ActType type, int index)
    {
        Type = type;
        Index = index;
    }

    /// <summary>
    /// Index 0, 1 and 2 of Act give Ask, Limit and WonderFul, and any other index gives NewServer.
    /// Benefit gives LiveNess, GrowthFund, and then GiftShop for index 2 and above. Fb gives
    /// FbInvite for 0 and FbFollow otherwise. Any other group is logged and falls back to GiftShop.
    /// </summary>
    public GameActType ToGameActType()
    {
        switch (Type)
        {
            case ActType.Act:
                if (Index == 0)
                {
                    return GameActType.Ask;
                }

                if (Index == 1)
                {
                    return GameActType.Limit;
                }

                if (Index == 2)
                {
                    return GameActType.WonderFul;
                }

                return GameActType.NewServer;
            case ActType.Benefit:
                if (Index == 0)
                {
                    return GameActType.LiveNess;
                }

                if (Index == 1)
                {
                    return GameActType.GrowthFund;
                }

                return GameActType.GiftShop;
            case ActType.Fb:
                if (Index == 0)
                {
                    return GameActType.FbInvite;
                }

                return GameActType.FbFollow;
        }

        Log.ETag("build", "error arg Type {0} index {1}", Type, Index);
        return GameActType.GiftShop;
    }
}

public class UiFoldOutToggle
{
    /// <summary>
    /// 右对齐方式
    /// </summary>
    public const int Right = 1;

    /// <summary>
    /// 左对齐方式
    /// </summary>
    public const int Left = 2;

    /// <summary>
    /// The shared anchor target for the rightmost visible button, passed in as the first child of
    /// btnPanel.
    /// </summary>
    private readonly Transform _parent;
    private readonly int _dir;

    private readonly List<Item> _items = new List<Item>();

    /// <summary>
    /// A scratch list of visible item positions, reused by both align methods and cleared on each
    /// call.
    /// </summary>
    private readonly List<int> _list = new List<int>();

    public UiFoldOutToggle(UiFoldOut foldOut, Transform[] childs, ActType actTye, Transform pat, int dir)
    {
        for (int j = childs.Length, i = 0; i < j; i++)
        {
            _items.Add(new Item(foldOut, childs[i], actTye, i));
        }

        _parent = pat;
        _dir = dir;
    }

    public bool Hide(ActType actType, int index)
    {
        var ret = false;
        if (_dir == Right)
        {
            ret = HideRightAlign(actType, index);
        }
        else if (_dir == Left)
        {
            ret = HideLeftAlign(actType, index);
        }
        else
        {
            Log.ETag("build", "unkwon dir {0}", _dir);
        }

        return ret;
    }

    /// <summary>
    /// Left alignment does no layout and always reports success.
    /// </summary>
    private bool ShowLeftAlign(ActType actType, int index)
    {
        var ret = false;
        ret = true;
        return ret;
    }

    private bool HideLeftAlign(ActType actType, int index)
    {
        var ret = false;

        ret = true;

        return ret;
    }

    /// <summary>
    /// Walks the visible positions from last to first and anchors each button to the one placed
    /// just before it. The last one goes to _parent with offsets -90/-18 and every other one uses
    /// -75/-3, so each spans 72 units. For example, with [0,2,3] item 3 is anchored to _parent,
    /// item 2 to item 3 and item 0 to item 2. Returns false only when _parent is missing.
    /// </summary>
    private bool ShowRightAlign(List<int> list)
    {
        var ret = false;

        if (_parent == null)
        {
            return ret;
        }

        var parent = _parent;
        for (int j = list.Count, l = j - 1, i = l; i >= 0; i--)
        {
            var index = list[i];
            var item = _items[index];

            int l1, l2;
            if (i == l)
            {
                l1 = -90;
                l2 = -18;
            }
            else
            {
                l1 = -75;
                l2 = -3;
            }

            item.UpdateLeftAnchor(parent, l1);
            item.UpdateRightAnchor(parent, l2);
            item.ResetAndUpdateAnchor();

            parent = _items[index].Trans;
        }

        ret = true;

        return ret;
    }

    private Item FindItem(ActType actType, int index)
    {
        Item item = null;
        if (_items == null)
        {
            Log.ETag("build", "items is null");
        }
        else
        {
            // Matches on ActItem.Index, which the constructor set to the list position, so index
            // here can also be used as a position in _items.
            item = _items.Find(it => { return it.ActType.Type == actType && it.ActType.Index == index; });

            if (item == null)
            {
                Log.ETag("build", "cant found the item actType {0} index {1}", actType, index);
            }
        }

        return item;
    }

    private bool ShowRightAlign(ActType actType, int index)
    {
        var ret = false;
        var item = FindItem(actType, index);

        if (item == null)
        {
            return ret;
        }

        // Returns false for a button already visible, so ShowBtn does nothing for a repeated show.
        if (item.ActiveSelf)
        {
            // already open;
            return ret;
        }

        _list.Clear();
        // Collects the visible positions in ascending order and activates the requested button at
        // its own position, so the chain keeps sibling order.
        for (int j = _items.Count, i = 0; i < j; i++)
        {
            var it = _items[i];
            if (it.ActiveSelf)
            {
                _list.Add(i);
            }
            else
            {
                if (i == index)
                {
                    it.SetActive(true);
                    _list.Add(i);
                }
            }
        }

        ret = ShowRightAlign(_list);


        return ret;
    }

    private bool HideRightAlign(ActType actType, int index)
    {
        var ret = false;
        var item = FindItem(actType, index);

        if (item == null)
        {
            return ret;
        }

        // Returns false for a button already hidden.
        if (!item.ActiveSelf)
        {
            // aready closed
            return ret;
        }

        _list.Clear();
        // Deactivates the requested button and keeps only the others that are still active, then
        // re-lays them out.
        for (int j = _items.Count, i = 0; i < j; i++)
        {
            var it = _items[i];
            if (i == index)
            {
                it.SetActive(false);
            }
            else
            {
                if (it.ActiveSelf)
                {
                    _list.Add(i);
                }
            }
        }

        ret = ShowRightAlign(_list);

        return ret;
    }


    public bool Show(ActType actType, int index)
    {
        var ret = false;
        if (_dir == Right)
        {
            ret = ShowRightAlign(actType, index);
        }
        else if (_dir == Left)
        {
            ret = ShowLeftAlign(actType, index);
        }
        else
        {
            Log.ETag("build", "unkwon dir {0}", _dir);
        }

        return ret;
    }

    /// <summary>
    /// Deactivates every button but does not re-anchor them; the next show rebuilds the chain.
    /// </summary>
    public bool HideAll()
    {
        var ret = false;

        if (_items == null)
        {
            Log.ETag("build", "_childs is null");
        }
        else
        {
            for (int j = _items.Count, i = 0; i < j; i++)
            {
                _items[i].SetActive(false);
            }

            ret = true;
        }

        return ret;
    }

    public bool IsAllHide()
    {
        var isAllHide = true;

        if (_items == null)
        {
            Log.ETag("build", "_childs is null");
        }
        else
        {
            for (int i = 0, l = _items.Count; i < l; i++)
            {
                if (_items[i] == null)
                {
                    continue;
                }

                if (_items[i].ActiveSelf)
                {
                    isAllHide = false;
                    break;
                }
            }
        }

        return isAllHide;
    }

    /// <summary>
    /// Wraps one button: it sets its click action, its label and its red tip, and exposes anchor
    /// updates on its widget.
    /// </summary>
    private class Item
    {
        private readonly UIWidget _wid;
        private readonly GameObjectFinder _finder;
        private JalleMexObject _galveniaObj;
        
        private readonly UILabel _lbl;
        private readonly Transform _tip;

        private readonly UiFoldOut _foldOut;

        public Item(UiFoldOut foldOut, Transform trans, ActType actType, int index)
        {
            Trans = trans;
            _foldOut = foldOut;
            ActType = new ActItem(actType, index);

            // The AfterDestroy callback set here is OnDestroy, which removes this item's red-point
            // listener.
            _galveniaObj = new JalleMexObject(trans){AfterDestroy = OnDestroy};
            
            _wid = trans.GetComponent<UIWidget>();
            
            _finder = new GameObjectFinder(trans);

            _lbl = _finder.GetElement<UILabel>("Label");
            _tip = _finder.GetChild("redTips");

            // The click handler replaces any earlier onClick on the button.
            UIEventListener.Get(trans).onClick = ClickBtn;

            EventMgr.Instance.AddEventListener<GameActType>(EventId.OnGameActRedPointChanged, OnGameActTypeRedPointChanged);
        }

        public Transform Trans { get; private set; }

        public ActItem ActType { get; private set; }

        /// <summary>
        /// Closes the fold-out before acting, so the menu folds away whatever the button does.
        /// Limit and LiveNess are refused with a notice when the user level is below 5. FbInvite
        /// only shows an error notice.
        /// </summary>
        private void ClickBtn()
        {
            if (_foldOut != null)
            {
                _foldOut.Close();
            }

            if (ActType == null)
                return;

            var type = ActType.ToGameActType();

            switch (type)
            {
                case GameActType.FbInvite:
                    UIMgr.Instance.AddMainUINotify(I18N.T("facebook_error_01"), false);
                    break;
                case GameActType.NewServer:
                case GameActType.WonderFul:
                case GameActType.GiftShop:
                    OpenAct(type);
                    break;
                case GameActType.Limit:
                    if (DataMgr.Instance.UserData.Level < 5)
                    {
                        UIMgr.Instance.AddMainUINotify(I18N.T("forge_79"), false);
                    }
                    else
                    {
                        UIMgr.Instance.Open(EUIPage.UI_Activites_Center);
                    }
                    break;
                case GameActType.GrowthFund:
                    UIMgr.Instance.Open(EUIPage.Ui_Growth_Fund);
                    break;
                case GameActType.LiveNess:
                    if (DataMgr.Instance.UserData.Level < 5)
                    {
                        UIMgr.Instance.AddMainUINotify(I18N.T("forge_79"), false);
                    }
                    else
                    {
                        UIMgr.Instance.Open(EUIPage.UI_Live_Ness);
                    }
                    break;
                case GameActType.FbFollow:
                    GalveniaSDK.OpenUrl(Base64.DecodeBase64("aHR0cHM6Ly93d3cuZmFjZWJvb2suY29tLzQ4NDk0Nzk2NTI3ODAwMw=="),
                        "fbFollow");
                    break;
                case GameActType.Ask:
                    UIMgr.Instance.Open(EUIPage.Ui_QuestionPop);
                    break;
            }
        }

        /// <summary>
        /// Opens the game act page only when DataMgr already holds that act; otherwise it shows a
        /// network error notice. The sub-type passed is the act's enum value times 100 plus 1, so a
        /// value of 4 gives 401.
        /// </summary>
        private void OpenAct(GameActType actType)
        {
            if (DataMgr.Instance.Acts.ContainsKey(actType))
            {
                UIMgr.Instance.OpenWithObj(EUIPage.Ui_Game_Act, (GameActSubType)((int)actType * 100 + 1));
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("error_network_1"), false);
            }
        }

        private void OnDestroy(JalleMexObject go )
        {
            EventMgr.Instance.RemoveEventListener<GameActType>(EventId.OnGameActRedPointChanged, OnGameActTypeRedPointChanged);
        }

        /// <summary>
        /// Returns false and logs when the transform is gone; otherwise it returns true after
        /// setting the state, even if nothing changed.
        /// </summary>
        public bool SetActive(bool active)
        {
            var ret = false;

            if (Trans == null)
            {
                Log.ETag("build", "_trans is null");
            }
            else
            {
                Trans.SetActive(active);
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// A missing transform counts as hidden, so IsAllHide and the align methods treat it as not
        /// visible.
        /// </summary>
        public bool ActiveSelf
        {
            get
            {
                var ret = false;

                if (Trans == null)
                {
                    return ret;
                }

                ret = Trans.gameObject.activeSelf;

                return ret;
            }
        }

        /// <summary>
        /// Sets the left edge to follow target with a fixed offset; the change takes effect when
        /// ResetAndUpdateAnchor runs.
        /// </summary>
        public bool UpdateLeftAnchor(Transform target, int absolute)
        {
            var ret = false;

            if (_wid == null)
            {
                Log.ETag("build", "_wid is null");
            }
            else
            {
                _wid.leftAnchor.target = target;
                _wid.leftAnchor.absolute = absolute;

                ret = true;
            }

            return ret;
        }

        public bool UpdateRightAnchor(Transform target, int absolute)
        {
            var ret = false;

            if (_wid == null)
            {
                Log.ETag("build", "_wid is null");
            }
            else
            {
                _wid.rightAnchor.target = target;
                _wid.rightAnchor.absolute = absolute;

                ret = true;
            }

            return ret;
        }

        public void ResetAndUpdateAnchor()
        {
            if (_wid)
            {
                _wid.ResetAndUpdateAnchors();
            }
            else
            {
                Log.ETag("build", "_wid is null");
            }
        }

        /// <summary>
        /// Reacts only to the event for this button's own type. The tip shows when DataMgr reports
        /// a count above zero, and the label is set from a localized key. FbInvite and FbFollow
        /// have no case here, so their label is set to empty.
        /// </summary>
        private void OnGameActTypeRedPointChanged(CoreEvent<GameActType> actTpe)
        {
            if (ActType.ToGameActType() != actTpe.Data)
            {
                return;
            }

            var lblStr = string.Empty;
            var isRedTipsShow = DataMgr.Instance.GetActCount(actTpe.Data) > 0;

            switch (actTpe.Data)
            {
                case GameActType.GrowthFund:
                    lblStr = I18N.T("huodong_06");
                    break;
                case GameActType.LiveNess:
                    lblStr = I18N.T("huodong_07");
                    break;
                case GameActType.GiftShop:
                    lblStr = I18N.T("huodong_08");
                    break;
                case GameActType.NewServer:
                    lblStr = I18N.T("huodong_03");
                    break;
                case GameActType.WonderFul:
                    lblStr = I18N.T("huodong_04");
                    break;
                case GameActType.Limit:
                    lblStr = I18N.T("huodong_05");
                    break;
                case GameActType.Ask:
                    lblStr = I18N.T("facebook_10");
                    break;
            }

            _tip.SetActive(isRedTipsShow);
            _lbl.text = lblStr;
        }
    }
}
