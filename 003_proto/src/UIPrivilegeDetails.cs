/*
 * Shows the player's privilege level as two side-by-side pages: avatar rewards unlocked up to the
 * current level, and those of the next level with progress toward it. For levels above zero,
 * fillContent builds the lists and hooks press and drag handlers. A mostly horizontal swipe then
 * calls GotoNext or GotoCurrent, which swap the header and slide both panels by the Drag widget's
 * width with a tween. _current records the shown page, and canDrag blocks new swipes until a tween
 * finishes or the press ends.
 */
using UnityEngine;
using DG.Tweening;

public class UIPrivilegeDetails : UIBase
{
    #region generate code
    public override void ClickReturnBack()
    {
        if (!IsMax())
        {
            return;
        }
        CloseWindow();
    }

    readonly string UIAssetName = "Buy_PrivilegeUI";
    private UILabel _title;
    private UILabel _desc;

    private Transform _gridCurrent;
    private Transform _gridNext;
    private Transform _item;

    private UISlider _slider;
    private UILabel _sliderText;

    /// <summary>
    /// 1 while the current-level page is shown and 2 while the next-level page is shown; GotoNext
    /// and GotoCurrent return early when already on their page.
    /// </summary>
    private int _current;
    private int _maxLevel;

    protected override void addEventListener()
    {

    }

