/*
 * Shows the alliance barracks window, with a production panel for the unit type being produced and
 * a scrolling list of donated unit types that can be hired. After the asset loads, fillContent
 * runs OnInit to look up and store the widgets, then fills the production panel and builds one
 * list row per donation record. OnInit must run first because both later steps use the fields it
 * sets. Two events keep the window current: a production event redraws the panel from the
 * AllianceBarracksData singleton, and a donation event reconciles the rows in _itemList with the
 * new list by armsId.
 */
using DG.Tweening;
using proto.new_message;
using System.Collections.Generic;
using UnityEngine;

public class UIAllianceBarracks : UIBase
{
    //兵站
    private UIButton _barracks;
    //生产兵的按钮
    private UIButton _close;
    //返回的按钮
    private UISlider _createBar;
    //生产觉的进度条
    private UILabel _createTimer;
    //生产计时
    private UILabel _createNumber;
    //生产兵的数量
    private Transform _armsItem;
    //兵的预制体
    private UIButton _barracksLog;
    //日志按钮
    UISprite _createAmrsIcon;
    //兵种图标
    UISprite _createAmrsIconLv;
    //兵种等级图标
    UILabel _featsLabel;
    //功勋
    UILabel _hireNumLabel;
    //雇佣人数
    UIGrid _itemGrid;
    //兵种预制体的父级
    UILabel _logo;
    //没有生产兵种的标签
    private readonly Dictionary<int, Transform> _itemList = new Dictionary<int, Transform>();
    //存放兵种生产的字典

