/*
 * Shows a chapter reward popup and backs the per-task rows of the chapter target list.
 * UIChapterReward loads the ChapterRewardUI asset on Open, and fillContent binds the SmallPop
 * children and wires the get button to close the window. Its helpers turn RewardListItem data into
 * ChapterRewardItem entries, fill the numbered reward slots with icon, rarity frame, name, count
 * and a press tooltip, and raise the effect render queues above the panel. ChapterTargetData holds
 * one task's data: Init binds its row widgets and styles the button, and each instance listens for
 * UpdateTargetState to restyle its own row. A click either claims the task reward through
 * ChapterMoudle or closes the reward page and goes to the task.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChapterReward : UIBase
{
    private GameObject smallReward, smallPanel;
    private UIButton smallBtn, largeBtn;
    private Transform Fx_rays, Fx_sBullet,Fx_flash,Fx_smoke,Fx_column,Fx_lBullet;

    /// <summary>
    /// Reward entries that CheckRewardData converts and displays.
    /// </summary>
    private List<RewardListItem> reData;
    private readonly string UIAssetName = "ChapterRewardUI";
    /// <summary>
    /// Selects the popup for InitCurPanelRenderQueue and OpenCurPanel; ShowRewardPanel sets it to
    /// 1, the small popup, and no other value is assigned.
    /// </summary>
    private int curOpenPanel;
    private UILabel TitleLable;
    public UIChapterReward()
    {

    }


    /// <summary>
    /// The asset is requested from the ui.ab bundle, and onLoadRes is the callback once it loads.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {

    }

    /// <summary>
    /// The widget fields are only valid after this runs; helpers called before it would find them
    /// null.
    /// </summary>
    protected override void fillContent()
    {
        InitFields();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    /// <summary>
    /// Drops the widget and effect references before the base class disposes the window.
    /// </summary>
    public override void Dispose()
    {
        TitleLable = null;
         smallReward=null;
         smallPanel = null;
         smallBtn = null;
         largeBtn = null;
         Fx_rays = null;
         Fx_sBullet = null;
         Fx_flash = null;
         Fx_smoke = null;
         Fx_column = null;
         Fx_lBullet = null;
        base.Dispose();
    }

    #region MyRegion

    private void InitFields()
    {
        smallReward = getChild("SmallPop").gameObject;
        smallPanel = getChild(smallReward.transform, "Panel").gameObject;
        smallBtn = getElement<UIButton>(smallPanel.transform, "btn_Get");
        Fx_rays = getChild(smallReward.transform, "FX_Rays");
        Fx_sBullet = getChild(smallReward.transform, "FX_Bullet");
        // resetOnPlay makes the panel tween start from its beginning each time it plays.
        smallPanel.GetComponent<UIPlayTween>().resetOnPlay = true;

        TitleLable = getChild("SmallPop/Panel/TitleBg/Title_Lab").GetComponent<UILabel>();
        TitleLable.text = I18N.T("building_info_jiangli");

        SetButtonClickEvent(smallBtn, BtnEvent_GetReward);
        // Any exception from setting the bullet effect's render queue is swallowed, so the rest of
        // the popup still works.
        try
        {
            Fx_sBullet.SetMaterialRenderQueue(4500);
        }
        catch (System.Exception)
        {

        }
    }

    private void CheckRewardData()
    {
        List<ChapterRewardItem> reList = turn(reData);
        ShowRewardPanel(reList);
    }

    /// <summary>
    /// Builds one ChapterRewardItem per entry, in order, so slot numbering follows the input list.
    /// </summary>
    private List<ChapterRewardItem> turn(List<RewardListItem> datas)
    {
        List<ChapterRewardItem> re = new List<ChapterRewardItem>();
        for (int i = 0; i < datas.Count;i++ )
        {
            ChapterRewardItem item = new ChapterRewardItem(datas[i].ItemType, datas[i].ItemId, datas[i].ItemCount);
            re.Add(item);
        }
        return re;
    }


    private void ShowRewardPanel(List<ChapterRewardItem> reData)
    {
        // Set before filling so that later calls to InitCurPanelRenderQueue and OpenCurPanel pick
        // the small popup.
        curOpenPanel = 1;
        SetUnlockLandRewardPanel(reData);
        ShowFx();
    }

    private void ShowFx()
    {
        // Both effects end at 4510, ten above the 4500 set on the bullet in InitFields.
        int orderLayer = 4500;

        Fx_rays.SetMaterialRenderQueue(orderLayer + 10);
        Fx_sBullet.SetMaterialRenderQueue(orderLayer + 10);
    }

    /// <summary>
    /// Takes the base queue from the panel's first draw call, or 3020 if it has none, and puts the
    /// effects ten above it; for example, a first draw call at 3000 gives 3010. The popup is
    /// briefly activated around the change and left inactive.
    /// </summary>
    private void InitCurPanelRenderQueue()
    {
        int temprendQueue = 0;
        List<UIDrawCall> tempCalls = SelfTrans.GetComponent<UIPanel>().drawCalls;
        if (tempCalls.Count > 0)
        {
            temprendQueue = tempCalls[0].renderQueue;
        }
        else
        {
            temprendQueue = 3020;
        }
        if (curOpenPanel == 1)
        {
            // The handler is re-added only when onClick is empty, so repeated calls do not stack
            // duplicate handlers.
            if (smallBtn.onClick.Count == 0)
            {
                SetButtonClickEvent(smallBtn, BtnEvent_GetReward);
            }
            smallReward.SetActive(true);
            Fx_rays.SetMaterialRenderQueue(temprendQueue + 10);
            Fx_sBullet.SetMaterialRenderQueue(temprendQueue + 10);
            smallReward.SetActive(false);
        }
    }

    private void OpenCurPanel()
    {
        Transform tempGO = null;
        // Only curOpenPanel 1 is handled, so it must be 1 before this runs.
        if (curOpenPanel == 1)
        {
            tempGO = smallReward.transform;
        }
        tempGO.localPosition = Vector3.zero;
        getChild(tempGO, "Panel").gameObject.SetActive(true);

        tempGO.gameObject.SetActive(true);
        getElement<UIPlayTween>(tempGO, "Panel").Play(true);
    }

    /// <summary>
    /// The button only closes the window; no claim request is sent from here.
    /// </summary>
    private void BtnEvent_GetReward()
    {
        Close();
    }


    private void ClosePanel()
    {

    }

    /// <summary>
    /// Slot reward_i shows entry i-1, and the loop runs while i &lt;= Count, so each of the N
    /// rewards fills one slot.
    /// </summary>
    private void SetUnlockLandRewardPanel(List<ChapterRewardItem> reList)
    {
        getElement<UILabel>(smallBtn.transform, "Label").text = I18N.T("tile_info_6");

        Transform tempGo = null;
        UILabel tempLabel = null;
        for (int i = 1; i <= reList.Count; i++)
        {
            tempGo = getChild(smallPanel.transform, string.Format("RewardList/reward_{0}", i));

            getElement<UISprite>(tempGo, "icon").spriteName = reList[i - 1].iconName;
            // The frame sprite is chosen from the item's rarity through Utils.GetQ, and the same
            // rarity feeds the count badge below.
            getElement<UISprite>(tempGo, "icon/Box").spriteName = Utils.GetQ(reList[i - 1].rare);
            Utils.CreateItemCounts(getElement<UISprite>(tempGo, "icon/Box"), reList[i - 1].value, reList[i - 1].rare, reList[i - 1].left_corner, false ,0);

            tempLabel = getElement<UILabel>(tempGo, "Lbl");
            tempLabel.DisposeLabelClamp(reList[i - 1].rWordValue);
            UiLabelText uiText = new UiLabelText();
            // The count is shown in green with a plus sign, for example "+5" for a count of 5.
            uiText.AddSegment(string.Format("+{0}",reList[i-1].rItemCount),Color.green);
            getElement<UILabel>(tempGo, "Label").SetText(uiText);

            // showTips is declared inside the loop, so each slot's press handler captures its own
            // name-and-description text.
            string showTips = string.Format("{0}\n{1}", reList[i - 1].rWordValue, reList[i - 1].des);
            UIEventListener.Get(tempGo).onPress = delegate(GameObject go, bool state) 
            {
                // The tip is placed at the left edge, 55 units above the slot's screen position;
                // state shows it on press and hides it on release.
                Vector2 tipsPostion = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera,go.transform.position);
                tipsPostion.x = 0;
                tipsPostion.y += 55;
                UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero, false); 
            };
        }
    }

    #endregion
}

/// <summary>
/// The constructor subscribes to UpdateTargetState, so Dispose must be called to remove the
/// listener once the row is gone.
/// </summary>
public class ChapterTargetData : System.IDisposable
{
    public int TargetCount;
    public int TotalCount;
    public string TargetName;
    public int ItemId;
    public int ItemCount;
    public int TaskId;

    /// <summary>
    /// Payload of UpdateTargetState; status 0 makes the button go to the task, 1 claims the reward,
    /// and 2 disables it.
    /// </summary>
    public class ChapterTask
    {
        public int TaskId;
        public int TaskStatus;
    }

    public ChapterTargetData()
    {
        EventMgr.Instance.AddEventListener<ChapterTask>(ChapterEvent.UpdateTargetState, UpdateTaskState);
    }

    private int _taskStatus;
    public int TaskStatus
    {
        get { return _taskStatus; }
        // Broadcasts the new status with this TaskId; every live instance receives it, but only
        // rows with the same TaskId, this one included, restyle.
        set 
        {
            _taskStatus = value;
            EventMgr.Instance.DispatchEvent(new CoreEvent<ChapterTask>(ChapterEvent.UpdateTargetState,new ChapterTask() { TaskId=TaskId,TaskStatus=TaskStatus}));
        }
    }

    /// <summary>
    /// Needs a positive TaskId; status 1 sends a task claim (opt type 1), status 0 closes the
    /// chapter reward page and goes to the task, and status 2 does nothing.
    /// </summary>
    private void ClickTask()
    {
        if (TaskId > 0)
        {
            if(TaskStatus==1)
            {
                ChapterMoudle.SendGetReard(1, TaskId);
            }
            else if(TaskStatus==0)
            {
                UIMgr.Instance.Close(EUIPage.Ui_Chapter_Reward);
                TaskGuideMgr.Instance.GotoChapterById(TaskId);
            }
        }
    }

    public void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<ChapterTask>(ChapterEvent.UpdateTargetState, UpdateTaskState);
    }
    private UISprite _btnSprite;
    private UILabel _btnLabel;
    private UIButton _btn;
    /// <summary>
    /// Ignored until Init has bound the sprite and label, and for other task ids; a status outside
    /// 0 to 2 leaves the button as it was.
    /// </summary>
    private void UpdateTaskState(CoreEvent<ChapterTask> state)
    {
        if (_btnSprite == null || _btnLabel == null)
        {
            return;
        }
        if (state.Data.TaskId != TaskId)
        {
            return;
        }
        switch (state.Data.TaskStatus)
        {
            case 0: _btnSprite.spriteName = "jindutiaogreen"; _btnLabel.text = I18N.T("march_management_6"); _btn.isEnabled = true;break;
            case 1: _btnSprite.spriteName = "jindutiaozi"; _btnLabel.text = I18N.T("task_27"); _btn.isEnabled = true; break;
            case 2: _btnSprite.spriteName = "jindutiaocheng"; _btnLabel.text = I18N.T("stical_store_8"); _btn.isEnabled = false; break;
        }
    }

    public bool Init(Transform rootTrans)
    {
        bool result = false;
        //完成标记
        Transform t = rootTrans.FindChild("Icon/gou");
        _btn = rootTrans.FindChild("Btn").GetComponent<UIButton>();
        _btnSprite = _btn.GetComponent<UISprite>();
        _btnLabel = rootTrans.FindChild("Btn/Lbl").GetComponent<UILabel>();
        if (t)
        {
            // The completion mark shows for any nonzero status, so both claimable and claimed
            // tasks show it.
            bool state = TaskStatus != 0;
            if (t.gameObject.activeSelf != state)
            {
                t.gameObject.SetActive(state);
            }
        }
        else
        {
            Log.ETag("chapterTarget", "ChapterTargetItem can not found Icon/gou");
        }
        // Calls the handler directly with a local event to style the button at once, without
        // waiting for a broadcast.
        UpdateTaskState(new CoreDialogEvent<ChapterTask>(0, new ChapterTask() { TaskStatus = TaskStatus, TaskId = TaskId }));

        // Each Init call adds another click handler, so calling it twice on the same row would run
        // ClickTask twice per click.
        UIEventListener.Get(_btn).onClick += ClickTask;

        //名字
        t = rootTrans.FindChild("LblName");
        if (t)
        {
            t.GetComponent<UILabel>().text = TargetName;
        }
        else
        {
            Log.ETag("chapterTarget", "ChapterTargetItem can not found LblName");
        }

        //信息
        t = rootTrans.FindChild("Lbl_info");
        if (t)
        {
            // Written as TotalCount then TargetCount; for example, 3 and 10 show "(3/10)".
            t.GetComponent<UILabel>().text = string.Format("({0}/{1})",TotalCount,TargetCount);
        }
        else
        {
            Log.ETag("chapterTarget", "ChapterTargetItem can not found Lbl_info");
        }

        //物品icon
        t = rootTrans.FindChild("bg/ICON");
        if (t)
        {
            UISprite ui = t.GetComponent<UISprite>();
            ui.spriteName = ConfigMgr.Instance.getValue(ItemId, "icon", "item_bag");
        }
        else
        {
            Log.ETag("chapterTarget", "ChapterTargetItem can not found bg/ICON");
        }

        //物品bg
        t = rootTrans.FindChild("bg/ICON/box");
        if (t)
        {
            UISprite ui = t.GetComponent<UISprite>();
            ui.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(ItemId, "rare", "item_bag"));
        }
        else
        {
            Log.ETag("chapterTarget", "ChapterTargetItem can not found bg/ICON/box");
        }

        //物品数量
        t = rootTrans.FindChild("bg/Lbl_num");
        if (t)
        {
            UILabel ui = t.GetComponent<UILabel>();
            // The count is formatted with ToPermil and prefixed with " x".
            ui.text = " x" + ItemCount.ToPermil();
        }
        else
        {
            Log.ETag("chapterTarget", "ChapterTargetItem can not found bg/Lbl_num");
        }

        result = true;
        if (!result)
        {
            Log.ETag("chapterTarget", "ChapterTargetItem init fail");
        }
        return result;
    }
}
