/*
 * Shows the detail page for the hero in HeroMgr.CurrentHeroID. It fills the name, job, experience
 * bar, ten equipment slots, three bottom skill icons and a 3D model. Open requests the page asset,
 * and fillContent then runs InitPage first, because every later step reads the widgets it binds.
 * Equipment arrives through EventSysteam events: ShowAvataEquip clears all slots and puts each
 * EquipData into one of five left or five right slots by its position. When the hero's heroState
 * is 3 or 7, a separate "Prison" button set with a countdown replaces the normal bottom buttons.
 * Pages hidden on entry are shown again by Btn_CloseUIPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;
using proto;
using proto.new_message;

public class UIHeroParticularInfo : UIBase
{
    /// <summary>
    /// Maps bottom skill slot numbers 1 to 3 to the three SkillGroupItems. It is rebuilt on each
    /// ShowBottomSkillIcon, so only keys 1, 2 and 3 exist when skills from HeroMgr are looked up.
    /// </summary>
    private Dictionary<int, SkillGroupItem> SkillIconGroup = new Dictionary<int, SkillGroupItem>();
    private UIButton Btn_return;
    private Transform modelParent;
    private UISlider m_ProgressBar;
    private UILabel progressbaeLable;
    private UILabel LvLable;
    private UIButton addButton;
    private UIButton BeginnerButton;
    private UILabel heroName;
    private UILabel heroJob;
    /// <summary>
    /// Five slots per side: leftIcon[i] is bound to Pos[i] and rightIcon[i] to Pos[i + 5], using
    /// the Pos order built in InitPage.
    /// </summary>
    private EquipItem[] leftIcon;
    private EquipItem[] rightIcon;
    private SkillGroupItem Item_a;
    private SkillGroupItem Item_b;
    private SkillGroupItem Item_c;
    /// <summary>
    /// Folder prefix joined with modleStr for Resources.Load in Creat3Dmodle.
    /// </summary>
    private string Path = "Hero/";
    private UIButton ReNameButton;
    private UIButton ShowSkillUIButton;
    private UIButton ShowSkillUIButton2;
    private UIButton PropertyUIButton;
    private UIButton PropertyUIButton2;
    private UIButton ArmesUIButton;
    private UIButton ArmesUIButton2;
    private GameObject HeroReNameUI;
    private UIPanel EffGroup;
    private GameObject modelCollider;
    private GameObject model_bgx;
    private GameObject ShanGuang_Fx;
    private EquipItem CurrentEquip;
    private UILabel lbl_Title;
    private UILabel BottomLeft;
    private UILabel BottomCenter;
    private UILabel BottomRight;

    private UILabel BottomLeft2;
    private UILabel BottomCenter2;
    private UILabel BottomRight2;
    private Transform leftLock;
    private Transform rightLock;
    /// <summary>
    /// Model name read from the hero_avatar config line. If that line is missing, it keeps its
    /// earlier value, which is empty on first use.
    /// </summary>
    private string modleStr = string.Empty;
    //是否被隐藏过
    private bool _hasHideBar;
    /// <summary>
    /// Page hidden by fillContent when it is open. _hasHideBar records that, so Btn_CloseUIPanel
    /// shows it again only in that case.
    /// </summary>
    private EUIPage bar;
    /// <summary>
    /// Set when the alliance city page was open on entry and hidden here, so that closing this page
    /// shows it again.
    /// </summary>
    private bool fromAllianceCity = false;

	public override void Open (UIData uidata, object data = null)
	{
		base.Open (uidata, data);
        // Asks AssetsMgr for the HeroParticularInfoUI asset in the ui.ab bundle, with onLoadRes as
        // the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "HeroParticularInfoUI");
     
	}

    /// <summary>
    /// Subscribes six EventSysteam handlers and two EventMgr listeners. removeEventListener
    /// detaches exactly the same eight.
    /// </summary>
    protected override void addEventListener()
    {
        base.addEventListener();
        EventSysteam.GetHeroEquipList += OnGetHeroEquipList;
        EventSysteam.OnGetHeroEquipList += OnGetHeroEquipListFunc;
        EventSysteam.CloseHeroReNameUI += CloseHeroReNameUIFunc;
        EventSysteam.NotifySecondUI += SetSecondUIPos;
        EventSysteam.Hero_Rename += Hero_RenameFunc;
        EventSysteam.UpdateHeroEXP += UpdateHeroEXPFunc;
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Change_Hero_Equip_Opened, OnOpenChangeHeroEquip);
        EventMgr.Instance.AddEventListener<EquipEventContext>(ECoreEventType.EID_EquipUpdate, OnEquipUpdate);
    }

    protected override void removeEventListener()
    {
        EventSysteam.GetHeroEquipList -= OnGetHeroEquipList;
        EventSysteam.CloseHeroReNameUI -= CloseHeroReNameUIFunc;
        EventSysteam.NotifySecondUI -= SetSecondUIPos;
        EventSysteam.Hero_Rename -= Hero_RenameFunc;
        EventSysteam.UpdateHeroEXP -= UpdateHeroEXPFunc;
        EventSysteam.OnGetHeroEquipList -= OnGetHeroEquipListFunc;
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Change_Hero_Equip_Opened, OnOpenChangeHeroEquip);
        EventMgr.Instance.RemoveEventListener<EquipEventContext>(ECoreEventType.EID_EquipUpdate, OnEquipUpdate);
    }

    private void OnEquipUpdate(CoreEvent<EquipEventContext> e)
    {
        // Only updates that delete equipment refresh the add hints on the slots. Updates without
        // deletions leave the slots as they are.
        if (e.Data.DeleteList.Count>0)
        {
            RefreshAddTo();
        }
    }

    /// <summary>
    /// The rename panel counts as open only when it sits at localPosition zero, because
    /// SetSecondUIPos parks it far away otherwise. Back then closes that panel through its
    /// CloseButton's click handler instead of leaving the page.
    /// </summary>
    public override void ClickReturnBack()
    {
        if (HeroReNameUI.transform.localPosition ==Vector3.zero)
        {
            GameObject BackButton = HeroReNameUI.GetComponent<HeroReName>().CloseButton;
            UIEventListener.Get(BackButton.transform).onClick();
        }
        else
        {
            // Runs the return button's click delegates, which InitPage bound to Btn_CloseUIPanel.
            EventDelegate.Execute(Btn_return.onClick);
        }
    }

    protected override void fillContent()
    {
        // Hides pages that were open before this one and records which ones, so Btn_CloseUIPanel
        // can restore them.
        if (UIMgr.Instance.GetPage(EUIPage.UI_AllianceCity)!=null)
        {
            fromAllianceCity = true;
            UIMgr.Instance.Hide(EUIPage.UI_AllianceCity);
        }
        bar = EUIPage.UI_UIHeroPostSet;
        if(UIMgr.Instance.GetPage(bar) != null)
        {
            _hasHideBar = true;
            UIMgr.Instance.Hide(bar);
        }
        // InitPage must run first: every following call reads the widget fields it assigns.
        InitPage();
        ShowInfo();
        SetEquipIconToNull();
        Creat3Dmodle();
        SetSecondUIPos(HeroReNameUI, false);
        HeroEXProBarShow();
        ShowBottomSkillIcon();
        UpdateColloder();
       
    }
    /// <summary>
    /// 装备显示和隐藏
    /// </summary>
    /// <param name="arg"></param>
    private void OnOpenChangeHeroEquip(CoreEvent<bool> arg)
    {
        // Hides the model and effects while the change-equipment panel is open, and shows them
        // again when it closes.
        SetModelShow(!arg.Data);
    }
    /// <summary>
    /// 更新碰撞
    /// </summary>
    private void UpdateColloder()
    {
        // Switching both objects off and back on makes Unity call OnDisable and OnEnable on their
        // components after the model has been created.
        model_bgx.SetActive(false);
        modelCollider.SetActive(false);
        model_bgx.SetActive(true);
        modelCollider.SetActive(true);
    }
    /// <summary>
    /// 收到请求装备包数据
    /// </summary>
    /// <param name="heroid"></param>
    private void OnGetHeroEquipList(int heroid)
    {
        // A reply is accepted only for the hero currently shown. A reply for any other ID is
        // logged and ignored.
        if (heroid == HeroMgr.Instance.CurrentHeroID)
        {
            if (HeroMgr.Instance.EquipmentGroupInHeroBody.ContainsKey(heroid))
            {
                ShowAvataEquip(HeroMgr.Instance.EquipmentGroupInHeroBody[heroid]);
                // After the redraw, the equipment held in CurrentEquip, if any, is raised again
                // through RaiseHeroEquipPart.
                if (CurrentEquip != null)
                {
                    EventSysteam.RaiseHeroEquipPart(CurrentEquip);
                }
            }
            else
            {
                Debug.LogError("No Find this ID In HeroMgr_EquipmentGroupInHeroBody!" + " " + " ID=" + heroid);
            }
        }
        else
        {
            Debug.LogError("(返回时收到的ID)Notify_heroID=" + heroid + "  (请求时发出的ID)HeroMgr_CurrentHeroID" + "+" + HeroMgr.Instance.CurrentHeroID);
        }
    }

    //左右UI移动
    public void SetSecondUIPos(GameObject secondUi, bool isShow)
    {
        // true moves the panel to the origin and hides the model. false parks it at y = 1e11, far
        // off screen, and shows the model. ClickReturnBack depends on this zero-position test.
        if (isShow)//是改名    不改名显示传false
        {
            SetModelShow(false);
            secondUi.gameObject.transform.localPosition = Vector3.zero;
        }
        else
        {
            SetModelShow(true);
            secondUi.gameObject.transform.localPosition = new Vector3(0f, 100000000000f, 0f);
        }
    }

    /// <summary>
    /// 关闭改名UI
    /// </summary>
    private void CloseHeroReNameUIFunc()
    {
        SetSecondUIPos(HeroReNameUI, false);
        modelParent.gameObject.SetActive(true);
        EffGroup.gameObject.SetActive(true);
    }
    /// <summary>
    /// 显示3D模型和特效
    /// </summary>
    /// <param name="isshow"></param>
    public void SetModelShow(bool isshow)
    {
        modelParent.gameObject.SetActive(isshow);
        EffGroup.gameObject.SetActive(isshow);
    }

    private void ShowInfo()
    {
        heroName.text = HeroMgr.Instance.CurrentHeroName;
        var jname = JobDataMgr.Instance.GetHeroJobs(HeroMgr.Instance.CurrentHeroID);
        // The job label's parent holds the whole job row. It is hidden when the hero has no job
        // text.
        var tf = heroJob.transform.parent;
        if (string.IsNullOrEmpty(jname))
        {
            // activeSelf is checked first so SetActive runs only when the state actually changes.
            if (tf.gameObject.activeSelf)
                tf.gameObject.SetActive(false);
        }
        else
        {
            if (!tf.gameObject.activeSelf)
                tf.gameObject.SetActive(true);
            heroJob.text = jname.GetStr(20);
        }
    }

    private void InitPage()
    {
        modelCollider = getChild("modelCollider").gameObject;
        model_bgx = getChild("model_bgx").gameObject;
       
        modelParent = getChild("modelParent");
        Btn_return = getElement<UIButton>("Top_bg/Btn_Return");
        m_ProgressBar = getElement<UISlider>("TopInfo/ProgressGroup/UISlider");
        progressbaeLable = getElement<UILabel>("TopInfo/ProgressGroup/UISlider/Label");
        LvLable = getElement<UILabel>("TopInfo/ProgressGroup/LvGroup/Label");
        addButton = getElement<UIButton>("TopInfo/ProgressGroup/AddButton");
        BeginnerButton = getElement<UIButton>("TopInfo/ProgressGroup/BeginnerButton");
        heroName = getElement<UILabel>("TopInfo/HeroNameShow/NameLabel");
        heroJob = getElement<UILabel>("TopInfo/HeroJob/NameLabel");
        ShanGuang_Fx = getChild("TopInfo/ProgressGroup/AddButton/Background/Fxs").gameObject;
        ShanGuang_Fx.SetActive(false);

        // 装备
        string[] strName = { "a", "b", "c", "d", "e" };
        EquipPos[] Pos =
        {EquipPos.EquipPos_header, 
         EquipPos.EquipPos_plastron, 
         EquipPos.EquipPos_leg, 
         EquipPos.quipPos_accessory, 
         EquipPos.EquipPos_accessory2, 
         EquipPos.EquipPos_Weapon,  
         EquipPos.EquipPos_hand, 
         EquipPos.EquipPos_foot, 
         EquipPos.EquipPos_finger,
         EquipPos.EquipPos_finger2
         };
        // Eight types for ten slots: the fifth slot on each side reuses a type, so the last index
        // of each side is handled separately below.
        HeroMgr.ItemEquipmentType[] types =
        {
            HeroMgr.ItemEquipmentType.head,
            HeroMgr.ItemEquipmentType.clothes,
            HeroMgr.ItemEquipmentType.pants,
            HeroMgr.ItemEquipmentType.accessories,
            HeroMgr.ItemEquipmentType.weapon,
            HeroMgr.ItemEquipmentType.glove,
            HeroMgr.ItemEquipmentType.shoes,
            HeroMgr.ItemEquipmentType.ring,
        };
        leftIcon = new EquipItem[strName.Length];
        rightIcon = new EquipItem[strName.Length];
        for (int i = 0, len = strName.Length; i < len; i++)
        {
            leftIcon[i] = new EquipItem(getChild(string.Format("Left_ItemIcon/IconItem_left_{0}", strName[i])));
            leftIcon[i].Pos = Pos[i];
            // (i + 1) % 5 is 0 only for i = 4. Left slot e therefore gets types[3] (accessories)
            // like slot d, and right slot e gets types[7] (ring) like right slot d. For i = 1,
            // left gets types[1] (clothes) and right gets types[5] (glove).
            if ((i + 1) % 5 == 0)
                leftIcon[i].type = types[3];
            else
                leftIcon[i].type = types[i];

            rightIcon[i] = new EquipItem(getChild(string.Format("Right_ItemIcon/IconItem_Right_{0}", strName[i])));
            rightIcon[i].Pos = Pos[i + strName.Length];
            if ((i + 1) % 5 == 0)
                rightIcon[i].type = types[7];
            else
                rightIcon[i].type = types[i + 4];

        }
        // The fifth slot on each side shows its tips toward its own side.
        leftIcon[4].SetTipsLeft();
        rightIcon[4].SetTipsRight();

        Item_a = getElement<SkillGroupItem>("BottomSkillGroup/SkillGroup_a");
        Item_b = getElement<SkillGroupItem>("BottomSkillGroup/SkillGroup_b");
        Item_c = getElement<SkillGroupItem>("BottomSkillGroup/SkillGroup_c");


        ShowSkillUIButton = getElement<UIButton>("Bottom_button/ShowSkillUIButton");
        PropertyUIButton = getElement<UIButton>("Bottom_button/PropertyUIButton");
        ArmesUIButton = getElement<UIButton>("Bottom_button/ArmesUIButton");
        
        ShowSkillUIButton2 = getElement<UIButton>("Prison/Bottom_button/ShowSkillUIButton");
        PropertyUIButton2 = getElement<UIButton>("Prison/Bottom_button/PropertyUIButton");
        ArmesUIButton2 = getElement<UIButton>("Prison/Bottom_button/ArmesUIButton");

        
        ReNameButton = getElement<UIButton>("TopInfo/HeroNameShow");
        HeroReNameUI = getChild("SecondUI_HeroReNameUI").gameObject;

        EffGroup = getElement<UIPanel>("FX_HeroShow");
        // Puts the hero-show effect materials in render queue 4500, above Unity's Transparent
        // (3000) and Overlay (4000) queues, so they draw after those.
        EffGroup.gameObject.transform.SetMaterialRenderQueue(4500);

       
        SetButtonClickEvent(Btn_return, Btn_CloseUIPanel);
        SetButtonClickEvent(addButton, addButtonFunc);
        SetButtonClickEvent(BeginnerButton, BeginnerButtonFunc);

        // The normal equipment button stays disabled, although a click handler is bound to it
        // further down.
        ArmesUIButton.isEnabled = false;

       
        SetButtonClickEvent(ReNameButton, ReNameButtonFunc);
    
        
        lbl_Title = getElement<UILabel>("Top_bg/Bg/lbl_Title");
        BottomLeft = getElement<UILabel>("Bottom_button/ArmesUIButton/Label");
        BottomCenter = getElement<UILabel>("Bottom_button/PropertyUIButton/Label");
        BottomRight = getElement<UILabel>("Bottom_button/ShowSkillUIButton/Label");
        BottomLeft2 = getElement<UILabel>("Prison/Bottom_button/ArmesUIButton/Label");
        BottomCenter2 = getElement<UILabel>("Prison/Bottom_button/PropertyUIButton/Label");
        BottomRight2 = getElement<UILabel>("Prison/Bottom_button/ShowSkillUIButton/Label");
        lbl_Title.text = I18N.T("hero_13");

        // States 3 and 7 use the Prison button set. In that case only the prison labels and
        // handlers are set, and the normal set's labels stay unfilled.
        if (HeroMgr.Instance.CurrentHeroInfo != null && (HeroMgr.Instance.CurrentHeroInfo.heroState == 3 || HeroMgr.Instance.CurrentHeroInfo.heroState == 7))
        {
            var slider = getElement<UISlider>("Prison/Bottom_button/Bottom_bg/ProgressBarItem");
            var lbl = getElement<UILabel>("Prison/Bottom_button/Bottom_bg/ProgressBarItem/lbl_time");
            BottomLeft2.text = I18N.T("prison_9");
            BottomCenter2.text = I18N.T("prison_11");
            BottomRight2.text = I18N.T("prison_10");
           
            SetButtonClickEvent(ShowSkillUIButton2, RescueFunc);
            SetButtonClickEvent(PropertyUIButton2, WantedFunc);
            // The wanted button gets a handler but is then disabled, while the contact button is
            // explicitly enabled.
            SetButtonDisable(PropertyUIButton2);

            SetButtonClickEvent(ArmesUIButton2, ContactHunterFunc);
            ArmesUIButton2.isEnabled = true;

            // CurrentExtend is parsed as JSON. Appending string.Empty turns the value into text,
            // so int.Parse accepts it whether it is stored as a number or as a string.
            JsonData data = JsonMapper.ToObject(HeroMgr.Instance.CurrentExtend);
            if (data.Contains("prison_left_time"))
            {
                int timeStamp = int.Parse(data["prison_left_time"] + string.Empty);
                // The countdown label uses prison_8 for state 3 and prison_7 for state 7.
                string key = HeroMgr.Instance.CurrentHeroInfo.heroState == 3 ? "prison_8" : "prison_7";
                // The lambda captures the local timeStamp, so each call draws the current value
                // and then counts it down by one. It returns false after drawing 0; for example, 2
                // draws 2, 1 and 0 before stopping. The slider shows the remaining fraction of
                // UIPrisonMsg.TotalTime.
                TimerMgr.Instance.AddTimer(() =>
                {
                    
                    slider.value = (float)timeStamp / UIPrisonMsg.TotalTime;
                    lbl.text = I18N.T(key) + ":" + UIUsefulTool.FormatTimeStr(timeStamp);
                    if (timeStamp <= 0)
                    {
                        return false;
                    }
                    else
                    {
                        timeStamp--;
                        return true;
                    }
                }, 0, 1, 0);
            }
        }
        else
        {
            BottomLeft.text = I18N.T("hero_23");
            BottomCenter.text = I18N.T("hero_24");
            BottomRight.text = I18N.T("hero_11");
           
            SetButtonClickEvent(ShowSkillUIButton, ShowSkillUIButtonFunc);
            SetButtonClickEvent(PropertyUIButton, PropertyUIButtonFunc);
            SetButtonClickEvent(ArmesUIButton, ArmesUIButtonFunc);

        }
       
    }

    /// 返回按钮
    public void Btn_CloseUIPanel()
    {
        // Closes this page before restoring any others. The hero post page is shown again only if
        // fillContent hid it, and the flag is cleared so it cannot be shown twice.
        Close();
        if (_hasHideBar)
        {
            _hasHideBar = false;
            UIMgr.Instance.Show(bar);
        }
        // If a UI_HeroChangeCommon page exists, the march preparation page and that page are shown
        // again; otherwise the hero list opens.
        if (UIMgr.Instance.GetPage(EUIPage.UI_HeroChangeCommon) == null)
        {
            UIMgr.Instance.Open(EUIPage.UI_HeroList);
        }
        else
        {
            UIMgr.Instance.Show(EUIPage.UI_marchPrepare);
            UIMgr.Instance.Show(EUIPage.UI_HeroChangeCommon);
        }
        if (fromAllianceCity)
            UIMgr.Instance.Show(EUIPage.UI_AllianceCity);
    }

    /// 增加经验按钮
    public void addButtonFunc()
    {

        // Leaves this page for the experience item page. That page is not reopened from here.
        UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
        UIMgr.Instance.Open(EUIPage.UI_HeroExpItem);
    }
    /// 新人指导按钮
    public void BeginnerButtonFunc() { }

    /// 切换到技能
    public void ShowSkillUIButtonFunc()
    {
        // The flag is set before the skill page opens, so it is already true when that page runs.
        HeroMgr.Instance.isParticularComeInSkillUI = true;
        UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
        UIMgr.Instance.Open(EUIPage.UI_HeroSkill);
    }

    /// 切换到属性
    public void PropertyUIButtonFunc()
    {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_HeroProperty);
    }

    /// 切换到装备UI
    public void ArmesUIButtonFunc()
    {
    }

    private void ContactHunterFunc()
    {
        // This page is hidden rather than closed, and its page ID is passed to SendEmail with the
        // jailer's prison_id and prison_name.
        UIMgr.Instance.Hide(EUIPage.UI_HeroParticularInfo);
        JsonData data = JsonMapper.ToObject(HeroMgr.Instance.CurrentExtend);
        if (data.Contains("prison_id"))
        {
            int uid = int.Parse(data["prison_id"] + string.Empty);
            UIPrisonMsg.SendEmail(
                uid,
                data["prison_name"] + string.Empty,
                string.Empty,
                (int)SendType.ST_NORMAL,
                EUIPage.UI_HeroParticularInfo);
        }
    }

    private void WantedFunc()
    {
        
    }

    private void RescueFunc()
    {
        // The rescue uses the prison_x and prison_y coordinates stored in the hero's extend JSON.
        // Nothing happens when prison_x is absent.
        JsonData data = JsonMapper.ToObject(HeroMgr.Instance.CurrentExtend);
        if (data.Contains("prison_x"))
        {
            int x = int.Parse(data["prison_x"].ToString());
            int y = int.Parse(data["prison_y"].ToString());
            UIPrisonMsg.Rescue(x, y);
        }
    }

    /// 切换到改名UI
    public void ReNameButtonFunc()
    {
        // Clears the input and fills the rename preview with the current hero's face, name and
        // level before the panel is moved into view.
        HeroReName reName = HeroReNameUI.GetComponent<HeroReName>();
        reName.m_Input.value = string.Empty;
        reName.SetHeroUIShow(HeroMgr.Instance.CurrentHeroInfo.heroFace, HeroMgr.Instance.CurrentHeroInfo.heroName, HeroMgr.Instance.CurrentHeroInfo.heroLevel.ToString());

        SetSecondUIPos(HeroReNameUI, true);
        modelParent.gameObject.SetActive(false);
        HeroReNameUI.SetActive(true);
        EffGroup.gameObject.SetActive(false);
    }

    /// 设置名字和经验
    private void SetHeroNameAndLv(string hName, uint lv, ulong exp)
    {
        heroName.text = hName;

        // The ulong division truncates before the cast to float: exp 25,000,000 gives 2, and any
        // exp below 10,000,000 gives 0.
        ulong m = 10000000;
        float floa = (float)(exp / m);
        m_ProgressBar.value = floa;
        LvLable.text = lv.ToString();
    }

    /// 设置装备icon为空的效果
    private void SetEquipIconToNull()
    {
        // Eight empty-slot sprites in the same order as the types array in InitPage. The fifth
        // slot on each side reuses sprite 3 or sprite 7.
        string[] strName ={
                              "YingXiong_Icon_TouKui", "YingXiong_Icon_YiFu", 
                              "YingXiong_Icon_KuZi", "YingXiong_Icon_ShiPin", 
                              "YingXiong_Icon_WuQi", "YingXiong_Icon_ShouTao", 
                              "YingXiong_Icon_Xie", "YingXiong_Icon_JieZhi"
            };
        int i, len;
        for (i = 0, len = leftIcon.Length; i < len; i++)
        {
            if ((i + 1) % 5 == 0)
            {
                leftIcon[i].Reset(strName[3]);
                rightIcon[i].Reset(strName[7]);
            }
            else
            {
                leftIcon[i].Reset(strName[i]);
                rightIcon[i].Reset(strName[i + 4]);
            }
        }
        // After every slot is reset, the add hints are recomputed for all ten slots.
        OnGetHeroEquipListFunc();
        // Left slot e is locked while the player's level is below EquipLeftLimit; for example,
        // level 20 with a limit of 30 stays locked.
        leftIcon[4].Lock((DataMgr.Instance.UserData.Level < DataMgr.Instance.EquipLeftLimit));
        var ci = DataMgr.CurCastleInfo;
        if (ci !=null)
        {
            // Right slot e is locked while the highest core building is below EquipRightLimit, and
            // it is always locked when there is no castle info.
            rightIcon[4].Lock((ci.BuildData.GetHighestLvBuild(BuildingType.btype_core).BuildLv < DataMgr.Instance.EquipRightLimit));
        }
        else
        {
            rightIcon[4].Lock(true);
        }
    }

    /// <summary> 
    /// 获得装备枚举
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private int GetEquipPosIndex(int pos)
    {
        // Returns the 0 to 9 slot index that matches the Pos order in InitPage. Any other value
        // gives 0, the head slot.
        switch ((EquipPos)pos)
        {
            case EquipPos.EquipPos_header: return 0;
            case EquipPos.EquipPos_plastron: return 1;
            case EquipPos.EquipPos_leg: return 2;
            case EquipPos.quipPos_accessory: return 3;
            case EquipPos.EquipPos_accessory2: return 4;
            case EquipPos.EquipPos_Weapon: return 5;
            case EquipPos.EquipPos_hand: return 6;
            case EquipPos.EquipPos_foot: return 7;
            case EquipPos.EquipPos_finger: return 8;
            case EquipPos.EquipPos_finger2: return 9;
            default: return 0;
        }
    }

    /// <summary> 
    /// 更新装备 
    /// </summary>
    /// <param name="ItemEquipmentGroup"></param>
    private void ShowAvataEquip(List<EquipData> ItemEquipmentGroup)
    {
        // All slots are reset first, so any slot missing from the list shows as empty.
        SetEquipIconToNull();

        if (ItemEquipmentGroup.Count > 0)
        {
            foreach (var othPS in ItemEquipmentGroup)
            {
                int idx = GetEquipPosIndex((int)othPS.pos);
                if (idx == -1)
                {
                    Debug.Log("Other pos:" + othPS.pos);
                    continue;
                }
                // Indices 0 to 4 are left slots and 5 to 9 are right slots at idx - 5. For
                // example, EquipPos_hand gives 6, which is rightIcon[1].
                if (idx < 5)
                    leftIcon[idx].ShowAvataEquip(othPS);
                else
                    rightIcon[idx - 5].ShowAvataEquip(othPS);
            }
        }
    }
    /// <summary>
    /// 更新下部技能图标显示
    /// </summary>
    public void ShowBottomSkillIcon()
    {
        // The dictionary is cleared before the three Adds, so calling this method again does not
        // throw on duplicate keys.
        SkillIconGroup.Clear();
        Item_a.SkillPos = 1;
        Item_b.SkillPos = 2;
        Item_c.SkillPos = 3;
        SkillIconGroup.Add(1, Item_a);
        SkillIconGroup.Add(2, Item_b);
        SkillIconGroup.Add(3, Item_c);
        if (HeroMgr.Instance.skillGroupByHeroID.ContainsKey(HeroMgr.Instance.CurrentHeroID))
        {

            foreach (KeyValuePair<int, HeroMgr.skillStruct> kvp in HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID])
            {
                string SkillID = kvp.Value.skillPoint.ToString();
                // The icon and name come from the hero_skill config row keyed by the skill's ID.
                // The level label shows skillPoint.
                string skillIcon = ConfigMgr.Instance.getTable("hero_skill")[kvp.Value.skillID.ToString()]["icon"];
                string skillName = ConfigMgr.Instance.getTable("hero_skill")[kvp.Value.skillID.ToString()]["name"];
                skillName = I18N.T(skillName);

                SkillIconGroup[kvp.Key].IconSp.spriteName = skillIcon;
                // Skills whose isEffect is 0 have their icon tinted black.
                if (kvp.Value.isEffect == 0)
                {
                    Debug.LogError("======================" + kvp.Key);
                    SkillIconGroup[kvp.Key].IconSp.color = Color.black;
                }
                SkillIconGroup[kvp.Key].TopSp.gameObject.SetActive(false);
                SkillIconGroup[kvp.Key].SkillLv.text = SkillID;
                SkillIconGroup[kvp.Key].SkillIsActive = true;
                SkillIconGroup[kvp.Key].SkillID = kvp.Value.skillID;

                // The add-point button on each filled slot depends only on whether
                // HeroMgr.addPointNum is above zero.
                if (HeroMgr.Instance.addPointNum > 0)
                {
                    SkillIconGroup[kvp.Key].addButton.gameObject.SetActive(true);
                }
                else
                {
                    SkillIconGroup[kvp.Key].addButton.gameObject.SetActive(false);
                }
            }
        }
        // The add button glows as soon as any res_8 item is in the bag, and the loop then returns.
        // Each item that is not found switches the glow off. An empty or missing res_8 list leaves
        // the glow in the off state set by InitPage.
        if (ItemMgr.Instance.BagTable_ItemGroupByFuntType.ContainsKey("res_8"))
        {
            for (int i = 0; i < ItemMgr.Instance.BagTable_ItemGroupByFuntType["res_8"].Count; i++)
            {
                if (ItemMgr.Instance.ItemGroupInBag.ContainsKey((int)ItemMgr.Instance.BagTable_ItemGroupByFuntType["res_8"][i].Item_Id))
                {
                    ShanGuang_Fx.SetActive(true);

                    return;
                }
                else
                {
                    ShanGuang_Fx.SetActive(false);
                }
            }
            
        }

    }

    /// 产生3D模型
    private void Creat3Dmodle()
    {
        // The model prefab name comes from the hero_avatar line keyed by the hero's face. The
        // prefab is loaded from Resources under Path.
        var data = ConfigMgr.Instance.getLine(HeroMgr.Instance.CurrentHeroInfo.heroFace, "hero_avatar");
        if (data != null)
            modleStr = data["model"];
        GameObject model = Instantiate(Resources.Load(Path + modleStr)) as GameObject;

        var prisonT = getChild("Prison");
        // Only the z of the prison overlay changes, to -500; its x and y are kept.
        prisonT.localPosition = new Vector3(prisonT.localPosition.x, prisonT.localPosition.y, -500);

        // A jailed hero's model cannot be rotated, and the black prison overlay answers clicks
        // with a notice. Other heroes get rotation back and the overlay is hidden.
        if (HeroMgr.Instance.CurrentHeroInfo.heroState == 3 || HeroMgr.Instance.CurrentHeroInfo.heroState == 7)
        {
            var script = model.GetComponent<HeroAvatarRotate>();
            if (script)
                script.enabled = false;
            prisonT.gameObject.SetActive(true);
            UIEventListener.Get(getChild("Prison/Black")).onClick = ClickBlack;
        }
        else
        {
            var script = model.GetComponent<HeroAvatarRotate>();
            if (script)
                script.enabled = true;
            prisonT.gameObject.SetActive(false);
        }

        // After parenting, the local position and scale are reset so the model sits at
        // modelParent's origin at unit scale.
        model.transform.parent = modelParent;
        model.transform.localPosition = Vector3.zero;
        model.transform.localScale = Vector3.one;
        model.transform.localRotation = new Quaternion();
    }

    private void ClickBlack()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("prison_21"), false);
    }

    private void Hero_RenameFunc()
    {
        // The label changes only when a saved name exists; an empty LocalSaveName leaves the
        // current text.
        if (HeroMgr.Instance.LocalSaveName != string.Empty)
        {
            heroName.text = HeroMgr.Instance.LocalSaveName;
        }
    }

    /// <summary>
    /// heroID is ignored: the bar is always redrawn for HeroMgr.CurrentHeroID.
    /// </summary>
    private void UpdateHeroEXPFunc(int heroID)
    {
        HeroEXProBarShow();
    }

    private void OnGetHeroEquipListFunc()
    {
        RefreshAddTo();
    }

    private void RefreshAddTo()
    {
        // leftIcon and rightIcon have the same length, so one loop covers all ten slots.
        for (int i = 0, len = leftIcon.Length; i < len; i++)
        {
            leftIcon[i].ShowAddTo();
            rightIcon[i].ShowAddTo();
        }
    }

    private void HeroEXProBarShow()
    {
        if ( HeroMgr.Instance.HeroLvGroup.ContainsKey(HeroMgr.Instance.CurrentHeroID))
        {
            var heroLv = HeroMgr.Instance.HeroLvGroup[HeroMgr.Instance.CurrentHeroID];
            LvLable.text = heroLv.heroLV.ToString();
            // The experience needed comes from the hero_level row keyed by the hero's level. For
            // example, exp 300 with a need of 1200 gives a bar of 0.25 and the label "300/1200".
            int heroLvNeedExp = int.Parse(ConfigMgr.Instance.getTable("hero_level")[heroLv.heroLV.ToString()]["exp"]);
            float exp = heroLv.exp;

            // The cap test reads CurrentHeroInfo.heroLevel, not heroLv.heroLV from HeroLvGroup.
            if (HeroMgr.Instance.CurrentHeroInfo.heroLevel < 50)
            {
                m_ProgressBar.value = exp / (float)heroLvNeedExp;//进度条显示
                progressbaeLable.text = exp + "/" + heroLvNeedExp;
            }
        }
        else
        {
            Debug.LogError("NO FIND HERO EXP" + HeroMgr.Instance.CurrentHeroID);
        }
        
        // This runs even when HeroLvGroup has no entry. From level 50 upward, the bar is full,
        // shows the max text, and the add-experience button is disabled.
        if(HeroMgr.Instance.CurrentHeroInfo.heroLevel >= 50)
        {
            m_ProgressBar.value = 1;//进度条显示
            progressbaeLable.text = I18N.T("hero_level_max");
            SetButtonDisable(addButton);
        }
        else
        {
            SetButtonEnable(addButton);
        }
    }
}