    /// <summary>
    /// 打开界面就执行,加载资源的地方
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The loaded asset is handed to the base class callback onLoadRes; widget lookups are only
        // valid after that point.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "Alliance_Hiresoldiers" });
    }
    //添加事件
    protected override void addEventListener()
    {
        // Each listener added here has a matching removal in removeEventListener with the same
        // handler, so the two methods must change together or a handler stays attached after the
        // window closes.
        EventMgr.Instance.AddEventListener<AllianceBarracksData.BarracksData>(ECoreEventType.EID_Alliance_Create_Arms, UpCreateInfo);
        //每次捐赠后的事件
        EventMgr.Instance.AddEventListener<List<AllianceBarracksData.BarracksData>>(ECoreEventType.EID_Alliance_Update_Donate, UpItemInfo);
        //生产兵种新增的时候，或者兵种数量发生变化
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void fillContent()
    {
        // OnInit has to come first, since UpCreateInfo and CreateDonate use the sprites, labels,
        // grid and row template it looks up.
        OnInit();
        UpCreateInfo();
        CreateDonate();
    }

    //--------------------------------------------------移除事件的方法---------------------------------//
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<AllianceBarracksData.BarracksData>(ECoreEventType.EID_Alliance_Create_Arms, UpCreateInfo);
        EventMgr.Instance.RemoveEventListener<List<AllianceBarracksData.BarracksData>>(ECoreEventType.EID_Alliance_Update_Donate, UpItemInfo);
    }


    /// <summary>
    /// 点击返回的监听
    /// </summary>
    public override void ClickReturnBack()
    {
        // Runs the return button's own click delegates, so the back action goes through the same
        // CloseWindow handler and its cleanup as the on-screen button.
        EventDelegate.Execute(_close.onClick);
    }
    /// <summary>
    /// 找到对应名称的就会放在名字同名的字典的位置
    /// </summary>
    void OnInit()
    {
        _createAmrsIcon = getElement<UISprite>("Top_info/Icon_guard");
        _createAmrsIconLv = getElement<UISprite>("Top_info/Icon_guard/lv");
        _createBar = getElement<UISlider>("Top_info/Bar");
        _logo = getElement<UILabel>("Top_info/logo");
        _barracks = getElement<UIButton>("Top_info/Btn_right");
        _createNumber = getElement<UILabel>("Top_info/Lbl_num");
        _barracksLog = getElement<UIButton>("Bottom_info/Btn");
        _close = getElement<UIButton>("Titile/Btn_return");
        _createTimer = getElement<UILabel>("Top_info/Bar/Lbl_time");
        _itemGrid = getElement<UIGrid>("DragPanel/Gird");
        _featsLabel = getElement<UILabel>("Bottom_info/Icon_feats/Lbl_num");
        _hireNumLabel = getElement<UILabel>("Bottom_info/Icon_size/Lbl_num");
        _armsItem = getElement<Transform>("Item");
        var lblTitle1 = getElement<UILabel>("Mid_info/Top/Lbl_titile");//来获取指定的对象
        lblTitle1.text = I18N.T("union_hire_3");
        //翻译
        var lblTitle2 = getElement<UILabel>("Top_info/Top/Lbl_titile");
        lblTitle2.text = I18N.T("union_hire_2");
        var titile = getElement<UILabel>("Titile/Titile_Thesoldiers");
        titile.text = I18N.T("union_hire_1");
        var hire = getElement<UILabel>("Bottom_info/Icon_size/Lbl_forces");
        hire.text = I18N.T("union_hire_4");
        var liter = getElement<UILabel>("Bottom_info/Icon_feats/Lbl_Highly");
        liter.text = I18N.T("union_hire_5");
        var btnDonation = getElement<UILabel>("Bottom_info/Btn/Lbl_donation");
        btnDonation.text = I18N.T("union_hire_6");//捐赠
        // This label sits on the row template "Item", so the rows CreateDonateItem copies from it
        // start with this text.
        var btnHire = getElement<UILabel>("Item/Btn_hire/Lbl_hire");
        btnHire.text = I18N.T("barbarian_12");
        // When the hire count has reached its cap the template's button text is switched, and
        // CreateDonateItem also disables each row's button under the same test.
        if (AllianceBarracksData.Instance.hireData.curHire >= AllianceBarracksData.Instance.hireData.maxHire)
        {
            btnHire.text = I18N.T("union_158");
        }
        
        _logo.text = I18N.T("union_158");

        //事件
        SetButtonClickEvent(_close, CloseWindow);
        SetButtonClickEvent(_barracksLog, ClickLog);
        SetButtonClickEvent(_barracks, ClickDetail);


        // Shows current and maximum hires with group separators, e.g. curHire 1200 and maxHire
        // 5000 give "1,200/5,000".
        _hireNumLabel.text = string.Format("{0:N0}/{1:N0}", AllianceBarracksData.Instance.hireData.curHire, AllianceBarracksData.Instance.hireData.maxHire);

        AllianceBarracksData.Instance.UpCreateArms = true;
        // The callback refreshes the exploit label and returns true; once the window is destroyed,
        // Unity's null comparison makes _featsLabel equal null and the callback returns false.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (_featsLabel == null)
                return false;
            _featsLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.AllianceExplotit);
            return true;
        }, 0, 1, 0);//功能相似的renew函数
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    void CloseWindow()
    {
        AllianceBarracksData.Instance.UpCreateArms = false;//停止刷新兵站的计时器
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        Close();
    }
    /// <summary>
    /// 记录点击事件
    /// </summary>
    void ClickLog()
    {
        UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("prompt_info_64"));
    }
    /// <summary>
    /// 点击详情，展示兵站的详情页
    /// </summary>
    void ClickDetail()
    {
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Barracks_Details);
    }
    /// <summary>
    /// 将部队数据添加至UI上进度条上方
    /// </summary>
    void UpCreateInfo()
    {
        // An armsId of 0 or less means there is no production record, so the panel keeps whatever
        // its prefab shows.
        if (AllianceBarracksData.Instance.creataData.armsId <= 0)
            return;
        // The config table is keyed by string, so the id is turned into text first; a missing row
        // leaves the panel untouched.
        var temp = ConfigMgr.Instance.getLine(AllianceBarracksData.Instance.creataData.armsId + string.Empty, "fight_arms", true);
        if (temp == null)
            return;

        _createAmrsIcon.spriteName = temp["icon"];//得到兵的图片，设置兵的名字为此
        // Builds the level badge sprite name from the config level, e.g. lv 3 gives
        // "Spr_LianMeng_3".
        _createAmrsIconLv.spriteName = string.Format("Spr_LianMeng_{0}", temp["lv"]);
        // The label comes first (argument 2), then donated plus produced over the cap, e.g. 300
        // donated, 200 produced and a cap of 1000 give "<label> 500/1,000".
        _createNumber.text = string.Format("{2} {0:N0}/{1:N0}", AllianceBarracksData.Instance.ArmsDonateNum + AllianceBarracksData.Instance.ArmsCreateNum,
                                                                            AllianceBarracksData.Instance.GetUpperLimit(), I18N.T("union_150"));
        // Production still running: show the progress bar and hide the text logo; otherwise the
        // else branch does the reverse.
        if (AllianceBarracksData.Instance.ArmsCreateNum < AllianceBarracksData.Instance.GetGuardNum())
        {
            _createBar.gameObject.SetActive(true);
            _logo.gameObject.SetActive(false);
            // The bar starts at the progress GetCreateTimer reports and tweens linearly to full
            // over createTimer seconds.
            _createBar.value = AllianceBarracksData.Instance.GetCreateTimer();
            DOTween.To(() => _createBar.value, x => _createBar.value = x, 1, AllianceBarracksData.Instance.creataData.createTimer).SetEase(Ease.Linear);

            // Redraws the countdown each tick from createTimer, cut to whole seconds, and returns
            // false once the label is destroyed or createTimer has gone below zero.
            TimerMgr.Instance.AddTimer(() =>
           {
               if (_createTimer == null || AllianceBarracksData.Instance.creataData.createTimer < 0)
                   return false;
               _createTimer.text = string.Format("{1}{0}", UIUsefulTool.FormatTimeStr((int)AllianceBarracksData.Instance.creataData.createTimer), I18N.T("union_148"));
               return true;
           }, 0, 1, AllianceBarracksData.Instance.creataData.createTimer);
        }
        else
        {
            // Produced count has reached the guard number, so the bar is hidden and the logo text
            // set in OnInit is shown instead.
            _createBar.gameObject.SetActive(false);
            _logo.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 将部队数据添加至UI上进度条上方
    /// </summary>
    /// <param name="data">Data.</param>
    void UpCreateInfo(CoreEvent<AllianceBarracksData.BarracksData> data)
    {
        // The event payload is ignored; the panel is always rebuilt from the AllianceBarracksData
        // singleton.
        UpCreateInfo();
    }
    /// <summary>
    /// 生产兵种的捐赠信息
    /// </summary>
    void CreateDonate()
    {
        List<AllianceBarracksData.BarracksData> listBarracks = AllianceBarracksData.Instance.GetDonateInfo();//要生产的兵种捐赠信息
        // The count is read once into i before the loop, and j walks the records in order.
        for (int i = listBarracks.Count, j = 0; j < i; j++)
        {
            CreateDonateItem(listBarracks[j]);
        }
        // Reposition runs once after all rows are added instead of once per row.
        _itemGrid.Reposition();
        // An empty donation list leaves the grid empty and opens the guide page instead.
        if (listBarracks.Count <= 0)
        {
            //新手指引
            DataMgr.Instance.whetherOpenSpacePage(0, "army_info_30", true, -120f);
        }
    }
    /// <summary>
    /// 实例化生产兵种捐赠的显示预制，并设置其信息
    /// </summary>
    void CreateDonateItem(AllianceBarracksData.BarracksData data)
    {
        // Each row is a copy of the hidden "Item" template; a failed copy skips this record.
        var item = _armsItem.InstantiateObj();

        if (!item)
            return;

        var temp = ConfigMgr.Instance.getLine(data.armsId + string.Empty, "fight_arms", true);
        if (temp == null)
            return;

        // Rows are tracked by armsId so UpItemInfo can update or remove them later; a second
        // record with the same id replaces the stored reference.
        _itemList[data.armsId] = item;

        var lblNum = getElement<UILabel>(item, "Lbl_num");
        // The donation count is shown with group separators, e.g. 1500 shows as "1,500".
        lblNum.text = string.Format("{0:N0}", data.donateNumber);
        var lblName = getElement<UILabel>(item.transform, "Lbl_name");
        lblName.text = I18N.T(temp["key_name"]);
        var sprIcon = getElement<UISprite>(item, "Icon_Headportrait");
        if (sprIcon)
        {
            sprIcon.spriteName = temp["icon"];
        }
        var sprLv = getElement<UISprite>(item, "Icon_Headportrait/lv");
        if (sprLv)
        {
            sprLv.spriteName = string.Format("Spr_LianMeng_{0}", temp["lv"]);
        }
        var btn = getElement<UIButton>(item, "Btn_hire");
        // The hire button is disabled for every row while the alliance hire count is at or above
        // its cap.
        if (AllianceBarracksData.Instance.hireData.curHire >= AllianceBarracksData.Instance.hireData.maxHire)
        {
            btn.isEnabled = false;
        }
        // The lambda captures this row's own data record, so each button opens the hire page for
        // its own unit type.
        btn.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Alliance_Hire, data);
        }));

        // Passing false keeps the template's local position and scale so the grid lays the row out
        // correctly.
        item.transform.SetParent(_itemGrid.transform, false);
    }
    /// <summary>
    /// 每次点击捐赠时间后发生的事件
    /// </summary>
    /// <param name="data">Data.</param>
    void UpItemInfo(CoreEvent<List<AllianceBarracksData.BarracksData>> data)
    {
        // A null list leaves all current rows unchanged.
        if (data.Data == null)
            return;
        int count = data.Data.Count;
        List<int> idList = new List<int>();
        //这里就是创建新的兵种，然后并将其存入生成的字典中
        for (int i = 0; i < count; i++)
        {
            idList.Add(data.Data[i].armsId);
            Transform temp;
            // Existing rows only get their count rewritten; this path uses plain ToString, so 1500
            // shows as "1500".
            if (_itemList.TryGetValue(data.Data[i].armsId, out temp))//看兵种的id是否跟数据传过来的一样，一样的话返回一个键值对
            {
                var lblNum = getElement<UILabel>(temp, "Lbl_num");
                lblNum.text = data.Data[i].donateNumber.ToString();
            }
            else
            {
                // Unknown ids get a new row, and the grid is repositioned right after each one.
                CreateDonateItem(data.Data[i]);
                _itemGrid.Reposition();
            }
        }
        // The keys are copied into a list first because removing entries from the dictionary while
        // enumerating its Keys would throw.
        List<int> keyList = new List<int>(_itemList.Keys);//获取当前生成的兵种的信息
        count = keyList.Count;//当前兵种的数量
        for (int i = 0; i < count; i++)//当前的兵种和通信兵种做对比，如果不存在，则删除
        {
            // Any shown id missing from the new list has its row destroyed and its entry dropped,
            // e.g. shown {101,102} with incoming {102,103} updates 102, adds 103 and removes 101.
            if (!idList.Contains(keyList[i]))
            {
                _itemList[keyList[i]].DestroyObj();
                _itemList.Remove(keyList[i]);
            }
        }
    }
}
