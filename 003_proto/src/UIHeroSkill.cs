/*
 * Drives a hero's skill page and its two-step skill swap. UIHeroSkill loads its UI asset, clones
 * one row per skill slot of the current hero, and shows unspent skill points as hero level minus
 * points spent. A HeroSkillChange event rebuilds a HeroSkillChangeSelectUI that lists every
 * hero_skill table row the hero hasn't learned, highlights the pick and checks its job
 * requirement. Confirming raises HeroSkillChangeSure(true), and the page fills
 * HeroSkillChangeSureUI with the old and new skill and the count and price of item 14201. That
 * panel then uses or buys the item, sending hero, slot and skill ids, which all travel through
 * HeroMgr.Instance fields.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 武将技能替换选择UI
/// </summary>
public class HeroSkillChangeSelectUI : MonoBehaviour
{
    //内部Label
    public UILabel TopTitle;            //顶部标题
    public UILabel CancleLable;         //取消按钮
    public UILabel SureLable;           //确定按钮
    //内部控件
    public UISprite TopIcon;            //顶部图标
    public UILabel skillName;           //技能名称
    public UILabel skillInfo;           //技能信息
    public UIGrid m_UIGrid;             //UIGrid
    public GameObject CancleButton;     //取消按钮
    public GameObject SureButton;       //确定按钮
    public Transform closeBG;           //闭合关闭按钮
    public Transform IconItem;          //技能图标预制
    public ChangeSe_Skill_item CurIconItem;//当前的Item
    //控件集合
    public List<ChangeSe_Skill_item> ItemGroup = new List<ChangeSe_Skill_item>();

    #region 技能项操作
    /// <summary>
    /// 设置当前选中的
    /// </summary>
    public void SetSkillCur()
    {
        // Does nothing when the table has no row for the current skill, so CurIconItem and the
        // CurSelectSkill* fields in HeroMgr keep whatever values they already had.
        if (ConfigMgr.Instance.getTable("hero_skill").ContainsKey(HeroMgr.Instance.CurSelectSkillID.ToString()))
        {
            Dictionary<string, string> skillTab = ConfigMgr.Instance.getTable("hero_skill")[HeroMgr.Instance.CurSelectSkillID.ToString()];
            //赋值
            CurIconItem.skillID = HeroMgr.Instance.CurSelectSkillID;
            // Child sprites are found by name, so each skill cell must have children named "Icon"
            // and "Hight"; Find returns null otherwise and the next line throws.
            CurIconItem.Icon = CurIconItem.transform.Find("Icon").GetComponent<UISprite>();
            CurIconItem.Icon.spriteName = skillTab["icon"];
            CurIconItem.Hight = CurIconItem.transform.Find("Hight").GetComponent<UISprite>();
            // The highlight starts hidden; skillChange_ItemSeleFunc turns it on only when the
            // slot's own skill is the one picked.
            CurIconItem.Hight.gameObject.SetActive(false);
            //赋值当前选中的技能图标和名称
            HeroMgr.Instance.CurSelectSkillIconRes = skillTab["icon"];
            string skillStr = ConfigMgr.Instance.getTable("hero_skill")[HeroMgr.Instance.CurSelectSkillID.ToString()]["name"];
            skillStr = I18N.T(skillStr);
            HeroMgr.Instance.CurSelectSkillName = skillStr;
        }
    }
    /// <summary>
    /// 获取到当前武将所学的技能，从中将已学习过的技能剔除，剩下的作为可以替换的技能IDGroup<int>,new List<int>();
    /// 将剩下的技能展示在技能切换选择上
    /// </summary>
    public void CreatSkillItem()
    {
        //删除所有
        m_UIGrid.transform.RemoveAllChildImmediate(1);
        // Cleared together with the grid children so the list holds only the cells built by this
        // call.
        ItemGroup.Clear();
        //获取到当前武将学习的技能
        getCurHeroSkill();
        // Every row of hero_skill is a candidate; its key is parsed as int, so a non-numeric key
        // throws FormatException.
        foreach (KeyValuePair<string, Dictionary<string, string>> item in ConfigMgr.Instance.getTable("hero_skill"))
        {
            // Skills already in any of the hero's slots are skipped, including the one being
            // replaced, which CurIconItem shows instead.
            if (!HeroMgr.Instance.skillIDGroup.Contains(int.Parse(item.Key)))
            {
                //创建
                ChangeSe_Skill_item trans_item = IconItem.GetComponent<ChangeSe_Skill_item>();
                // Strips any ChangeSe_Skill_item from the template before cloning, so a clone
                // carries only the fresh component added below.
                if (trans_item)
                {
                    UnityEngineExtends.DestroyComponent(trans_item);
                }
                Transform UIItem = UnityEngineExtends.InstantiateObj(IconItem);
                // The clone is parented to the grid and reset to the origin at unit scale; the
                // grid lays the cells out once repositionNow is set.
                UIItem.transform.parent = m_UIGrid.gameObject.transform;
                UIItem.transform.localPosition = Vector3.zero;
                UIItem.transform.localScale = Vector3.one;
                ChangeSe_Skill_item changeItem = UIItem.gameObject.AddComponent<ChangeSe_Skill_item>();
                //赋值
                changeItem.skillID = int.Parse(item.Key);
                changeItem.Icon = UIItem.transform.Find("Icon").GetComponent<UISprite>();
                changeItem.Icon.spriteName = item.Value["icon"];
                changeItem.Hight = UIItem.transform.Find("Hight").GetComponent<UISprite>();
                changeItem.Hight.gameObject.SetActive(false);

                // ItemGroup is the list the selection handler scans to move the highlight between
                // candidate cells.
                ItemGroup.Add(changeItem);
            }
        }
        //设置顶部默认项，从当前栏位获取数据
        skillChange_ItemSeleFunc(CurIconItem.skillID);
        //请求排序
        m_UIGrid.repositionNow = true;
    }
    /// <summary>
    /// 获取当前武将所学习的技能ID
    /// </summary>
    private void getCurHeroSkill()
    {
        // The shared HeroMgr list is rebuilt from scratch so that skills from an earlier hero
        // don't stay in it.
        HeroMgr.Instance.skillIDGroup.Clear();
        // Requires an entry for CurrentHeroID in skillGroupByHeroID; the dictionary indexer throws
        // KeyNotFoundException without one.
        foreach (KeyValuePair<int,HeroMgr.skillStruct> item in HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID])
        {
            HeroMgr.Instance.skillIDGroup.Add(item.Value.skillID);
        }
    }
    #endregion
    #region 按钮操作
    /// <summary>
    /// onClick is assigned, not added, so a repeat call replaces the handlers; the event
    /// subscription below is removed again in OnDestroy.
    /// </summary>
    public void SetButtonEvent()
    {
        // Cancel and a tap on the dark background share one handler, and both hide this panel.
        UIEventListener.Get(CancleButton.transform).onClick = CancleButtonFunc;
        UIEventListener.Get(SureButton.transform).onClick = SureButtonFunc;
        UIEventListener.Get(closeBG).onClick = CancleButtonFunc;
        //ItemSele
        EventSysteam.skillChange_ItemSele += skillChange_ItemSeleFunc;
    }
    /// <summary>
    /// 取消
    /// </summary>
    private void CancleButtonFunc()
    {
        // Deactivates the panel instead of moving it off screen; ClickReturnBack checks
        // activeInHierarchy, so after this the back key leaves the page.
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 确定
    /// </summary>
    private void SureButtonFunc()
    {
        // With true, UIHeroSkill.HeroSkillChangeSureFunc fills the confirm panel and moves it on
        // screen.
        EventSysteam.RaiseHeroSkillChangeSure(true);
    }
    /// <summary>
    /// 技能Item选中监听
    /// </summary>
    /// <param name="skillID"></param>
    private void skillChange_ItemSeleFunc(int skillID)
    {
        // Picking the slot's own skill disables confirm, since there is nothing to swap; any other
        // pick enables it, subject to the job check further down.
        if (CurIconItem.skillID == skillID)
        {
            CurIconItem.Hight.gameObject.SetActive(true);
            SureButton.GetComponent<UIButton>().isEnabled = false;
            for (int i = 0; i < ItemGroup.Count; i++)
            {
                ItemGroup[i].Hight.gameObject.SetActive(false);
            }
            SetTopSkillInfoShow(skillID, string.Empty);
            // Kept in HeroMgr so the confirm panel can send it as "skill_id".
            HeroMgr.Instance.changeSelectSkillID = skillID;
        }
        else
        {
            CurIconItem.Hight.gameObject.SetActive(false);
            SureButton.GetComponent<UIButton>().isEnabled = true;
            for (int i = 0; i < ItemGroup.Count;i++ )
            {
                if (ItemGroup[i].skillID == skillID)
                {
                    ItemGroup[i].Hight.gameObject.SetActive(true);
                }
                else
                {
                    ItemGroup[i].Hight.gameObject.SetActive(false);
                }
            }
            //设置使用按钮状态(只有拥有相应职业的武将可用)
            //获取使用需求
            int Soldier_type = int.Parse(ConfigMgr.Instance.getTable("hero_skill")[skillID.ToString()]["type"]);
            if (Soldier_type == 0)
            {
                // Clickability follows the collider and the default color, not only isEnabled;
                // with isEnabled true but the collider off the button can't be clicked and is
                // tinted black.
                SureButton.transform.collider.enabled = true;
                SureButton.GetComponent<UIButton>().defaultColor = Color.white;
                SetTopSkillInfoShow(skillID, string.Empty);
            }
            else
            {
                // Localized job name, used only for the red requirement suffix in the header when
                // the hero lacks the job.
                string jobStr = ConfigMgr.Instance.getTable("hero_job")[Soldier_type.ToString()]["job"];
                jobStr = I18N.T(jobStr);
                // Scans heroGroup for the current hero; if no entry matches, the collider and
                // header stay as the previous pick left them.
                for (int i = 0; i < HeroMgr.Instance.heroGroup.Count; i++)
                {
                    if (HeroMgr.Instance.heroGroup[i].heroID == HeroMgr.Instance.CurrentHeroID)
                    {
                        //需求为步兵、骑兵、弓兵时检测是否有这三个
                        if (Soldier_type >= 1 && Soldier_type <= 3)
                        {
                            if (HeroMgr.Instance.heroGroup[i].heroJob.Contains(1) ||
                                HeroMgr.Instance.heroGroup[i].heroJob.Contains(2) ||
                                HeroMgr.Instance.heroGroup[i].heroJob.Contains(3))
                            {
                                SureButton.transform.collider.enabled = true;
                                SureButton.GetComponent<UIButton>().defaultColor = Color.white;
                                SetTopSkillInfoShow(skillID, string.Empty);
                            }
                            else
                            {
                                SureButton.transform.collider.enabled = false;
                                SureButton.GetComponent<UIButton>().defaultColor = Color.black;
                                SetTopSkillInfoShow(skillID, jobStr);
                            }
                        }
                        //其他情况只对应某个类型
                        else
                        {
                            // heroJob holds uint values, so the type is cast first; for example
                            // type 5 passes only if 5 is in the list.
                            if(HeroMgr.Instance.heroGroup[i].heroJob.Contains((uint)Soldier_type))
                            {
                                SureButton.transform.collider.enabled = true;
                                SureButton.GetComponent<UIButton>().defaultColor = Color.white;
                                SetTopSkillInfoShow(skillID, string.Empty);
                            }
                            else
                            {
                                SureButton.transform.collider.enabled = false;
                                SureButton.GetComponent<UIButton>().defaultColor = Color.black;
                                SetTopSkillInfoShow(skillID, jobStr);
                            }
                        }
                    }
                }
            }
            // Recorded for every pick, including one that fails the job check, whose confirm is
            // blocked by the collider instead.
            HeroMgr.Instance.changeSelectSkillID = skillID;
        }
    }
    /// <summary>
    /// 设置顶部技能信息栏位显示
    /// </summary>
    /// <param name="skillID"></param>
    private void SetTopSkillInfoShow(int skillID,string jobStr)
    {
        // Each lookup indexes hero_skill by the id's string form, so a missing row or column
        // throws.
        string skillStr = ConfigMgr.Instance.getTable("hero_skill")[skillID.ToString()]["name"];
        skillStr = I18N.T(skillStr);
        // An empty jobStr means the requirement is met or there is none, and only the name is
        // shown inside an NGUI color tag, as "[381600]name[-]".
        if (jobStr == string.Empty)
        {
            skillName.text = string.Format("[{0}]{1}[-]", "381600", skillStr);
        }
        else
        {            
            // Builds "(" + localized prefix + job + ")", appended in color FF2200 after the name.
            var str = string.Format("{0}{1}{2}{3}",new object[]{"(", I18N.T("hero_skill_key_6"), jobStr, ")"});
            skillName.text = string.Format("[{0}]{1}[-][{2}]{3}[-]", new object[] { "381600", skillStr, "FF2200",  str});

        }
        
        TopIcon.spriteName = ConfigMgr.Instance.getTable("hero_skill")[skillID.ToString()]["icon"];
        // The picked icon and name become the right side of the confirm panel's top row.
        HeroMgr.Instance.SelectSkillIconRes = ConfigMgr.Instance.getTable("hero_skill")[skillID.ToString()]["icon"];
        HeroMgr.Instance.SelectSkillSkillName = skillStr;

        string skill_info = ConfigMgr.Instance.getTable("hero_skill")[skillID.ToString()]["des"];
        skill_info = I18N.T(skill_info);
        string data = ConfigMgr.Instance.getTable("hero_skill")[skillID.ToString()]["data"];
        // The "data" column is parsed and divided by 100 with integer division, then substituted
        // for {0} in the description: 1550 gives 15 and 99 gives 0.
        int dataID = int.Parse(data);//读表
        int rate = dataID / 100;
        string str_train = string.Format(skill_info, rate.ToString());
        skillInfo.text = str_train;
    }
    #endregion
    #region 退出时取消监听
    public void OnDestroy()
    {
        // Removes the handler added in SetButtonEvent when this component is destroyed, as happens
        // when HeroSkillChangeFunc replaces it.
        EventSysteam.skillChange_ItemSele -= skillChange_ItemSeleFunc;        
    }
    #endregion
}
/// <summary>
/// 武将技能替换确定UI
/// </summary>
public class HeroSkillChangeSureUI : MonoBehaviour
{
    //内部Label
    public UILabel TopTitle;            //顶部标题
    public UILabel CancleLable;         //取消按钮
    public UILabel SureLable;           //确定按钮
    public UILabel BuyLable;            //购买
    public UILabel PriceLable;          //价格
    //内部控件
    public UISprite TopIconLeft;        //顶部图标左
    public UILabel TopLableLeft;        //顶部文本左
    public UISprite TopIconRight;       //顶部图标右
    public UILabel TopLableRight;       //顶部文本右
    public UISprite BottomIcon;         //底部图标
    public UILabel ItemName;            //底部文本
    public UILabel ItemInfo;            //底部InfoLael
    public GameObject CancleButton;     //取消按钮
    public GameObject SureButton;       //确定按钮

    public GameObject closeBG;          //闭合关闭按钮
    public GameObject BuyButton;        //购买按钮

    public UILabel Label_bg;            //拥有碎片的数量

    #region 按钮操作
    public void SetButtonEvent()
    {
        // Cancel and background both raise HeroSkillChangeSure(false), which returns to the select
        // panel instead of closing the swap.
        UIEventListener.Get(CancleButton.transform).onClick = CancleButtonFunc;
        UIEventListener.Get(SureButton.transform).onClick = SureButtonFunc;
        UIEventListener.Get(closeBG.transform).onClick = CancleButtonFunc;
        UIEventListener.Get(BuyButton.transform).onClick = BuyButtonFunc;
    }
    /// <summary>
    /// 取消按钮方法
    /// </summary>
    private void CancleButtonFunc()
    {
        EventSysteam.RaiseHeroSkillChangeSure(false);
    }
    /// <summary>
    /// 确定按钮方法
    /// </summary>
    private void SureButtonFunc()
    {
        // Logged at error level so it shows even where only errors are logged.
        Debug.LogError("发送切换消息!");
        string itemarg = string.Empty;
        // Hero id, slot position and picked skill id go into a Hashtable that LitJson turns into a
        // JSON object, the argument of the item request.
        Hashtable ht = new Hashtable();
        ht.Add("hero_id", HeroMgr.Instance.CurrentHeroID);
        ht.Add("skill_pos", HeroMgr.Instance.CurSend_SkillPos);
        ht.Add("skill_id", HeroMgr.Instance.changeSelectSkillID);

        itemarg = JsonMapper.ToJson(ht);
        // Uses one of item 14201, the same item whose owned count SetUI_BottopmInfoShow shows.
        ItemMgr.Instance.UseItem_Request(14201, 1, itemarg);
        // Moves this panel off screen without waiting for a reply; ShowSecondUI already moved the
        // select panel away, so neither is then at the origin.
        this.gameObject.transform.localPosition = new Vector3(0f, -1500f, 0f);

    }
    /// <summary>
    /// 购买按钮方法
    /// </summary>
    private void BuyButtonFunc()
    {
        string itemarg = string.Empty;
        Hashtable ht = new Hashtable();
        ht.Add("hero_id", HeroMgr.Instance.CurrentHeroID);
        ht.Add("skill_pos", HeroMgr.Instance.CurSend_SkillPos);
        ht.Add("skill_id", HeroMgr.Instance.changeSelectSkillID);

        itemarg = JsonMapper.ToJson(ht);
        // Same argument as the use request, but sent through the buy-and-use request for one of
        // item 14201.
        ItemMgr.Instance.buyitem_use_Request(1, 14201, 1, itemarg);
        this.gameObject.transform.localPosition = new Vector3(0f, -1500f, 0f);
    }
    #endregion

    #region UI显示 TopIcon(2) + TopLable(2) + BottomIcon + Label1 + Label2
    /// <summary>
    /// 顶部UI设置
    /// </summary>
    /// <param name="leftIcon"></param>
    /// <param name="leftLable"></param>
    /// <param name="rightIcon"></param>
    /// <param name="rightLable"></param>
    public void SetUI_TopInfoShow(string leftIcon, string leftLable, string rightIcon, string rightLable)
    {
        TopIconLeft.spriteName = leftIcon;
        TopLableLeft.text = leftLable;
        TopIconRight.spriteName = rightIcon;
        TopLableRight.text = rightLable;
    }
    /// <summary>
    /// 底部INFO设置
    /// </summary>
    public void SetUI_BottopmInfoShow()
    {
        // Returns early, leaving the previous icon, price and text in place, when item 14201 has
        // no bag row or no shop row.
        Dictionary<string, string> bagLine = ConfigMgr.Instance.getLine(14201, "item_bag");
        if (bagLine == null)
        {
            return;
        }
        Dictionary<string, string> shopLine = ConfigMgr.Instance.getLine(14201, "item_shop");
        if (shopLine == null)
        {
            return;
        }
        //改变底部碎片拥有数量
        BottomIcon.spriteName = bagLine["icon"];
        PriceLable.text = shopLine["pricegold"].ToPermil();
        ItemName.text = I18N.T(bagLine["key_name"]);
        //根据拥有数量来判断确定和购买
        int pieces_cur = ItemMgr.Instance.GetHaveCountByItemID_Bag(14201);
        Label_bg.text = string.Format("{0}{1}", I18N.T("army_details_9"), pieces_cur);
        if (pieces_cur > 0)
        {
            SureButton.SetActive(true);
            BuyButton.SetActive(false);
        }
        else
        {
            SureButton.SetActive(false);
            BuyButton.SetActive(true);
        }
        ItemInfo.text = I18N.T(bagLine["key_description"]);
    }
    #endregion
}
/// <summary>
/// 武将技能界面
/// </summary>
public class UIHeroSkill : UIBase
{
    #region UI变量
    #region 顶部区域
    private UILabel lbl_Title;                //标题
    private UIButton Btn_Return;              //返回按钮
    #endregion
    #region UI

    #endregion
    #region FixItem
    #endregion
    #region FixPool
    #endregion
    #region Data
    #endregion
    #region 临时变量
    //资源加载路径
    private readonly string UIAssetName = "HeroSkill";

    /// <summary>
    /// Row template cloned once per skill slot by SetSkillItem.
    /// </summary>
    private Transform HeroSkillEle;//克隆体
    private UIGrid m_UIGrid;
    /// <summary>
    /// 可学技能点
    /// </summary>
    private UILabel Label_bg;//技能点文字
    private UILabel Label_num;

    /// <summary>
    /// Both panels are shown or hidden by their position, through ShowSecondUI.
    /// </summary>
    private GameObject ChangeSelectUI;//切换技能选择UI
    private GameObject ChangeSureUI;//切换技能确定UI

    /// <summary>
    /// Stays null until the first swap request, then is replaced on each request; ClickReturnBack
    /// checks it for null.
    /// </summary>
    private HeroSkillChangeSelectUI m_HeroSkillChangeSelectUI;
    private HeroSkillChangeSureUI m_HeroSkillChangeSureUI;
    #endregion
    #endregion


    #region 窗口逻辑
    public override void Open(UIData uidata, object data = null)
    {
        // The asset arrives through the onLoadRes callback; InitPage runs later from fillContent.
        base.Open(uidata, data);
        //资源加载
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    /// <summary>
    /// 添加消息
    /// </summary>
    protected override void addEventListener()
    {
        // Each subscription here has a matching removal in removeEventListener.
        EventSysteam.HeroSkillAddPoint += HeroSkillAddPointFunc;
        EventSysteam.HeroSkillChange += HeroSkillChangeFunc;
        EventSysteam.HeroSkillChangeSure += HeroSkillChangeSureFunc;

        EventSysteam.UptateSkill += UptateSkillPoint;
    }
    //资源加载完成回调
    protected override void fillContent()
    {
        // InitPage has to run first, because SetSkillItem clones HeroSkillEle into m_UIGrid, which
        // InitPage looks up.
        InitPage();
        SetSkillItem();

        HeroMgr.Instance.addPointNum = HeroMgr.Instance.GetHeroLvByHeroID(HeroMgr.Instance.CurrentHeroID) - HeroMgr.Instance.skillNumAll;
        //技能点
        Label_num.text = (HeroMgr.Instance.GetHeroLvByHeroID(HeroMgr.Instance.CurrentHeroID) - HeroMgr.Instance.skillNumAll).ToString();
    }

    protected override void removeEventListener()
    {
        EventSysteam.HeroSkillAddPoint -= HeroSkillAddPointFunc;
        EventSysteam.HeroSkillChange -= HeroSkillChangeFunc;
        EventSysteam.HeroSkillChangeSure -= HeroSkillChangeSureFunc;

        EventSysteam.UptateSkill -= UptateSkillPoint;
    }

    /// <summary>
    /// 按钮方法
    /// </summary>
    private void Btn_ReturnFunc()
    {
        // The flag picks the return page and is cleared, so the next exit goes back to the hero
        // list unless it is set again.
        if (HeroMgr.Instance.isParticularComeInSkillUI)
        {
            HeroMgr.Instance.isParticularComeInSkillUI = false;
            UIMgr.Instance.Close(EUIPage.UI_HeroSkill);
            UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo);
            // Equipment and properties for the current hero are requested right after the detail
            // page opens.
            HeroMgr.Instance.ReqHeroEquip(HeroMgr.Instance.CurrentHeroID);
            HeroMgr.Instance.ReqHeroProperty(HeroMgr.Instance.CurrentHeroID);
        }
        else
        {
            UIMgr.Instance.Close(EUIPage.UI_HeroSkill);
            UIMgr.Instance.Open(EUIPage.UI_HeroList);
        }
    }
    /// <summary>
    /// References are dropped before base.Dispose so that the panels and components aren't held
    /// after the page is gone.
    /// </summary>
    public override void Dispose()
    {
        ChangeSelectUI = null;
        ChangeSureUI = null;
        lbl_Title = null;
        Btn_Return = null;
        HeroSkillEle = null;
        m_UIGrid = null;
        Label_num = null;
        Label_bg = null;
        m_HeroSkillChangeSelectUI = null;
        m_HeroSkillChangeSureUI = null;
        base.Dispose(); 
    }
    #endregion


    #region 数据初始化和读取
    /// <summary>
    /// 初始化界面元素(在资源加载完成时)
    /// </summary>
    private void InitPage()
    {
        // Both panels are found by child name, so the loaded asset has to contain them.
        ChangeSelectUI = getChild("HeroSkillChangeSelectUI").gameObject;
        ChangeSureUI = getChild("HeroSkillChangeSureUI").gameObject;
        #region 初始化添加的组件
        //切换确认UI
        m_HeroSkillChangeSureUI = ChangeSureUI.AddComponent<HeroSkillChangeSureUI>();
        /***初始化UI中的控件***/
        m_HeroSkillChangeSureUI.TopTitle = ChangeSureUI.transform.Find("temp_BG/PosName").GetComponent<UILabel>();
        m_HeroSkillChangeSureUI.TopIconLeft = ChangeSureUI.transform.Find("TopInfo/LeftIcon/Icon").GetComponent<UISprite>();
        m_HeroSkillChangeSureUI.TopLableLeft = ChangeSureUI.transform.Find("TopInfo/LeftIcon/Name").GetComponent<UILabel>();
        m_HeroSkillChangeSureUI.TopIconRight = ChangeSureUI.transform.Find("TopInfo/RightIcon/Icon").GetComponent<UISprite>();
        m_HeroSkillChangeSureUI.TopLableRight = ChangeSureUI.transform.Find("TopInfo/RightIcon/Name").GetComponent<UILabel>();
        //拥有数
        m_HeroSkillChangeSureUI.Label_bg = ChangeSureUI.transform.Find("BottomInfo/IconGroup/Label_bg").GetComponent<UILabel>();
        m_HeroSkillChangeSureUI.BottomIcon = ChangeSureUI.transform.Find("BottomInfo/IconGroup/Icon").GetComponent<UISprite>();
        m_HeroSkillChangeSureUI.ItemName = ChangeSureUI.transform.Find("BottomInfo/IconGroup/skillName").GetComponent<UILabel>();
        m_HeroSkillChangeSureUI.ItemInfo = ChangeSureUI.transform.Find("BottomInfo/IconGroup/skillInfo").GetComponent<UILabel>();

        m_HeroSkillChangeSureUI.CancleButton = ChangeSureUI.transform.Find("CancleButton").gameObject;
        m_HeroSkillChangeSureUI.SureButton = ChangeSureUI.transform.Find("SureButton").gameObject;
        m_HeroSkillChangeSureUI.closeBG = ChangeSureUI.transform.Find("Bg_black").gameObject;
        m_HeroSkillChangeSureUI.BuyButton = ChangeSureUI.transform.Find("BuyButton").gameObject;
        //设置按钮方法
        m_HeroSkillChangeSureUI.SetButtonEvent();
        /***赋默认值***/
        m_HeroSkillChangeSureUI.TopTitle.text = I18N.T("hero_skill_key_3");
        m_HeroSkillChangeSureUI.CancleLable = ChangeSureUI.transform.Find("CancleButton/Label").GetComponent<UILabel>();
        m_HeroSkillChangeSureUI.SureLable = ChangeSureUI.transform.Find("SureButton/Label").GetComponent<UILabel>();
        m_HeroSkillChangeSureUI.BuyLable = ChangeSureUI.transform.Find("BuyButton/lbl_Name").GetComponent<UILabel>();
        m_HeroSkillChangeSureUI.PriceLable = ChangeSureUI.transform.Find("BuyButton/lbl_GoldNum").GetComponent<UILabel>();
        m_HeroSkillChangeSureUI.CancleLable.text = I18N.T("magic_btn_5");
        m_HeroSkillChangeSureUI.SureLable.text = I18N.T("race_info_5");
        m_HeroSkillChangeSureUI.BuyLable.text = I18N.T("btn_city_21");
        #endregion
        // The remaining lookups use paths relative to the page root, and a wrong path leaves a
        // null field.
        Btn_Return = this.getElement<UIButton>("Btn_Return");
        lbl_Title = this.getElement<UILabel>("Top/Bg/lbl_Title");
        HeroSkillEle = getChild("HeroSkillEle");
        m_UIGrid = this.getElement<UIGrid>("UIGrid");
        Label_num = this.getElement<UILabel>("TopInfo/Label_num");
        Label_bg = this.getElement<UILabel>("TopInfo/Label_bg");

        #region 赋值
        // The on-screen return button and ClickReturnBack share Btn_ReturnFunc.
        UIEventListener.Get(Btn_Return).onClick = Btn_ReturnFunc;

        lbl_Title.text = I18N.T("hero_skill_key_1");
        Label_bg.text = I18N.T("hero_skill_key_2");
        #endregion
    }
    /// <summary>
    /// 返回
    /// </summary>
    public override void ClickReturnBack()
    {
        //判断切换UI的打开情况，当切换UI还在界面上时，返回键不触发
        //判断返回键状态
        if (m_HeroSkillChangeSelectUI != null && m_HeroSkillChangeSelectUI.enabled && m_HeroSkillChangeSelectUI.gameObject.activeInHierarchy
            && (ChangeSelectUI.transform.localPosition == Vector3.zero || ChangeSureUI.transform.localPosition == Vector3.zero))
        {
            // While a swap panel is shown, the back key acts like tapping the select UI's dark
            // background, which closes the select UI instead of leaving the page.
            UIEventListener.Get(m_HeroSkillChangeSelectUI.closeBG).onClick();
        }
        else
        {
            // Reached when no select component exists or is active, or when neither panel sits at
            // the origin.
            Btn_ReturnFunc();
        }
    }

    public void SetSkillItem()
    {
        // A hero with no entry gets no rows, and skillNumAll keeps its earlier value.
        if (HeroMgr.Instance.skillGroupByHeroID.ContainsKey(HeroMgr.Instance.CurrentHeroID))
        {
            HeroMgr.Instance.skillNumAll = 0;
            foreach (KeyValuePair<int, HeroMgr.skillStruct> item in HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID])
            {
                Transform UIItem = UnityEngineExtends.InstantiateObj(HeroSkillEle);
                //判空
                if (UIItem == null)
                {
                    // A failed clone is logged and skipped, and the remaining slots are still
                    // built.
                    Log.ETag(this.GetType().Name, "预制克隆失败,HeroSkillEle");
                    continue;
                }
                UIItem.transform.parent = m_UIGrid.gameObject.transform;
                UIItem.transform.localPosition = Vector3.zero;
                UIItem.transform.localScale = Vector3.one;

                // Each row gets its own component and the slot's key-and-skillStruct pair.
                HeroSkillEle skill_ItemPro = UIItem.gameObject.AddComponent<HeroSkillEle>();
                skill_ItemPro.SetInfo(item);
            }
        }
    }
    #endregion

    #region 技能操作
    /// <summary>
    /// 技能增加一点 
    /// </summary>
    private void HeroSkillAddPointFunc(int skillPos)
    {
        // Only sends the request; the point count is refreshed when the UptateSkill event later
        // runs UptateSkillPoint.
        HeroMgr.Instance.c2s_hero_add_skillpoint_request(HeroMgr.Instance.CurrentHeroID, skillPos);
    }
    /// <summary>
    /// 更新技能点
    /// </summary>
    private void UptateSkillPoint()
    {
        // The total is rebuilt from every slot's skillPoint: level 10 with slots of 3, 2 and 1
        // gives 6 spent and 4 to add.
        HeroMgr.Instance.skillNumAll = 0;
        foreach (KeyValuePair<int, HeroMgr.skillStruct> item in HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID])
        {
            HeroMgr.Instance.skillNumAll += item.Value.skillPoint;
        }
        HeroMgr.Instance.addPointNum = HeroMgr.Instance.GetHeroLvByHeroID(HeroMgr.Instance.CurrentHeroID) - HeroMgr.Instance.skillNumAll;
        // The button-refresh event fires for 0 and above, so it also runs when no points are left.
        if (HeroMgr.Instance.addPointNum >= 0)
        {
            EventSysteam.Raises_Res_skillPointButton();
        }
        Label_num.text = (HeroMgr.Instance.GetHeroLvByHeroID(HeroMgr.Instance.CurrentHeroID) - HeroMgr.Instance.skillNumAll).ToString();
    }
    /// <summary>
    /// 显示二级UI
    /// </summary>
    private void ShowSecondUI(GameObject IsShowUI = null)
    {
        // Both panels are moved to y -1500 and then only the given one is brought back, so at most
        // one is on screen and null hides both.
        ChangeSelectUI.transform.localPosition = new Vector3(0f, -1500f, 0f);
        ChangeSureUI.transform.localPosition = new Vector3(0f, -1500f, 0f);
        if (IsShowUI != null)
        {
            IsShowUI.transform.localPosition = Vector3.zero;
        }
    }
    /// <summary>
    /// 技能栏位切换
    /// 请求打开切换技能UI，筛选出与之相符的技能进行替换
    /// </summary>
    /// <param name="SkillID">当前技能ID</param>
    /// <param name="Pos">当前技能的栏位</param>
    private void HeroSkillChangeFunc(int SkillID, int Pos)
    {
        #region 初始化添加的组件
        //切换选择UI
        HeroSkillChangeSelectUI changeSelectUI = ChangeSelectUI.GetComponent<HeroSkillChangeSelectUI>();
        // The old component is destroyed before the new one is added, so only one select instance
        // stays subscribed to skillChange_ItemSele.
        if (changeSelectUI) { UnityEngineExtends.DestroyComponent(changeSelectUI); }
        m_HeroSkillChangeSelectUI = ChangeSelectUI.AddComponent<HeroSkillChangeSelectUI>();
        /***初始化UI中的控件***/
        //内部Label
        m_HeroSkillChangeSelectUI.TopTitle = ChangeSelectUI.transform.Find("temp_BG/PosName").GetComponent<UILabel>();
        //顶部图标
        m_HeroSkillChangeSelectUI.TopIcon = ChangeSelectUI.transform.Find("TopInfo/IconGroup/Icon").GetComponent<UISprite>();
        m_HeroSkillChangeSelectUI.skillName = ChangeSelectUI.transform.Find("TopInfo/IconGroup/skillName").GetComponent<UILabel>();
        m_HeroSkillChangeSelectUI.skillInfo = ChangeSelectUI.transform.Find("TopInfo/IconGroup/skillInfo").GetComponent<UILabel>();
        //其他控件
        m_HeroSkillChangeSelectUI.m_UIGrid = ChangeSelectUI.transform.Find("ScrollView/UIGrid").GetComponent<UIGrid>();
        m_HeroSkillChangeSelectUI.CancleButton = ChangeSelectUI.transform.Find("CancleButton").gameObject;
        m_HeroSkillChangeSelectUI.SureButton = ChangeSelectUI.transform.Find("SureButton").gameObject;
        m_HeroSkillChangeSelectUI.closeBG = ChangeSelectUI.transform.Find("Bg_black");
        m_HeroSkillChangeSelectUI.IconItem = ChangeSelectUI.transform.Find("IconItem");
        // CurItem is the fixed grid cell for the slot's current skill, separate from the candidate
        // cells CreatSkillItem builds.
        m_HeroSkillChangeSelectUI.CurIconItem = ChangeSelectUI.transform.Find("ScrollView/UIGrid/CurItem").gameObject.AddComponent<ChangeSe_Skill_item>();
        //设置按钮方法
        m_HeroSkillChangeSelectUI.SetButtonEvent();
        /***赋默认值***/
        m_HeroSkillChangeSelectUI.TopTitle.text = I18N.T("hero_skill_key_3");//技能栏位切换
        m_HeroSkillChangeSelectUI.CancleLable = ChangeSelectUI.transform.Find("CancleButton/Label").GetComponent<UILabel>();
        m_HeroSkillChangeSelectUI.SureLable = ChangeSelectUI.transform.Find("SureButton/Label").GetComponent<UILabel>();
        m_HeroSkillChangeSelectUI.CancleLable.text = I18N.T("magic_btn_5");//'取消'
        m_HeroSkillChangeSelectUI.SureLable.text = I18N.T("race_info_5");//'确定'
        #endregion
        //赋值当前技能和栏位
        HeroMgr.Instance.CurSelectSkillID = SkillID;
        HeroMgr.Instance.CurSend_SkillPos = Pos;
        // Reactivates a panel that cancel deactivated earlier.
        m_HeroSkillChangeSelectUI.gameObject.SetActive(true);
        m_HeroSkillChangeSelectUI.SetSkillCur();
        m_HeroSkillChangeSelectUI.CreatSkillItem();
        ShowSecondUI(ChangeSelectUI);
    }
    /// <summary>
    /// 切换技能界面
    /// </summary>
    private void HeroSkillChangeSureFunc(bool isOpen)
    {
        if (isOpen)
        {
            // The left side shows the slot's current skill and the right side the pick, both as
            // set in HeroMgr by the select panel.
            m_HeroSkillChangeSureUI.SetUI_TopInfoShow(HeroMgr.Instance.CurSelectSkillIconRes,
                                                        HeroMgr.Instance.CurSelectSkillName,
                                                        HeroMgr.Instance.SelectSkillIconRes,
                                                        HeroMgr.Instance.SelectSkillSkillName);

            m_HeroSkillChangeSureUI.SetUI_BottopmInfoShow();
            ShowSecondUI(ChangeSureUI);
        }
        else
        {
            // False brings back the select panel with its list and highlight unchanged.
            ShowSecondUI(ChangeSelectUI);
        }

    }
    #endregion
}
