/*
 * Shows a pop-up grid of heroes to choose from, either to give a hero a post or to pick one for
 * modes such as adventure, mass or expeditions, as set by HeroMgr.CurrentHeroChoiseType. Open
 * loads the Select_heroPOP asset. fillContent then binds the widgets and calls CreatHeroItem,
 * which sorts HeroMgr's hero list, clones one item per hero, marks each default, normal or locked,
 * and fills it through SetHeroItem and SetItemInfo. The static defaultHeroID holds the current
 * choice across openings. Clicks go to onClickFunc, which sends a job request or raises the hero
 * select event and then rebuilds the grid; the select, job success and hero list events move the
 * highlight or rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using DG.Tweening;

using proto.new_message;

public class UIHeroChangeCommon : UIBase
{
    /// <summary>
    /// Static, so the chosen hero survives closing and reopening the page; 0 means no choice, and
    /// every change is logged.
    /// </summary>
    public static int defaultHeroID
    {
        get{return _def;}
        set
        {
            Log.D("Prop defaultHeroID = {0}", value);
            _def = value;
        }
    }
    private static int _def = 0;
    Transform _item;
    /// <summary>
    /// Maps heroID to its grid item so the event handlers can restyle one item without a rebuild;
    /// CreatHeroItem refills it on every build.
    /// </summary>
    Dictionary<int, Transform> heroItemGroup = new Dictionary<int, Transform>();
    UIGrid m_Grid;
    UISprite TempClose;
    UILabel TitleName;
    UIPanel scrollView;
    UIScrollView view;
    protected override void addEventListener()
    {
        // Each handler added here has a matching removal in removeEventListener.
        EventSysteam.SetJobSuccess += SetJobSuccessFunc;
        EventSysteam.HeroChangeCommon_HeroSelect += HeroChangeCommon_HeroSelectFunc;
        EventSysteam.OnHeroListChanged += OnHeroListChanged;
    }

    protected override void removeEventListener()
    {
        EventSysteam.SetJobSuccess -= SetJobSuccessFunc;
        EventSysteam.HeroChangeCommon_HeroSelect -= HeroChangeCommon_HeroSelectFunc;
        EventSysteam.OnHeroListChanged -= OnHeroListChanged;
    }

    /// <summary>
    /// Castle id from the page's int argument; SetHeroItem and onClickFunc check this city's hero
    /// group with it.
    /// </summary>
    int cityId;

	public override void ClickReturnBack ()
	{
        // The back action closes the page only when IsMax returns true; otherwise it does nothing
        // here.
        if (!IsMax())
            return;
        TempCloseFunc();
    }

    public override void Open(UIData uidata,object data=null)
    {
        base.Open(uidata,data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Select_heroPOP");
    }

    public override void Dispose()
    {
        TitleName = null;
        m_Grid = null;
        heroItemGroup.Clear();
        heroItemGroup = null;
        base.Dispose();
    }

    void InitPage()
    {
        // The opener supplies this int; HeroPosItem, for one, passes DataMgr.CCastleGuid.
        cityId = GetArgData<int>();
        Log.DTag("hero", "初始化英雄选择界面,城堡ID:{0}", cityId);
        // The Item child is the template cloned once per hero in CreatHeroItem.
        _item = getChild("Item");
        m_Grid = getElement<UIGrid>("DragPanel/Panel/Grid");
        TempClose = getElement<UISprite>("bg");
        TitleName = getElement<UILabel>("Bg_pop/Lbl_title");
        TitleName.text = I18N.T("hero_chooice_1");
        scrollView = getElement<UIPanel>("DragPanel/Panel");
        view = getElement<UIScrollView>("DragPanel/Panel");
        // Tapping the background sprite closes the page.
        UIEventListener.Get(TempClose).onClick = TempCloseFunc;
    }


    void TempCloseFunc()
    {
        Close();
    }

    void HeroChangeCommon_HeroSelectFunc(HeroInfo info)
    {
        // The old choice loses its highlight first. If the selected hero has no item, nothing
        // stays highlighted while defaultHeroID keeps its old value.
        if (heroItemGroup.ContainsKey(defaultHeroID))
        {
            heroItemGroup[defaultHeroID].GetComponent<HeroItem>().ChangeDefaultShow(false);
        }
        if (heroItemGroup.ContainsKey((int)info.heroID))
        {
            defaultHeroID = (int)info.heroID;
            Log.D("HeroChangeCommon_HeroSelectFunc defaultHeroID={0}", defaultHeroID);
            heroItemGroup[(int)info.heroID].GetComponent<HeroItem>().ChangeDefaultShow(true);

            UIMgr.Instance.AddMainUINotify(I18N.T("mass_100"), false);
        }
    }

    void SetJobSuccessFunc(int heroID)
    {
        // Same swap as the select handler, but keyed by the hero id that comes with the job
        // success event.
        if (heroItemGroup.ContainsKey(defaultHeroID))
        {
            heroItemGroup[defaultHeroID].GetComponent<HeroItem>().ChangeDefaultShow(false);
        }
        if (heroItemGroup.ContainsKey(heroID))
        {
            heroItemGroup[heroID].GetComponent<HeroItem>().ChangeDefaultShow(true);
            defaultHeroID = heroID;
            Log.D("SetJobSuccessFunc defaultHeroID={0}",defaultHeroID);
        }
    }

    public static string GetSuccesRate(int heroid)
    {
        // Rounds the hero's special_success_ratio to two decimals and appends a percent sign, so
        // 7.126 gives "7.13%".
        return Math.Round((double)HeroMgr.Instance.GetHeroProperty(heroid, "special_success_ratio"), 2) + "%";
    }
    void DestroyAllChild()
    {
        int count = m_Grid.transform.childCount;
        // Walking from the last index keeps every remaining index valid even when a child leaves
        // the hierarchy at once.
        for (int i = count - 1; i >= 0; i--)
        {
            UnityEngineExtends.DestroyImmediateObj(m_Grid.transform.GetChild(i));
        }
        // The map is emptied as well, since its transforms were just destroyed.
        heroItemGroup.Clear();
    }

    void CreatHeroItem(bool reset = true)
    {
        DestroyAllChild();
        if(HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob)
        {
            // For posts, Lock and WorkTask heroes go last, equal states sort by id, and other
            // unequal states sort by state value.
            HeroMgr.Instance.heroGroup.Sort((item1, item2) =>
            {
                if (item1.heroState == item2.heroState)
                {
                    return item1.heroID.CompareTo(item2.heroID);
                }
                if (item2.heroState != (uint)enHeroState.Lock && item2.heroState != (uint)enHeroState.WorkTask)
                {
                    if (item1.heroState == (uint)enHeroState.Lock || item1.heroState == (uint)enHeroState.WorkTask)
                    {
                        return 1;
                    }
                }
                bool busy1 = item1.heroState == (uint)enHeroState.Lock || item1.heroState == (uint)enHeroState.WorkTask;
                bool busy2 = item2.heroState == (uint)enHeroState.Lock || item2.heroState == (uint)enHeroState.WorkTask;
                if (busy1 == busy2)
                {
                    return item1.heroState.CompareTo(item2.heroState);
                }
                return -1;
            });
        }
        else
        {
            // Outside post mode, Free heroes sort ahead of other states, and heroes of equal state
            // sort by id.
            HeroMgr.Instance.heroGroup.Sort((item1, item2) =>
            {
                if (item1.heroState == item2.heroState)
                {
                    return item1.heroID.CompareTo(item2.heroID);
                }
                if (item2.heroState == (uint)enHeroState.Free && item1.heroState != (uint)enHeroState.Free)
                {
                    return 1;
                }
                return -1;
            });
        }       
        Log.D("CreatHeroItem defaultHeroID={0}", defaultHeroID);
        Transform tempItem;
        // Every branch below reassigns status, so no value carries over from one hero to the next.
        int status = 1;
        foreach (HeroInfo result in HeroMgr.Instance.heroGroup)
        {
            tempItem = UnityEngineExtends.InstantiateObj(_item);
                
            // The current choice is isDefault whatever its state.
            if (defaultHeroID != 0 && defaultHeroID == result.heroID)
            {
                status = (int)HeroStatus.isDefault;
            }
            else
            {
                // Post mode locks only Lock and WorkTask heroes, so a generalUse hero stays
                // normal; other modes lock every hero that is not Free.
                if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob)
                {
                    if (result.heroState == (uint)enHeroState.Lock || result.heroState == (uint)enHeroState.WorkTask)
                    {
                        status = (int)HeroStatus.isLock;
                    }
                    else
                    {
                        status = (int)HeroStatus.isNomal;
                    }
                }
                else
                {
                    if (result.heroState == (uint)enHeroState.Free)
                    {
                        status = (int)HeroStatus.isNomal;
                    }
                    else
                    {
                        status = (int)HeroStatus.isLock;
                    }
                }
                    
            }

            // Parent, position and scale are reset so the grid lays the clone out at unit size.
            tempItem.transform.parent = m_Grid.transform;
            tempItem.transform.localPosition = Vector3.zero;
            tempItem.transform.localScale = Vector3.one;
            // The name carries the heroID, which onClickFunc and ClickCancel match to find the
            // hero again.
            tempItem.name = result.heroID.ToString();
            SetHeroItem(tempItem, result, status, reset);
            // SetHeroItem may destroy the clone, and Unity's bool test then reads false, so only
            // surviving items are moved to the front or stored.
            if (tempItem && defaultHeroID != 0 && defaultHeroID == result.heroID)
            {
                tempItem.SetAsFirstSibling();
            }
            if (tempItem)
            {
                // Dictionary.Add throws if heroGroup holds the same heroID twice.
                heroItemGroup.Add((int)result.heroID, tempItem);
            }
        }
        // Reposition lays out the surviving children, and ResetPosition scrolls the view back to
        // its start.
        m_Grid.Reposition();
        view.ResetPosition();
    }

    void SetCancleButtonShow()
    {
        // Reads the permit column of this mode's hero_choice row. A permit of 1 gives a 532-high
        // clip centred at y 10.9, and 2 gives a 594-high clip at y -20. Any other value, or a
        // missing row, only logs an error.
        var cfg_index_item = ConfigMgr.Instance.getTable("hero_choice");
        int curHeroChoiseType = (int)HeroMgr.Instance.CurrentHeroChoiseType;
        if (cfg_index_item.ContainsKey(curHeroChoiseType.ToString()))
        {
            int permit = int.Parse(cfg_index_item[curHeroChoiseType.ToString()]["permit"]);
            if (permit == 1)
            {
                scrollView.baseClipRegion = new Vector4(0, 10.9f, 470, 532);
            }
            else if (permit == 2)
            {
                scrollView.baseClipRegion = new Vector4(0, -20f, 470, 594);
            }
            else
            {
                Debug.LogError("No find this permit" + permit);
            }
        }
        else
        {
            Debug.LogError("hero_choice 表中无此选择类型：" + curHeroChoiseType);
        }
    }

    void SetHeroItem(Transform heroItem, HeroInfo m_heroInfo,int status, bool reset = true)
    {
        // In post mode, Free and generalUse heroes go through job filtering, and all others are
        // filled as they are. Modes other than post mode and the five listed below get no
        // SetItemInfo call, so their items stay as cloned.
        if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob)
        {
            if(m_heroInfo.heroState == (uint)enHeroState.Free || m_heroInfo.heroState == (uint)enHeroState.generalUse)
            {
                // For Governor, Scientist and DeputyGovernor, a hero outside this castle's group
                // loses its item. If the castle has no group, the item stays as cloned, without
                // hero data.
                switch(HeroMgr.Instance.CurrentJobOnClick)
                {
                    case (int)HeroJob.Governor:
                    case (int)HeroJob.Scientist:
                    case (int)HeroJob.DeputyGovernor:
                    {
                        if(HeroMgr.Instance.HeroGroupForCity.ContainsKey(cityId))
                        {
                            if( HeroMgr.Instance.HeroGroupForCity[cityId].Contains(m_heroInfo) )
                            {
                                if(m_heroInfo.heroJob.Contains((uint)HeroMgr.Instance.CurrentJobOnClick))
                                {
                                    SetItemInfo(heroItem, m_heroInfo, status);
                                }
                                else
                                {
                                    SetItemInfo(heroItem, m_heroInfo, status);
                                }
                            }
                            else
                            {
                                UnityEngineExtends.DestroyImmediateObj(heroItem);
                            }
                        }
                        else
                        {
                            Debug.LogError("CCastleGuid：" + cityId);
                        }
                        break;
                    }
                    default:
                    {
                        if(m_heroInfo.heroJob.Contains((uint)HeroMgr.Instance.CurrentJobOnClick))
                        {
                            SetItemInfo(heroItem, m_heroInfo, status);
                        }
                        else
                        {
                            SetItemInfo(heroItem, m_heroInfo, status);
                        }
                        
                        break;
                    }
                }
            }
            else
            {
                SetItemInfo(heroItem, m_heroInfo, status);
            }
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.adventure || HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.attackmonster || HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.Expeditions || HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.mass || HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask)
        {
            // In these five modes the chosen hero and every non-Free hero are filled directly;
            // other Free heroes go through the mode's hero_choice row.
            if(m_heroInfo.heroState == (uint)enHeroState.Free)
            {
                if(defaultHeroID != 0 && defaultHeroID == m_heroInfo.heroID)
                {
                    // Moves the chosen hero to the front of the grid's children.
                    heroItem.SetAsFirstSibling();
                    SetItemInfo(heroItem, m_heroInfo, status);
                }
                else
                {
                    var cfg_index_item = ConfigMgr.Instance.getTable("hero_choice");
                    int curHeroChoiseType = (int)HeroMgr.Instance.CurrentHeroChoiseType;
                    if (cfg_index_item.ContainsKey(curHeroChoiseType.ToString()))
                    {
                        // The default column names a job. A Free hero holding it while nothing is
                        // chosen fills normally, but in the TeamLeader case only when the castle
                        // has a hero group.
                        int _default = int.Parse(cfg_index_item[curHeroChoiseType.ToString()]["default"]);
                        if(m_heroInfo.heroJob.Contains((uint)_default) && defaultHeroID == 0)
                        {
                            if (_default != (int)HeroJob.TeamLeader)
                            {
                                SetItemInfo(heroItem, m_heroInfo, status);
                            }
                            else
                            {
                                if(HeroMgr.Instance.HeroGroupForCity.ContainsKey(cityId))
                                {
                                    if(HeroMgr.Instance.HeroGroupForCity[cityId].Contains(m_heroInfo))
                                    {
                                        SetItemInfo(heroItem, m_heroInfo, status);
                                    }
                                    else
                                    {
                                        SetItemInfo(heroItem, m_heroInfo, status);
                                    }
                                }
                                else
                                {
                                    Debug.LogError("CCastleGuid：" + cityId);
                                }
                            }
                        }
                        else
                        {
                            SetItemInfo(heroItem, m_heroInfo, status);
                        }
                    }
                    else
                    {
                        // Without a hero_choice row, only WorkTask mode fills the item; other
                        // modes leave it as cloned.
                        Debug.LogError("当前类型不在hero_choice表中"+HeroMgr.Instance.CurrentHeroChoiseType);
                        if(HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask)
                        {
                            SetItemInfo(heroItem, m_heroInfo, status);
                        }
                    }
                }
            }
            else
            {
                SetItemInfo(heroItem, m_heroInfo, status);
            }
        }
    }
   
    void SetItemInfo(Transform heroItem,HeroInfo m_heroInfo,int status)
    {
        // Each item needs these child paths; Lock status tints the portrait and the level badge
        // black.
        UISprite icon_picture = heroItem.transform.FindChild("Icon_picture").GetComponent<UISprite>();
        UISprite icon_level = heroItem.transform.FindChild("Icon_picture/Icon_lv").GetComponent<UISprite>();
        icon_picture.spriteName = HeroMgr.Instance.ShowHeroIcon(m_heroInfo.heroFace, 1);
        if(status == (int)HeroStatus.isLock)
        {
            icon_picture.color = icon_level.color = Color.black;
        }
        else
        {
            icon_picture.color = icon_level.color = Color.white;
        }
        
        heroItem.transform.FindChild("Icon_picture/Lbl_lv").GetComponent<UILabel>().text = m_heroInfo.heroLevel.ToString();
        heroItem.transform.FindChild("Lbl_name").GetComponent<UILabel>().text = m_heroInfo.heroName;

        Transform bg_Select = heroItem.transform.FindChild("bg_select");
        if(status == (int)HeroStatus.isDefault)
        {
            bg_Select.gameObject.SetActive(true);
        }
        else
        {
            bg_Select.gameObject.SetActive(false);
        }
        UISprite bg = heroItem.transform.FindChild("bg").GetComponent<UISprite>();
        // The chosen item is green at alpha 98/255 (about 0.38), a normal item is white at that
        // alpha, and a locked item is opaque black.
        if (status == (int)HeroStatus.isDefault)
        {
            bg.spriteName = "Btn_YingXiong_XuanZhong1";
            bg.color = new Color(169/ 255.0f, 251/ 255.0f, 76 / 255.0f, 98 / 255.0f);
        }
        else if (status == (int)HeroStatus.isNomal)
        {
            bg.spriteName = "Btn_YingXiong_XuanZhong1";
            bg.color = new Color(1f, 1f, 1f, 98 / 255.0f);

        }
        else
        {
            bg.spriteName = "Btn_YingXiong_XuanZhong1";
            bg.color = Color.black;
        }

        Transform Lbl_num = heroItem.transform.FindChild("Lbl_LV/Lbl_num");
        // Free heroes show their power through ToPermil inside NGUI colour tags; other heroes show
        // a red label with their state text.
        if (m_heroInfo.heroState == (uint)enHeroState.Free)
        {
            if(Lbl_num)
                Lbl_num.gameObject.SetActive(false);
            heroItem.transform.FindChild("Lbl_LV").GetComponent<UILabel>().color = Color.white;
            heroItem.transform.FindChild("Lbl_LV").GetComponent<UILabel>().text = "[381600]" + string.Format(I18N.T("player_info_34"), "[-][78ff44]") + m_heroInfo.heroPower.ToPermil() + "[-]";
        }
        else
        {
            if(Lbl_num)
                Lbl_num.gameObject.SetActive(false);
            heroItem.transform.FindChild("Lbl_LV").GetComponent<UILabel>().text = string.Format("[ff0000]{0}:{1}[-]", I18N.T("mass_22"), HeroMgr.Instance.GetStateStrByState(m_heroInfo.heroState));
        }

        // The whole item takes clicks. The Btn child serves as a cancel button only on the chosen
        // hero, and never in post mode.
        UIEventListener.Get(heroItem).onClickTransform = onClickFunc;
        if(defaultHeroID != m_heroInfo.heroID)
        {
            heroItem.transform.FindChild("Btn").gameObject.SetActive(false);
        }
        else if(HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob)
        {
            heroItem.transform.FindChild("Btn").gameObject.SetActive(false);
        }
        else
        {
            UISprite cancleButton = heroItem.transform.FindChild("Btn").GetComponent<UISprite>();
            cancleButton.spriteName = "Btn_red_1";
            heroItem.transform.FindChild("Btn/gou").GetComponent<UILabel>().text = I18N.T("chat_12");
            heroItem.transform.FindChild("Btn").gameObject.SetActive(true);
            Transform btns = heroItem.transform.FindChild("Btn");
            UIEventListener.Get(btns).onClickTransform = ClickCancel;
        }
    }

    void ClickCancel(Transform go)
    { 
        // The button's parent is the item, whose name is the heroID.
        HeroInfo cur = HeroMgr.Instance.heroGroup.Find(item => item.heroID.ToString() == go.transform.parent.name);
        Transform tr = go.transform.parent;
        
        // Clears the choice and redraws only this item as normal; the rest of the grid is not
        // rebuilt.
        defaultHeroID = 0;
        SetItemInfo(tr, cur, (int)HeroStatus.isNomal);
        EventSysteam.UpCancelSelectHeroMsg();
        
    }
    void onClickFunc(Transform ob)
    {
        // Finds the hero by the item name set in CreatHeroItem.
        HeroInfo cur = HeroMgr.Instance.heroGroup.Find(item => item.heroID.ToString() == ob.name);
        // A click on the current choice, or on a Lock or WorkTask hero, changes nothing.
        if (defaultHeroID == cur.heroID)
        {
            return;
        }
        if(cur.heroState == (uint)enHeroState.WorkTask || cur.heroState == (uint)enHeroState.Lock)
        {
            return;
        }
        
        // For posts and free heroes the choice is stored before the mode checks, so it stays even
        // when an early return skips the rebuild.
        if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob || cur.heroState == (uint)enHeroState.Free)
            defaultHeroID = (int)cur.heroID;
        Log.D("onClickFunc defaultHeroID={0}", defaultHeroID);
        if (HeroMgr.Instance.CurrentHeroChoiseType ==  HeroMgr.CommonHeroChoise.SetJob)
        {
            // A hero that already holds the clicked job returns before any request and before the
            // rebuild, though defaultHeroID was already set above.
            if (cur.heroJob.Contains((uint)HeroMgr.Instance.CurrentJobOnClick))
            {
                return;
            }
            switch (HeroMgr.Instance.CurrentJobOnClick)
            { 
                case (int)HeroJob.Governor:
                case (int)HeroJob.Scientist:
                case (int)HeroJob.DeputyGovernor:
                {
                    // A castle with no entry in the city map gets the notice.
                    if(HeroMgr.Instance.HeroGroupForCity.ContainsKey(cityId) && HeroMgr.Instance.HeroGroupForCity[cityId].Contains(cur))
                    {
                        JobDataMgr.Instance.SetHeroJobRequest(HeroMgr.Instance.CurrentJobOnClick,(int)cur.heroID);
                    }
                    else
                    {
                        UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_23"), false);
                    }
                    break;
                }
                default:
                {
                    JobDataMgr.Instance.SetHeroJobRequest(HeroMgr.Instance.CurrentJobOnClick,(int)cur.heroID);
                    break;
                }
            }
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.Expeditions)
        {
            // Each of these modes ignores non-Free heroes and raises the select event, which also
            // reaches HeroChangeCommon_HeroSelectFunc on this page.
            if(cur.heroState != (uint)enHeroState.Free)
            {
                return;
            }
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(cur);
        }
        else if( HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.mass)
        {
            if (cur.heroState != (uint)enHeroState.Free)
            {
                return;
            }
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(cur);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.attackmonster)
        {
            if (cur.heroState != (uint)enHeroState.Free)
            {
                return;
            }
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(cur);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.adventure)
        {
            if (cur.heroState != (uint)enHeroState.Free)
            {
                return;
            }
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(cur);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask)
        {
            if (cur.heroState != (uint)enHeroState.Free)
            {
                return;
            }
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(cur);
        }
        
        // Rebuilds with reset false so the new defaultHeroID shows as the chosen item.
        CreatHeroItem(false);
        
    }
    protected override void fillContent()
    {
        InitPage();
        CreatHeroItem(true);
    }

    private void OnHeroListChanged()
    {
        // With no choice, HeroMgr suggests a default hero for the mode. If it has none,
        // defaultHeroID stays 0 and the grid is not rebuilt.
        if (defaultHeroID == 0)
        {
            var _heroInfo = HeroMgr.Instance.GetDefaultHeroForFunc(HeroMgr.Instance.CurrentHeroChoiseType);
            if (_heroInfo != null)
                defaultHeroID = (int)_heroInfo.heroID;
        }
        if (defaultHeroID != 0)
        {
            CreatHeroItem();
        }
    }
}
