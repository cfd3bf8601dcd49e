/*
 * Drives the relic shrine screen for a castle. CreateRelicsState binds every slot, plays vanish
 * effects for relics in the disappear list, and starts a countdown for each relic. It runs once in
 * fillContent and again on every worship update event. A status map keyed 3 to 5 feeds CanShowFx,
 * which the Func override exposes alongside FxPaths. Clicking an unlocked slot sets all three to
 * false, and the change-relic event sets them from which slots hold a relic.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections.Generic;
/// <summary>
/// 圣遗物祭祀界面
/// </summary>
public class UIRelicsWorship : UIBase
{
    private Transform _relicsWorship;
    /// <summary>
    /// Slots whose unlock level is above this stay locked. It stays 0 when there is no current
    /// castle.
    /// </summary>
    private int _cloisterLv = 0;

    private UIButton _relicsDetails;

    private RelicGroup _group;
    /// <summary>
    /// Keys 3 to 5 are the only indices CanShowFx consults; a value of true allows that index.
    /// </summary>
    private readonly Dictionary<int, bool> _status;

    public UIRelicsWorship()
    {
        _status = new Dictionary<int, bool>
        {
            {3, false},
            {4, false},
            {5, false},
        };
    }
     
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Holy_ShrineUI");
    }
    
    //事件
    protected override void addEventListener()
    {
        // Each listener is removed in removeEventListener using the same handler.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Up_Relics_Worship, UpRelicsState);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_ChangeRelicResponse, OnChangeRelicResponse);
    }

    protected override void fillContent()
    {
        var data = DataMgr.CurCastleInfo;
        if (data != null)
        {
            _cloisterLv = data.BuildData.GetHighestBuildLv(BuildingType.btype_cloister);
        }

        // Refilling resets all three to true, undoing any false left by an earlier slot click.
        _status[3] = true;
        _status[4] = true;
        _status[5] = true;

        _relicsWorship = getElement<Transform>("Mid/relicsWorship");

        getElement<UIButton>("Top/Btn_return").onClick.Add(new EventDelegate(CloseWindow));
        
        _relicsDetails = getElement<UIButton>("Bottom/Btn");
        getElement<UILabel>("Bottom/Btn/Lbl_donation").text = I18N.T("relic_26");
        getElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("relic_34");

        _group = new RelicGroup(getChild("Bottom/group"));
        _group.Init();

        // Opens the details screen and closes this one.
        _relicsDetails.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_Relics_Details);
            Close();
        }));
        CreateRelicsState(DataMgr.CCastleGuid);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Up_Relics_Worship, UpRelicsState);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_ChangeRelicResponse, OnChangeRelicResponse);
    }


    /// <summary>
    /// Adds 2 to relic_pos, so positions 1, 2 and 3 set keys 3, 4 and 5; each key becomes true when
    /// its slot has a non-zero this_id.
    /// </summary>
    void OnChangeRelicResponse(CoreEvent<int> arg)
    {
        var msCastle = DataMgr.Instance.GetCastleInfoByGuid(arg.Data);
        if (msCastle == null)
        {
            return;
        }

        var oblationRelics = msCastle.RelicData.OblationRelics;
        for (int i = 0,__cnt = oblationRelics.Count; i < __cnt; i++)
        {
            _status[oblationRelics[i].relic_pos + 2] = oblationRelics[i].this_id != 0;
        }
    }

    protected override void afterFillContent()
    {
        
        _relicsWorship.SetMaterialRenderQueue(4000);
        PlayerPrefs.DeleteKey("1801");
        GuideConstants.Start("1801" , 91801);
    }
    
    /// <summary>
    /// Listed in order: the add markers for the sun, moon and star slots, then their active
    /// effects, so entries 3 to 5 are the active effects.
    /// </summary>
    protected override string[] FxPaths => new[]
    {
        "Mid/relicsWorship/relicsSun/circle_lock/add/FX_Add",
        "Mid/relicsWorship/relicsMoon/circle_lock/add/FX_Add",
        "Mid/relicsWorship/relicsStar/circle_lock/add/FX_Add",
        "Mid/relicsWorship/relicsSun/icon_active/FX_active",
        "Mid/relicsWorship/relicsMoon/icon_active/FX_active",
        "Mid/relicsWorship/relicsStar/icon_active/FX_active",
    };

    /// <summary>
    /// Indices 3 to 5 follow the status map and are false if a key is missing; every other index
    /// returns true.
    /// </summary>
    bool CanShowFx(int index)
    {
        switch (index)
        {
            case 3:
            case 4:
            case 5:
                return _status.ContainsKey(index) && _status[index];
            default:
                return true;
        }
    }

    protected override Func<int, bool> Func => CanShowFx;

    void CloseWindow()
    {
        Close();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    #region 数据Get

    void BindRelicsPos(List<UserRelicPosInfo> oblationRelics)
    {
       
        // The details button is enabled only when at least one slot holds a relic.
        _relicsDetails.isEnabled =  oblationRelics.Find(x => x.this_id != 0) != null;
        _group.SetDefault();
        // Child i of the shrine container is slot i + 1; UnlockPosLevelData[pos] gives the
        // cloister level that slot requires.
        for (int i = 0,__cnt = _relicsWorship.childCount ; i < __cnt; i++)
        {
            Transform relics = _relicsWorship.GetChild(i);
            int pos = i + 1;
            UserRelicPosInfo posInfo = oblationRelics.Find(x => x.relic_pos == pos);
            SetRelicInfo(relics, posInfo, DataMgr.Instance.UnlockPosLevelData[pos]);
        }
    }

    /// <summary>
    /// 重置圣遗物位置信息
    /// </summary>
    /// <param name="relics"></param>
    void SetRelicDefault(Transform relics)
    {
        Transform posLock = getElement<Transform>(relics, "circle_lock");
        Transform posActive = getElement<Transform>(relics, "icon_active");
        Transform posAdd = getElement<Transform>(relics, "circle_lock/add");
        Transform posLock2 = getElement<Transform>(relics, "circle_lock/lock");
        Transform Break = getElement<Transform>(relics, "FX_Break");
        // The locked look: lock ring and padlock shown; add marker, active icon and break effect
        // hidden.
        Break.gameObject.SetActive(false);
        posActive.gameObject.SetActive(false);
        posLock.gameObject.SetActive(true);
        posAdd.gameObject.SetActive(false);
        posLock2.gameObject.SetActive(true);
    }

    void SetRelicInfo(Transform relics, UserRelicPosInfo posInfo, int needLv)
    {
        UIButton btn = getElement<UIButton>(relics, "circle");
        
        // Clearing the handlers first leaves one handler per slot when slots are bound again.
        btn.onClick.Clear();
        
        SetRelicDefault(relics);
        // A slot above the cloister level keeps the locked look, and its button only shows a
        // notice.
        if (needLv > _cloisterLv)
        {
            btn.onClick.Add(new EventDelegate(() => UIMgr.Instance.AddMainUINotify(I18N.T("relic_35"))));
            return;
        }

        Transform posLock = getElement<Transform>(relics, "circle_lock");
        Transform posActive = getElement<Transform>(relics, "icon_active");
        Transform posAdd = getElement<Transform>(relics, "circle_lock/add");
        Transform posLock2 = getElement<Transform>(relics, "circle_lock/lock");
        var relicsIcon = getElement<UISprite>(relics, "icon_active/relicsIcon");
        UISprite quality = getElement<UISprite>(relics, "icon_active/box_quality");

        posAdd.gameObject.SetActive(true);
        posLock2.gameObject.SetActive(false);

        // Every unlocked slot, empty or occupied, opens the change preview with its posInfo
        // (possibly null) and turns off all three statuses.
        btn.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Change_Relics_Preview, posInfo);
            _status[3] = false;
            _status[4] = false;
            _status[5] = false;
        }));

        // An unlocked empty slot stops here, showing the add marker.
        if (posInfo == null || posInfo.this_id == 0)
        {
            return;
        }

        posActive.SetActive( true);
        posLock.SetActive( false);
        Log.I("relic", "{0} SetRelicInfo begin SetIcon pos {1} this_id {2}", GetType().Name, posInfo.relic_pos,posInfo.this_id);

        // A RelicId of 0 skips the icon and quality lookups, and an empty config value skips that
        // one field.
        int __configId = posInfo.RelicId;
        
        if (__configId != 0)
        {
            string __icon = ConfigMgr.Instance.getValue(__configId, "icon", "relic_attribute");

            if (!string.IsNullOrEmpty(__icon))
            {
                relicsIcon.spriteName = __icon;
            }

            string __level = ConfigMgr.Instance.getValue(__configId, "level", "relic_attribute");

            if (!string.IsNullOrEmpty(__level))
            {
                quality.spriteName = RelicsDataMgr.Instance.GetQuality(__level);
            }
        }
        
        // Only occupied slots reach this call; _group was reset in BindRelicsPos before the loop.
        _group.SetInfo(posInfo);
        Log.I("relic", "{0} SetRelicInfo end SetIcon pos {1} this_id {2}", GetType().Name, posInfo.relic_pos,posInfo.this_id);
    }

    /// <summary>
    /// 圣遗物消失
    /// </summary>
    /// <param name="disappearRelics"></param>
    void RelicsDisappear(List<UserRelicPosInfo> disappearRelics)
    {
        Log.I("relic", "begin RelicsDisappear");
        // Closes the details, change preview and item screens before the vanish effect plays.
        UIMgr.Instance.Close(EUIPage.UI_Relics_Details);
        UIMgr.Instance.Close(EUIPage.UI_Change_Relics_Preview);
        UIMgr.Instance.Close(EUIPage.UI_Change_Relics_Use_Item);

        for (int i = 0,_cnt = disappearRelics.Count; i < _cnt; i++)
        {
            UserRelicPosInfo posInfo = disappearRelics[i];
            // Child index relic_pos - 1 matches the 1-based slot numbering in BindRelicsPos.
            Transform relics = _relicsWorship.GetChild(posInfo.relic_pos - 1);
            Transform Break = getElement<Transform>(relics, "FX_Break");
            var relicsIcon = getElement<UISprite>(relics, "icon_active/relicsIcon");
            Transform posLock = getElement<Transform>(relics, "circle_lock");
            Transform posActive = getElement<Transform>(relics, "icon_active");
            // The active icon is first shown with no sprite. 0.5 s later the slot returns to the
            // locked look and the break effect plays, unless the icon has been destroyed by then.
            posLock.gameObject.SetActive(false);
            posActive.gameObject.SetActive(true);
            relicsIcon.spriteName = string.Empty;

            TimerMgr.Instance.AddTimer(()=>
            {
                if(relicsIcon)
                {
                    posLock.gameObject.SetActive(true);
                    posActive.gameObject.SetActive(false);
                    Break.gameObject.SetActive(true);
                }
                
                return false;
            },0.5f);
        }

        // Emptying the list means a later rebuild from the same castle data does not play the
        // effects again.
        disappearRelics.Clear();
        Log.I("relic", "end RelicsDisappear");
    }
    #endregion


    /// <summary>
    /// 刷新计时器
    /// </summary>
    /// <param name="oblationRelics"></param>
    void UpRelicsState(List<UserRelicPosInfo> oblationRelics)
    {
        for (int i = 0,_cnt = oblationRelics.Count; i < _cnt; i++)
        {
            UserRelicPosInfo posInfo = oblationRelics[i];
            if (posInfo.this_id == 0)
            {
                continue;
            }

            // For each occupied slot with time left, a 1 s repeating timer counts down and, once
            // past zero, re-requests the worship data if the screen still exists. The timer id is
            // added to RelicsDataMgr.RelicsInts.
            int time = posInfo.GetRelicsTime();
            if (time > 0)
            {
                int timed = TimerMgr.Instance.AddTimer(()=>
                {
                    if (time < 0 || !_relicsWorship)
                    {
                        if(_relicsWorship)
                        {
                            RelicsDataMgr.Instance.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
                        }
                        return false;
                    }
                    time--;
                    return true;

                },0,1);

                RelicsDataMgr.Instance.RelicsInts.Add(timed);
            }
        }
    }

    void UpRelicsState(CoreEvent<int> e)
    {
        // e.Data is the guid of the castle to rebuild.
        CreateRelicsState(e.Data);
    }

    void CreateRelicsState(int cityid)
    {
        // An unknown guid leaves the screen as it is. Otherwise the slots are bound, then the
        // vanish effects play, then the timers start.
        var msCastle = DataMgr.Instance.GetCastleInfoByGuid(cityid);
        if (msCastle == null)
        {
            return;
        }

        BindRelicsPos(msCastle.RelicData.OblationRelics);
        RelicsDisappear(msCastle.RelicData.DisappearRelics);
        UpRelicsState(msCastle.RelicData.OblationRelics);
    }
}