    private void SetNextTop()
    {
        // At or above the maximum level there is no next page, so only a notice is shown and the
        // header is left as it was.
        if (DataMgr.Instance.UserData.Privilege >= _maxLevel)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("shop_7"),false);
            return;
        }
        _current = 2;
        int current = DataMgr.Instance.UserData.Privilege + 1;

        _title.text = string.Format("{0}Lv.{1}", I18N.T("shop_2"), current);

        // Progress is experience over the total needed, e.g. 300 of 1200 gives a slider value of
        // 0.25 and a remaining amount of 900 in the description.
        _slider.value = (float)DataMgr.Instance.UserData.PrivilegeExp / ChargeGiftListMsg.GetTotalNeedPrivilegeExp();
        _sliderText.text = DataMgr.Instance.UserData.PrivilegeExp.ToPermil() + "/" + ChargeGiftListMsg.GetTotalNeedPrivilegeExp().ToPermil();
        _slider.gameObject.SetActive(true);
        if (DataMgr.Instance.UserData.Privilege < _maxLevel)
        {
            _desc.text = I18N.T("shop_4") + "," + string.Format(I18N.T("shop_3"),
                (ChargeGiftListMsg.GetTotalNeedPrivilegeExp() - DataMgr.Instance.UserData.PrivilegeExp).ToPermil(), DataMgr.Instance.UserData.Privilege + 1);
        }
        else
        {
            _desc.text = I18N.T("player_levelup_tips_4");
            _slider.value = 0;
        }
    }
    private void SetCurrentTop()
    {
        _current = 1;
        _title.text = string.Format("{0}Lv.{1}", I18N.T("shop_2"), DataMgr.Instance.UserData.Privilege);
        _desc.text = string.Format("{0},{1}", I18N.T("shop_4"), I18N.T("shop_5"));
        _slider.gameObject.SetActive(false);
    }

    private void SetPrivilegeList(Transform p, int lv)
    {
        var table = ConfigMgr.Instance.getTable("gold_privilege");
        var hTable = ConfigMgr.Instance.getTable("hero_avatar");
        DestroyAllChild(p);
        string id;
        Transform item;
        UISprite sp;
        UILabel lbl;
        // Levels 1 through lv each read the gold_privilege row keyed by the level as a string,
        // e.g. level 3 reads row 3; rows without a hero_avatar id add no item.
        for (int i = 1; i <= lv; i++)
        {
            id = table[i + string.Empty]["hero_avatar"];
            if (string.IsNullOrEmpty(id))
            {
                continue;
            }
            item = _item.InstantiateObj();
            sp = item.transform.FindChild("black/ICON").GetComponent<UISprite>();
            sp.spriteName = hTable[id]["icon"];
            lbl = sp.transform.FindChild("Label").GetComponent<UILabel>();
            lbl.text = string.Format(I18N.T("shop_6"), I18N.T(hTable[id]["name"]));
            item.SetGridChild(p);
        }

        _gridCurrent.GetComponent<UIGrid>().Reposition();
    }

    private float dragDistance;
    private Vector3 dragOffset;
    protected override void fillContent()
    {
        UIEventListener.Get(getChild("Top_title/Btn_Return")).onClick = CloseWindow;
        _title = getElement<UILabel>("Top_title/Bg/lbl_Title");
        _desc = getElement<UILabel>("Upper_Bg/Label_Strength");

        _gridCurrent = getChild("CurrentPanel/Panel/Grid");
        _gridNext = getChild("NextPanel/Panel/Grid");

        _slider = getElement<UISlider>("Upper_Bg/ProgressBar");
        _sliderText = getElement<UILabel>(_slider.transform, "Label");

        _item = getChild("Info");

        _maxLevel = ChargeGiftListMsg.GetMaxPrivilegeLevel();
        // Below level 1, only the level 1 rewards are listed, the next panel is destroyed and no
        // drag handlers are added, so the header shows progress toward level 1.
        if (DataMgr.Instance.UserData.Privilege < 1)
        {
            SetPrivilegeList(_gridCurrent, 1);
            
            if (_gridNext != null)
            {
                _gridNext.DestroyImmediateObj();
                _gridNext = null;
            }
            
            SetNextTop();
        }
        else
        {
            SetPrivilegeList(_gridCurrent, DataMgr.Instance.UserData.Privilege);

            var drag = getChild("CurrentPanel/Drag");
            UIEventListener.Get(drag).onPress += OnScrollPress;
            UIEventListener.Get(drag).onDrag += OnScrollDrag;


            // At the maximum level the next panel is destroyed and its drag handlers are never
            // added.
            if (DataMgr.Instance.UserData.Privilege < _maxLevel)
            {
                SetPrivilegeList(_gridNext, DataMgr.Instance.UserData.Privilege + 1);
                drag = getChild("NextPanel/Drag");
                UIEventListener.Get(drag).onPress += OnScrollPress;
                UIEventListener.Get(drag).onDrag += OnScrollDrag;
            }
            else if (_gridNext != null)
            {
                _gridNext.DestroyImmediateObj();
                _gridNext = null;
            }

            SetCurrentTop();
        }
    }
    
    private bool canDrag = true;
    /// <summary>
    /// Starts true so a drag before any press cannot switch pages; OnScrollPress clears it and the
    /// first switch sets it again, so each press switches at most once.
    /// </summary>
    private bool hasInvoke = true;
    private readonly float duration = 0.1f;
    private void GotoNext()
    {
        if (_current == 2)
        {
            return;
        }
        // Level 0 and the maximum level have no next page to slide to.
        if (DataMgr.Instance.UserData.Privilege == 0 || DataMgr.Instance.UserData.Privilege == ChargeGiftListMsg.GetMaxPrivilegeLevel())
        {
            return;
        }

        SetNextTop();
        _current = 2;
        canDrag = false;

        // The current panel moves left by one panel width while the next panel moves to the
        // origin; canDrag becomes true again in OnComplete.
        int width = _gridCurrent.parent.parent.FindChild("Drag").GetComponent<UIWidget>().width;
        _gridCurrent.transform.parent.parent.DOLocalMoveX(-width, duration).OnComplete(OnComplete);
        _gridNext.transform.parent.parent.DOLocalMoveX(0, duration);

    }

    void OnComplete()
    {
        canDrag = true;
    }

    private void GotoCurrent()
    {
        if (_current == 1)
        {
            return;
        }
        SetCurrentTop();
        _current = 1;
        canDrag = false;
        // Reverses GotoNext: the current panel returns to the origin and the next panel moves back
        // one width to the right.
        int width = _gridCurrent.parent.parent.FindChild("Drag").GetComponent<UIWidget>().width;
        _gridCurrent.transform.parent.parent.DOLocalMoveX(0, duration).OnComplete(OnComplete);
        _gridNext.transform.parent.parent.DOLocalMoveX(width, duration);
    }

    private void OnScrollPress(GameObject go, bool pressed)
    {
        if (pressed)
        {
            // The press point is the origin from which later drags are measured.
            hasInvoke = false;
            dragOffset = Input.mousePosition;
        }
        else
        {
            dragOffset = Vector3.zero;
            // Releasing re-enables dragging even after a vertical drag turned it off.
            canDrag = true;
        }
    }
    private void OnScrollDrag(Transform go, Vector2 delta)
    {
        if (!canDrag)
        {
            return;
        }
        Vector3 temp = Input.mousePosition;
        dragDistance = Vector3.Distance(temp, dragOffset);
        // Movement under one unit is ignored. The direction comes from the total offset since the
        // press, e.g. press at (100,200) and pointer at (60,205) gives (-40,5), which is
        // horizontal and leftward, so GotoNext runs.
        if (dragDistance >= 1)
        {
            Vector3 newpos = temp - dragOffset;
            //横向滑动
            if (Mathf.Abs(newpos.x) > Mathf.Abs(newpos.y) && !hasInvoke)
            {
                if (newpos.x < 0)
                {
                    GotoNext();
                }
                else
                {
                    GotoCurrent();
                }
                hasInvoke = true;
            }
            else//纵向滑动回原
            {
                // A mostly vertical movement, or any movement after this press already switched
                // pages, turns off drag handling until release.
                canDrag = false;
            }
        }
    }

    void DestroyAllChild(Transform p)
    {
        int count = p.childCount;
        // Children are destroyed from the last index down so immediate removal does not shift the
        // indexes still to be visited.
        for (int i = count - 1; i >= 0; --i)
        {
            p.GetChild(i).DestroyImmediateObj();
        }
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {

    }
    #endregion
    protected override void afterFillContent()
    {
        // The next panel, if it survived fillContent, is activated and placed one Drag width to
        // the right so it waits beside the current panel until a swipe.
        if (_gridNext)
        {
            int width = _gridCurrent.parent.parent.FindChild("Drag").GetComponent<UIWidget>().width;
            _gridNext.gameObject.SetActive(true);
            _gridNext.transform.parent.parent.localPosition = new Vector3(width, 0, 0);
        }
        // The charge gift list page is hidden here and shown again in CloseWindow, so it returns
        // when this page closes.
        UIMgr.Instance.Hide(EUIPage.UI_Charge_Gift_List);
    }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    private void CloseWindow()
    {
        UIMgr.Instance.Show(EUIPage.UI_Charge_Gift_List, null);
        Close();
    }
}
