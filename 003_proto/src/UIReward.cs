/*
 * Shows queued reward popups one at a time, taking RewardUIData entries from the RewardViewMgr
 * queue. After the asset loads, InitFields caches the small land-unlock popup and the large
 * level-up popup. CheckRewardData then dequeues the next entry, and ShowRewardPanel fills the
 * matching panel, raises its particle render queues and plays its tween. The Get button sends any
 * needed request and calls ClosePanel, which restores hidden slots and effects and calls
 * CheckRewardData again. This repeats until the queue is empty and the window closes, with
 * _curOpenPanel and _isShowing carrying the state between these steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class UIReward : UIBase
{
    // small
    private GameObject      _smallReward;
    private GameObject      _smallPanel;
    private UIButton        _smallBtn;

    // large
    private UIButton        _largeBtn;
    private GameObject      _largeReward;
    private GameObject      _largePanel;
    private GameObject      _largePlayer;
    private GameObject      _largeCity;
    /// <summary>
    /// Set by SetUserLevelUpPanel and read by BtnGetLargePanelReward when it decides on share
    /// popups.
    /// </summary>
    private bool            _isUserLevelUp;

    // flue
    private Transform       _fxRays;
    private Transform       _fxSBullet;
    private Transform       _fxFlash;
    private Transform       _fxSmoke;
    private Transform       _fxColumn;
    private Transform       _fxLBullet;

    /// <summary>
    /// True while a popup is on screen. CheckRewardData returns early while it is set, so a queued
    /// entry is never drawn over the current one.
    /// </summary>
    private bool            _isShowing;         

    /// <summary>
    /// 1 means the small land-unlock popup and 2 the large popup. It keeps its last value after a
    /// popup closes, which the level-5 check in CheckRewardData relies on.
    /// </summary>
    private int             _curOpenPanel;
    private RewardUIData    _curReUiData;

    private UILabel         _titleLable;

    /// <summary>
    /// Subtracted from the unlocked land count before it is shown; for example, 30 unlocked tiles
    /// display as 8.
    /// </summary>
    private int _offset = 22; 

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        // Loading is asynchronous; the popup is built once the onLoadRes callback receives the
        // RewardUI asset.
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", "RewardUI");
    }
 
    protected override void fillContent()
    {
        InitFields();
    }

    protected override void afterFillContent()
    {
        // Starts the show-next-or-close cycle once the fields are cached.
        CheckRewardData();
    }
    
    public override void Dispose()
    {
        // Clears the shared queue so entries still waiting when the window is disposed are not
        // shown later.
        UIMgr.Instance.RewardViewMgr.RewardQueue.Clear();
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        // Back acts like pressing the visible Get button, so the same claim-and-close path runs. A
        // missing or disabled button is skipped.
        if (_curOpenPanel == 2 && _largeBtn && _largeBtn.enabled)
        {
            EventDelegate.Execute(_largeBtn.onClick);
        }
        else if (_smallBtn && _smallBtn.enabled)
        {
            EventDelegate.Execute(_smallBtn.onClick);
        }
   }

    private void InitFields()
    {
        _smallReward = getChild("SmallPop").gameObject;
        _smallPanel = getChild(_smallReward.transform, "Panel").gameObject;

        _largeReward = getChild("LargePop").gameObject;
        _largePanel = getChild(_largeReward.transform, "Panel").gameObject;
        _largePlayer = getChild(_largeReward.transform, "Panel/playerReward").gameObject;
        _largeCity = getChild(_largeReward.transform, "Panel/cityReward").gameObject;

        _smallBtn = getElement<UIButton>(_smallPanel.transform, "btn_Get");
        _largeBtn = getElement<UIButton>(_largePanel.transform, "btn_Get");

        _fxRays = getChild(_smallReward.transform, "FX_Rays");
        _fxSBullet = getChild(_smallReward.transform, "FX_Bullet");
        _fxFlash = getChild(_largeReward.transform, "FX_Flash");
        _fxSmoke = getChild(_largeReward.transform, "FX_Smoke");
        _fxColumn = getChild(_largeReward.transform, "Panel/playerReward/FX_Column");
        _fxLBullet = getChild(_largeReward.transform, "Panel/cityReward/FX_Bullet");

        // resetOnPlay makes each Play start the tween from its beginning, because the same panels
        // are reused for every queued entry.
        _smallPanel.GetComponent<UIPlayTween>().resetOnPlay = true;
        _largePanel.GetComponent<UIPlayTween>().resetOnPlay = true;

        _titleLable = getChild("SmallPop/Panel/TitleBg/Title_Lab").GetComponent<UILabel>();
        _titleLable.text = I18N.T("building_info_jiangli"); //已经解锁土地报酬
    }

    private void CheckRewardData()
    {
        // ClosePanel clears _isShowing before calling this again; the guard stops a second entry
        // from replacing one that is still on screen.
        if (_isShowing) { return; }

        if (UIMgr.Instance.RewardViewMgr.RewardQueue.Count > 0)
        {
            _curReUiData = UIMgr.Instance.RewardViewMgr.RewardQueue.Dequeue();
            ShowRewardPanel(_curReUiData);
        }
        else
        { 
            Close();
            //王城5级弹出奖励，需要在reward面板关闭后执行该操作
            if (_curOpenPanel == 2  && DataMgr.Instance.UserData.Level == 5)
            {
                // Reached only when the queue is empty and the last popup shown was the large one.
                // The overview toggle is switched off before the guide step starts.
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_ClickOverViewToggle, false));
                GuideConstants.Start("1401", 91401);
            }
        }
    }

    /// <summary>
    /// Chooses and fills the panel from ROprType, then sets render queues and opens it.
    /// UNLOCK_REWARD selects the large panel without filling it. An unknown type leaves
    /// _curOpenPanel at its previous value, so the previous panel kind is opened again.
    /// </summary>
    private void ShowRewardPanel(RewardUIData reData)
    {
        //奖励类型的不同决定所打开的面板以及面板样式
        switch (reData.ROprType)
        {
            case RewardUIConstants.UNLOCK_LAND:
                _curOpenPanel = 1;
                SetUnlockLandRewardPanel(reData.ROprValue, reData.RItemList); 
                break;
            case RewardUIConstants.CITY_LEVEL_UP:
                _curOpenPanel = 2;
                SetCityLevelUpPanel(reData.ROprValue, reData.RItemList);
                break;
            case RewardUIConstants.USER_LEVEL_UP:
                _curOpenPanel = 2;
                SetUserLevelUpPanel(reData.ROprValue, reData.RItemList);
                break;
            case RewardUIConstants.UNLOCK_REWARD:
                _curOpenPanel = 2;
                break;
        }
      
        InitCurPanelRenderQueue();
        OpenCurPanel();
        _isShowing = true;
    }

    /// <summary>
    /// The render queue of the panel's first draw call, or 3020 when there is none yet.
    /// </summary>
    private int PanelRenderQueue()
    {
        List<UIDrawCall> drawcallList = SelfTrans.GetComponent<UIPanel>().drawCalls;
        if (drawcallList.Count > 0)
        {
            return drawcallList[0].renderQueue;
        }
        return 3020;
    }

    /// <summary>
    /// The Get handler is added only when the button has none, so reopening a panel does not
    /// register it twice. Each effect of the chosen popup gets the panel's render queue plus 10, so
    /// it sorts after the panel's first draw call; with no draw call yet this gives 3030.
    /// </summary>
    private void InitCurPanelRenderQueue()
    {
        int queue = PanelRenderQueue();

        if (_curOpenPanel == 1)
        {
            if (_smallBtn.onClick.Count == 0)
            {
                SetButtonClickEvent(_smallBtn, BtnGetSmallPanelReward);
            }
            // The popup is hidden again at the end of this branch; OpenCurPanel is what shows it.
            _smallReward.SetActive(true);

            _fxRays.SetMaterialRenderQueue(queue + 10);//设置粒子的渲染顺序
            _fxSBullet.SetMaterialRenderQueue(queue + 10);

            _smallReward.SetActive(false);
        }
        else if (_curOpenPanel == 2)
        {
            if (_largeBtn.onClick.Count == 0)
            {
                SetButtonClickEvent(_largeBtn, BtnGetLargePanelReward); 
            }
                _largeReward.SetActive(true);

            _fxFlash.SetMaterialRenderQueue(queue + 10);              
            _fxSmoke.SetMaterialRenderQueue(queue + 10);
            _fxColumn.SetMaterialRenderQueue(queue + 10);
            _fxLBullet.SetMaterialRenderQueue(queue + 10);

            _largeReward.SetActive(false);
        }
    }

    /// <summary>
    /// ClosePanel parks a popup at y -1136, so its position is reset here. Then the inner Panel and
    /// the popup are activated and the tween is played forward. A _curOpenPanel other than 1 or 2
    /// only logs.
    /// </summary>
    private void OpenCurPanel()
    {
        Transform panelTrans = null;
        if (_curOpenPanel == 1)
        {
            panelTrans = _smallReward.transform;
        }
        else if (_curOpenPanel == 2)
        {
            panelTrans = _largeReward.transform;
        }
        if (panelTrans)
        {
            panelTrans.localPosition = Vector3.zero;
            getChild(panelTrans, "Panel").gameObject.SetActive(true);
            panelTrans.gameObject.SetActive(true);
            getElement<UIPlayTween>(panelTrans, "Panel").Play(true);
        } 
        else
        {
            Log.ETag("reward","panel is null");
        }
    }

    private void BtnGetSmallPanelReward()
    {
        // Only a land-unlock entry sends the unlock reward request, using the castle guid and the
        // ROprValue that was shown. Then the popup closes and the next entry is checked.
        if (_curReUiData != null && _curReUiData.ROprType == RewardUIConstants.UNLOCK_LAND)
        {
            NetMgr.Instance.UINetCastleMsg.Send_UnlockReward_Request(DataMgr.CCastleGuid, _curReUiData.ROprValue);
        }

        ClosePanel();
    }

    /// <summary>
    /// 城堡升级或玩家升级打开奖励界面点击按钮后处理各种引导
    /// </summary>
    private void BtnGetLargePanelReward()
    {
        // Read before ClosePanel, because ClosePanel may already show the next queued entry and
        // set the flag for it.
        bool spriteEvt = _isUserLevelUp; 

        ClosePanel();

        // The army is shown for every large popup. The share popups below also need a non-zero
        // DKLS and a player level-up.
        ChapterMoudle.ShowArmy();
        if (DataMgr.Instance.DKLS == 0) return;
        if (spriteEvt)
        {
            var gameData = DataMgr.Instance.UserData;
            // Level 4 opens the share popup with 1 and level 6 with 2, each unless its share state
            // event is already recorded. Other levels open nothing.
            switch (DataMgr.Instance.UserData.Level)
            {
                case 4:
                    if (!gameData.HasEvt(StateEvt.ST_2000_SHARE))
                    {
                        //打开分享界面
                        UIMgr.Instance.OpenWithInt(EUIPage.Ui_SharePop, 1);
                    }
                    break;
                case 6:
                    if (!gameData.HasEvt(StateEvt.ST_2001_SHARE))
                    {
                        //打开分享界面
                        UIMgr.Instance.OpenWithInt(EUIPage.Ui_SharePop, 2);
                    }
                    break;
                default:
                    break;
            }
        } 
    }
    

    /// <summary>
    /// 关闭奖励面板
    /// </summary>
    private void ClosePanel()
    {
        Transform t;
        switch (_curOpenPanel)
        {
            case 1:
                // Moves the popup off screen. It also re-enables the three reward slots and the
                // bullet trail and burst effects that SetUnlockLandRewardPanel may have hidden, so
                // the next small popup starts with all three.
                _smallReward.transform.localPosition = new Vector3(0, -1136, 0);
                for (int i = 1; i <= 3; i++)//复原蝴蝶结显示
                {
                    t = getChild(_smallPanel.transform, string.Format("reward_{0}", i));
                    t.gameObject.SetActive(true);

                    t = getChild(_fxSBullet.transform, string.Format("tuowei{0}", i));
                    t.GetComponent<MeshRenderer>().enabled = true;

                    t = getChild(_fxSBullet.transform, string.Format("baodian{0}", i));
                    t.gameObject.SetActive(true);
                }
                _smallPanel.SetActive(false);
                _smallReward.SetActive(false);
                break;
            case 2:
                // The large popup is restored the same way: the player slots and light columns
                // hidden by SetUserLevelUpPanel are turned back on. Both sub-panels are then
                // hidden so the next fill can activate just one.
                _largeReward.transform.localPosition = new Vector3(0, -1136, 0);
                for (int i = 1; i <= 3; i++)
                {
                    t = getChild(_largePlayer.transform, string.Format("reward_{0}", i));
                    t.gameObject.SetActive(true);
                    t = getChild(_largePlayer.transform, string.Format("FX_Column/guang{0}", i));
                    t.gameObject.SetActive(true);
                }

                _largePlayer.SetActive(false);
                _largeCity.SetActive(false);
                _largePanel.SetActive(false);
                _largeReward.SetActive(false);
                break;
        }

        // Cleared before CheckRewardData so the next queued entry can be shown, or the window
        // closed.
        _isShowing = false;
        CheckRewardData();
    }

    /// <summary>
    /// 设置城堡升级奖励面板
    /// </summary>
    private void SetCityLevelUpPanel(int reValue, List<RewardItem> reList)
    {
        _largeReward.SetActive(true);
        _largePanel.SetActive(true);

        // The icon is read for the current castle level, and its _L_ part is replaced by _G_ to
        // form the sprite name used here.
        getElement<UISprite>(_largePanel.transform, "rewardPic").spriteName = ConfigMgr.Instance.getValue(DataMgr.CurCastleInfo.Level, "icon", "city_level").Replace("_L_", "_G_");
        getElement<UILabel>(_largePanel.transform, "lbl_rewardText").text = string.Format(I18N.T("city_info_14"), reValue);
        getElement<UILabel>(_largeBtn.transform, "Label").text = I18N.T("research_16");

        _largeCity.SetActive(true);
        // The render queue is read after the city sub-panel is activated; the bullet effect is set
        // 10 above it.
        int renderQueue = PanelRenderQueue();
        getChild(_largeCity.transform, "FX_Bullet").SetMaterialRenderQueue(renderQueue + 10);
        // Slot reward_i shows list entry i-1. Unlike the other panels, unused city slots are left
        // as they are.
        for (int i = 1; i <= reList.Count; i++)
        {          
            Transform itemItem = getChild(_largeCity.transform, string.Format("reward_{0}", i));
            getElement<UISprite>(itemItem, "icon").spriteName = reList[i-1].IconName;
          
            var wordText = new UiLabelText();
            wordText.AddSegment(reList[i - 1].RItemCount.ToString(), Color.green);
            UiExtend.SetText(getElement<UILabel>(itemItem, "Label"), wordText);

            //容错当物品名字长度超过一定的时候裁掉后面字符
            UILabel label = getElement<UILabel>(itemItem, "Lbl");
            UIUsefulTool.DisposeLabelClamp(label, reList[i-1].RWordValue);
            //提示框记录
            if (reList[i - 1].IsItem)
            {
                string showTips = string.Format("{0}\n{1}", reList[i - 1].RWordValue, reList[i - 1].Des);
                // Pressing the slot passes the press state to the tip, which shows the name and
                // description 55 units above the slot's screen position, with x set to 0.
                UIEventListener.Get(itemItem).onPress = (go, state) => {
                    Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                    tipsPostion.x = 0;
                    tipsPostion.y += 55;
                    UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top,true);
                };
            }
        }
        
        // The inner Panel is filled while active but left hidden here; OpenCurPanel activates it
        // and plays the tween.
        _largePanel.SetActive(false);
    }

    /// <summary>
    /// 设置玩家升级奖励面板
    /// </summary>
    private void SetUserLevelUpPanel(int reValue, List<RewardItem> reList)
    {
        // Marks this popup as a player level-up for BtnGetLargePanelReward.
        _isUserLevelUp = true;
        _largeReward.SetActive(true);
        _largePanel.SetActive(true);

        getElement<UISprite>(_largePanel.transform, "rewardPic").spriteName = FGetTableValue.Get_Player_Avatar_Info(DataMgr.Instance.UserData.HeadId, "icon_2");
        getElement<UILabel>(_largePanel.transform, "lbl_rewardText").text = string.Format(I18N.T("player_info_32"), reValue);

        getElement<UILabel>(_largeBtn.transform, "Label").text = I18N.T("research_16");
        
        _largePlayer.SetActive(true);
        int renderQueue = PanelRenderQueue();
        getChild(_largePlayer.transform, "FX_Column").SetMaterialRenderQueue(renderQueue + 10);
        Transform playerItem;
        for (int i = 1; i <= reList.Count; i++)
        {
            playerItem = getChild(_largePlayer.transform, string.Format("reward_{0}", i));
            getElement<UISprite>(playerItem, "Pic").spriteName = reList[i-1].IconName;
            getElement<UILabel>(playerItem, "lbl_rewardText").text = reList[i-1].RWordValue;
        }

        // Hides the slots and light columns past the list count; for example, 2 rewards hide
        // reward_3 and guang3. ClosePanel turns them back on.
        if (reList.Count < 3)
        {
            for (int i = reList.Count + 1; i <= 3; i++)
            {
                playerItem = getChild(_largePlayer.transform, string.Format("reward_{0}", i));
                playerItem.gameObject.SetActive(false);
                playerItem = getChild(_largePlayer.transform, string.Format("FX_Column/guang{0}", i));
                playerItem.gameObject.SetActive(false);
            }
        }
        
        _largePanel.SetActive(false);
    }

    /// <summary>
    /// 设置解锁土地奖励面板
    /// </summary>
    private void SetUnlockLandRewardPanel(int reValue, List<RewardItem> reList)
    {
        //已经解锁xx块土地，领取赠送xx
        int computedLandNum = DataMgr.CurCastleInfo.BuildData.GetUnlockedLandNum();
        // The number shown is the unlocked land count minus _offset.
        getElement<UILabel>(_smallPanel.transform, "lbl_ExpText").text = string.Format(I18N.T("tile_info_5"), computedLandNum - _offset);
        getChild(_smallPanel.transform, "lbl_ExpText").localPosition = new Vector3(0, 78, 0);
        getElement<UILabel>(_smallBtn.transform, "Label").text = I18N.T("tile_info_6");
        //设置背包奖励地方
        Transform item;
        UILabel lbl;
        for (int i = 1; i <= reList.Count; i++)
        {
            item = getChild(_smallPanel.transform, string.Format("reward_{0}", i));
            // Centers the slots 154 units apart. One item sits at x 0, two at -77 and 77, and
            // three at -154, 0 and 154.
            item.localPosition = new Vector3(77 * (2 * i - reList.Count - 1), -14, 0);
            getElement<UISprite>(item, "icon").spriteName = reList[i - 1].IconName;
            getElement<UISprite>(item, "icon/Box").spriteName = Utils.GetQ(reList[i - 1].Rare);
            Utils.CreateItemCounts(getElement<UISprite>(item, "icon/Box"), reList[i - 1].Value, reList[i - 1].Rare, reList[i - 1].LeftCorner, false);
            //容错当物品名字长度超过一定的时候裁掉后面字符
            lbl = getElement<UILabel>(item, "Lbl");
            UIUsefulTool.DisposeLabelClamp(lbl, reList[i - 1].RWordValue);
            UiExtend.SetText(getElement<UILabel>(item, "Label"), new UiLabelText("+" + reList[i-1].RItemCount, Color.green));

            //提示框记录
            if (reList[i - 1].IsItem)
            {
                string showTips = string.Format("{0}\n{1}", reList[i - 1].RWordValue, reList[i - 1].Des);
                UIEventListener.Get(item).onPress = (go, state) => {
                    Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                    tipsPostion.x = 0;
                    tipsPostion.y += 55;
                    UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top,true);
                };
            }
        }

        // The bullet effect shifts right by 77 for each missing slot: 154 for one item, 77 for
        // two, and 0 for three.
        _fxSBullet.transform.localPosition= new Vector3(77 *( 3-reList.Count ), 152, 0);
        //size位置做一下调整
        if (reList.Count  <3)
        {
            for (int i = reList.Count + 1; i <= 3; i++)//关闭所有弹出的奖励道具图标
            {
                item = getChild(_smallPanel.transform, string.Format("reward_{0}", i));
                item.gameObject.SetActive(false);
                item = getChild(_fxSBullet.transform, string.Format("tuowei{0}", i));
                item.GetComponent<MeshRenderer>().enabled = false;
                item = getChild(_fxSBullet.transform, string.Format("baodian{0}", i));
                item.gameObject.SetActive(false);
            }
        }
    }   
}
