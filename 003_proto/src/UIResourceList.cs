/*
 * Drives a resource screen with two views that slide over each other: a main view with five
 * resource tabs, and a detail view showing bonuses and the buildings that produce the selected
 * resource. Once the asset has loaded, fillContent builds the panel set and InitPage binds the
 * widgets and handlers. It then turns on the toggle named by the open argument and starts a
 * coroutine that redraws the counts every second. Choosing a tab sets SeledType, which the
 * periodic refresh, the shop item list and the detail view all read. The main view's local x tells
 * ClickReturnBack which view is showing, and bonus data is read from a network cache that is
 * requested when missing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class UIResourceList : UIBase
{
    /// <summary>
    /// Label inside the charge button; ShowGold writes the user's gold here with thousands
    /// separators.
    /// </summary>
    UILabel goldLabel;

    #region property
    #region PropertyOfMidPan

    Transform BtnRoot;

    UIButton Btn_return;
    UISprite DetailPic;
    UISprite DetailPicBox;
    Transform DetailBtn;
   
    UILabel Btn_Stone;
    UILabel Btn_Wood;
    UILabel Btn_Iron;
    UILabel Btn_Food;
    UILabel Btn_Sliver;

    UIToggle Tog_Stone;
    UIToggle Tog_Wood;
    UIToggle Tog_Iron;
    UIToggle Tog_Food;
    UIToggle Tog_Sliver;

    UILabel Out_Stone;
    UILabel Out_Wood;
    UILabel Out_Iron;
    UILabel Out_Food;
    UILabel Out_Sliver;

    UILabel Cur_Stone;
    UILabel Cur_Wood;
    UILabel Cur_Iron;
    UILabel Cur_Food;
    UILabel Cur_Sliver;

    UILabel Sto_Stone;
    UILabel Sto_Wood;
    UILabel Sto_Iron;
    UILabel Sto_Food;
    UILabel Sto_Sliver;

    UIGrid ResItemGrid;

    UILabel Use_Food;

    UIScrollView itemScrollView;

    #endregion

    #region PropertyOfDetailPan

    /// <summary>
    /// Main view root. GotoDetailPan slides it to -Constants.Screen_Weight and DertailReturn slides
    /// it back to 0, so a nonzero local x means the detail view is out or still moving.
    /// </summary>
    Transform midPan;
    Transform detailPan;

    UILabel DetPan_Title;
    UIButton DetPan_Return;

    Transform DetInfo_Top;
    UILabel DetTopTitle;
    Transform DetInfo_Cont;

    /// <summary>
    /// Holds one spawned row per producing building; rows are cloned from DetInfo_Item and removed
    /// again when leaving the detail view.
    /// </summary>
    UIGrid DetInfo_BuildGrid;
    Transform DetInfo_Item;
  

    #endregion

    #endregion

    /// <summary>
    /// Castle data taken from DataMgr.CurCastleInfo at the end of InitPage; SetResInfo skips all
    /// updates while it is null.
    /// </summary>
    UserCastleInfo Castle;

    /// <summary>
    /// 资源类型
    /// </summary>
    Res_Type SeledType;

    private Transform _foodPanel;
    private Transform _woodPanel;
    private Transform _stonePanel;
    private Transform _ironPanel;
    private Transform _silverPanel;

    /// <summary>
    /// Five detail panels in food, wood, stone, iron, silver order, indexed by tab tag minus one.
    /// </summary>
    private TogglePanel _panels;

    #region Method

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Loads the ResourceListUI prefab from the ui.ab bundle; the widgets exist only once the
        // load completes through the onLoadRes callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "ResourceListUI");
    }

    public override void ClickReturnBack()
    {

        // A nonzero x on the main view means the detail view is showing or mid-slide. In that case
        // back runs the detail return button's handlers; otherwise it runs the close button's
        // handlers.
        if (midPan.transform.localPosition.x != 0)
        {
            EventDelegate.Execute(DetPan_Return.onClick); 
        }
        else
        {
            EventDelegate.Execute(Btn_return.onClick);
        }
    }

    #region EventFunction

    protected override void addEventListener()
    {
        // UpResAdd lets ShowResAdd fill the bonus labels again when raised, and UpdateUserGold
        // refreshes the gold label.
        EventSysteam.UpResAdd += ShowResAdd;
        EventSysteam.UpdateUserGold += ShowGold;
    }

    protected override void fillContent()
    {
        _foodPanel = getChild("Mid/DetailView/VFood");
        _woodPanel = getChild("Mid/DetailView/VWood");
        _stonePanel = getChild("Mid/DetailView/VStone");
        _ironPanel = getChild("Mid/DetailView/VIron");
        _silverPanel = getChild("Mid/DetailView/VSliver");

        // The order matters: panel i corresponds to tab tag i+1 in Tabs_OnTabPanelClicked, for
        // example tag 3 → index 2 → stone panel.
        _panels = new TogglePanel(this._foodPanel, this._woodPanel, this._stonePanel, this._ironPanel, this._silverPanel);

        // Must run before the next line, which needs BtnRoot and the tab handlers that InitPage
        // sets up.
        InitPage();

        // The open argument must be the name of a child under Mid/ResBtns (stone, wood, iron, food
        // or sliver), and switching that toggle on selects the first tab. FindChild returns null
        // for any other name.
        BtnRoot.transform.FindChild(GetArgData<string>()).GetComponent<UIToggle>().value = true;
        BeginToUpdate();
    }

    /// <summary>
    /// Removes the same two handlers that addEventListener added, so the events stop reaching this
    /// screen.
    /// </summary>
    protected override void removeEventListener()
    {
        EventSysteam.UpResAdd -= ShowResAdd;
        EventSysteam.UpdateUserGold -= ShowGold;
    }

    #endregion

    void InitPage()
    {
        BtnCharge = this.getElement<UIButton>("Mid/Top/Btn_Charge");
        goldLabel = this.getElement<UILabel>(BtnCharge.transform, "Label");

        // ShowGold reads the stored gold rather than its argument, so passing 0 only forces the
        // first draw.
        ShowGold(0);
        Btn_return = this.getElement<UIButton>("Mid/Top/btn_Return");
        BtnRoot = getChild("Mid/ResBtns");
        DetailPic = this.getElement<UISprite>("Mid/DetailView/spr_ResPic");
        DetailPicBox = this.getElement<UISprite>("Mid/DetailView/Sprite");
        DetailBtn = getChild("Mid/DetailView/btn_ResDetail");

        Btn_Stone = this.getElement<UILabel>("Mid/ResBtns/stone/lbl_Count");
        Btn_Wood = this.getElement<UILabel>("Mid/ResBtns/wood/lbl_Count");
        Btn_Iron = this.getElement<UILabel>("Mid/ResBtns/iron/lbl_Count");
        Btn_Food = this.getElement<UILabel>("Mid/ResBtns/food/lbl_Count");
        Btn_Sliver = this.getElement<UILabel>("Mid/ResBtns/sliver/lbl_Count");

        Out_Stone = this.getElement<UILabel>("Mid/DetailView/VStone/lbl_OutNum");
        Out_Wood = this.getElement<UILabel>("Mid/DetailView/VWood/lbl_OutNum");
        Out_Iron = this.getElement<UILabel>("Mid/DetailView/VIron/lbl_OutNum");
        Out_Food = this.getElement<UILabel>("Mid/DetailView/VFood/lbl_OutNum");
        Out_Sliver = this.getElement<UILabel>("Mid/DetailView/VSliver/lbl_OutNum");

        Cur_Stone = this.getElement<UILabel>("Mid/DetailView/VStone/lbl_CurNum");
        Cur_Wood = this.getElement<UILabel>("Mid/DetailView/VWood/lbl_CurNum");
        Cur_Iron = this.getElement<UILabel>("Mid/DetailView/VIron/lbl_CurNum");
        Cur_Food = this.getElement<UILabel>("Mid/DetailView/VFood/lbl_CurNum");
        Cur_Sliver = this.getElement<UILabel>("Mid/DetailView/VSliver/lbl_CurNum");

        Tog_Stone = this.getElement<UIToggle>("Mid/ResBtns/stone");
        Tog_Wood = this.getElement<UIToggle>("Mid/ResBtns/wood");
        Tog_Iron = this.getElement<UIToggle>("Mid/ResBtns/iron");
        Tog_Food = this.getElement<UIToggle>("Mid/ResBtns/food");
        Tog_Sliver = this.getElement<UIToggle>("Mid/ResBtns/sliver");
        // A shared nonzero NGUI toggle group makes the five resource buttons mutually exclusive,
        // so only one tab is on at a time.
        Tog_Stone.group = Tog_Wood.group = Tog_Iron.group = Tog_Food.group = Tog_Sliver.group = 10;

        Sto_Stone = this.getElement<UILabel>("Mid/DetailView/VStone/lbl_StoreNum");
        Sto_Wood = this.getElement<UILabel>("Mid/DetailView/VWood/lbl_StoreNum");
        Sto_Iron = this.getElement<UILabel>("Mid/DetailView/VIron/lbl_StoreNum");
        Sto_Food = this.getElement<UILabel>("Mid/DetailView/VFood/lbl_StoreNum");
        Sto_Sliver = this.getElement<UILabel>("Mid/DetailView/VSliver/lbl_StoreNum");

        ResItemGrid = this.getElement<UIGrid>("Mid/ItemPanel/ItemGrid");

        Use_Food = this.getElement<UILabel>("Mid/DetailView/VFood/lbl_UseNum");
        itemScrollView = this.getElement<UIScrollView>("Mid/ItemPanel");

        #region InitDetailPan

         // Both views sit under the same root; the tweens in GotoDetailPan and DertailReturn move
         // these two transforms.
         detailPan = this.getElement<Transform>("Detail");
         midPan = this.getElement<Transform>("Mid");

        
      
        DetPan_Title = this.getElement<UILabel>("Detail/Title/lbl_Title");
        DetPan_Return = this.getElement<UIButton>("Detail/Title/btn_Return");
    
        DetInfo_Top = getChild("Detail/Info/ScrollView/ContTop");
        DetTopTitle = this.getElement<UILabel>(DetInfo_Top, "Title/lbl_title");

        DetInfo_Cont = getChild("Detail/Info/ScrollView/BuildCount");
        DetInfo_BuildGrid = this.getElement<UIGrid>(DetInfo_Cont, "Info/Grid");
        // Template row for the building list; SetDetialInfo_Build clones it once per building.
        DetInfo_Item = getChild("Detail/InfoItem");
        #endregion

        #region InitEvent

        SetButtonClickEvent(Btn_return, Btn_CloseUIPanel);

        UiTabControls tabs = new UiTabControls();
        // The handler is raised for toggles turning off as well as on; it acts only when the
        // toggle is on.
        tabs.OnTabPanelClicked += Tabs_OnTabPanelClicked; ;

        // Tabs_OnTabPanelClicked decodes tags 1 to 5 as food, wood, stone, iron and sliver. Keep
        // this order in step with _panels and with the res_1 to res_5 item keys in SetResItemList.
        tabs.AddTab(Tog_Food).SetTag(1);
        tabs.AddTab(Tog_Wood).SetTag(2);
        tabs.AddTab(Tog_Stone).SetTag(3);
        tabs.AddTab(Tog_Iron).SetTag(4);
        tabs.AddTab(Tog_Sliver).SetTag(5);

        // The detail button takes a raw UIEventListener click. The detail return button uses
        // SetButtonClickEvent, so ClickReturnBack can execute its onClick list.
        UIEventListener.Get(DetailBtn).onClick = GotoDetailPan;
        SetButtonClickEvent(DetPan_Return, DertailReturn);
      

        #endregion

        // Writes the fixed localized captions once; the numbers next to them come from SetResInfo.
        ShowKey();

        Castle = DataMgr.CurCastleInfo;
       
    }
    /// <summary>
    /// Tabs the_ on tab panel clicked.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {

        // Turning a toggle off in the group also raises this event, and those calls are ignored.
        if (args.Toggle.value)
        {
            // Reads back the tag set with SetTag in InitPage.
            int tabIndex = args.Panel.GetTag<int>();
            Res_Type type;
            // Zero-based panel index, for example tag 5 → 4 → silver panel.
            int currentIndex = tabIndex - 1;
            switch (tabIndex)
            {
                case 1:
                    type = Res_Type.food;
                    break;
                case 2:
                    type = Res_Type.wood;
                    break;
                case 3:
                    type = Res_Type.stone;
                    break;
                case 4:
                    type = Res_Type.iron;
                    break;
                case 5:
                    type = Res_Type.sliver;
                    break;
                // An unknown tag logs and returns before any state changes, so SeledType keeps its
                // previous value.
                default:
                    Log.ETag("build", "unkown tag {0}", tabIndex);
                    return;
            }
            if (this._panels != null)
            {
                this._panels.Show(currentIndex);
            }
            else
            {
                Log.ETag("ui", "panels is null");
            }

            var obj = args.Toggle.gameObject;

            // Copies the tab's own icon and frame sprite names into the detail picture. Each tab
            // button therefore needs children named spr_Pic and Sprite.
            DetailPic.spriteName = obj.transform.FindChild("spr_Pic").GetComponent<UISprite>().spriteName;
            DetailPicBox.spriteName = obj.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName;
            SeledType = type;
            // Redraws at once instead of waiting up to a second for UpdateRes. It then asks the
            // server for bonus data of the new type and rebuilds the shop item list.
            SetResInfo();
            NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, SeledType);
            SetResItemList();
        }
    }

    private void ShowGold(int gold)
    {
        // N0 formats with group separators and no decimals, for example 1234567 → "1,234,567"
        // under an English culture.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    void ShowKey()
    {
        // Static captions only. All five store rows share resources_info_5, and only the food
        // panel has a consumption caption.
        UILabel label = this.getElement<UILabel>("Mid/Top/lblTitle");
        label.text = I18N.T("resources_info_1");

        label = this.getElement<UILabel>("Mid/DetailView/VFood/lbl_Out");
        label.text = I18N.T("resources_info_2");

        label = this.getElement<UILabel>("Mid/DetailView/VFood/lbl_Use");
        label.text = I18N.T("resources_info_3");

        label = this.getElement<UILabel>("Mid/DetailView/VFood/lbl_Cur");
        label.text = I18N.T("resources_info_4");

        label = this.getElement<UILabel>("Mid/DetailView/VFood/lbl_Store");
        label.text = I18N.T("resources_info_5");

        label = this.getElement<UILabel>("Mid/DetailView/VWood/lbl_Out");
        label.text = I18N.T("resources_info_6");

        label = this.getElement<UILabel>("Mid/DetailView/VWood/lbl_Cur");
        label.text = I18N.T("resources_info_7");

        label = this.getElement<UILabel>("Mid/DetailView/VWood/lbl_Store");
        label.text = I18N.T("resources_info_5");

        label = this.getElement<UILabel>("Mid/DetailView/VStone/lbl_Out");
        label.text = I18N.T("resources_info_8");

        label = this.getElement<UILabel>("Mid/DetailView/VStone/lbl_Cur");
        label.text = I18N.T("resources_info_9");

        label = this.getElement<UILabel>("Mid/DetailView/VStone/lbl_Store");
        label.text = I18N.T("resources_info_5");
        label = this.getElement<UILabel>("Mid/DetailView/VIron/lbl_Out");
        label.text = I18N.T("resources_info_10");

        label = this.getElement<UILabel>("Mid/DetailView/VIron/lbl_Cur");
        label.text = I18N.T("resources_info_11");

        label = this.getElement<UILabel>("Mid/DetailView/VIron/lbl_Store");
        label.text = I18N.T("resources_info_5");

        label = this.getElement<UILabel>("Mid/DetailView/VSliver/lbl_Out");
        label.text = I18N.T("resources_info_12");

        label = this.getElement<UILabel>("Mid/DetailView/VSliver/lbl_Cur");
        label.text = I18N.T("resources_info_13");

        label = this.getElement<UILabel>("Mid/DetailView/VSliver/lbl_Store");
        label.text = I18N.T("resources_info_5");

    }

    public void Btn_CloseUIPanel()
    {
        // Notifies listeners with EID_Close_Resource_List and a true payload before the screen
        // closes.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Close_Resource_List, true));
        Close();
    }

    /// <summary>
    /// 进入详情界面
    /// </summary>
    void GotoDetailPan()
    {
        // A duration of 0 places the detail view off-screen on the right at once. Both views then
        // slide left over 0.2 s, so the detail view ends at x = 0 and the main view at
        // -Screen_Weight.
        detailPan.DOLocalMoveX(Constants.Screen_Weight, 0);
        midPan.DOLocalMoveX(-Constants.Screen_Weight, 0.2f);
        detailPan.DOLocalMoveX(0, 0.2f);

        SetTitle();

        // Numbers and bonuses are filled first, then the building rows are spawned; Reposition
        // lays out the new rows.
        SetDetialInfo_Num(SeledType);
        SetDetialInfo_Build(SeledType);
        DetInfo_BuildGrid.Reposition();
    }

    void SetTitle()
    {
        // Each resource gets a panel title and a top section title; an unexpected value leaves
        // both texts unchanged.
        switch (SeledType)
        {
            case Res_Type.food:
                DetPan_Title.text = I18N.T("btn_city_management_res_21");
                DetTopTitle.text = I18N.T("btn_city_management_res_31");
                break;
            case Res_Type.wood:
                DetPan_Title.text = I18N.T("btn_city_management_res_22");
                DetTopTitle.text = I18N.T("btn_city_management_res_32");
                break;
            case Res_Type.stone:
                DetPan_Title.text = I18N.T("btn_city_management_res_23");
                DetTopTitle.text = I18N.T("btn_city_management_res_33");
                break;
            case Res_Type.iron:
                DetPan_Title.text = I18N.T("btn_city_management_res_24");
                DetTopTitle.text = I18N.T("btn_city_management_res_34");
                break;
            case Res_Type.sliver:
                DetPan_Title.text = I18N.T("btn_city_management_res_25");
                DetTopTitle.text = I18N.T("btn_city_management_res_35");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 退出详情界面
    /// </summary>
    void DertailReturn()
    {
        // Slides the detail view back off to the right and the main view back to x = 0, which
        // ClickReturnBack reads as the main view showing.
        detailPan.DOLocalMoveX(Constants.Screen_Weight, 0.2f);
        midPan.DOLocalMoveX(0, 0.2f);
        // Removes the spawned building rows, because the next GotoDetailPan appends rows and would
        // otherwise show duplicates.
        if (DetInfo_BuildGrid.transform.childCount > 0)
        {
            DetInfo_BuildGrid.transform.RemoveAllGridChild();
        }
    }

    void BeginToUpdate()
    {
        // The coroutine runs on this component and stops when Unity disables or destroys its
        // GameObject.
        StartCoroutine(UpdateRes());
    }

    IEnumerator UpdateRes()
    {
        // Polling refresh: redraw, then wait one second. There is no exit condition, so the loop
        // ends only when the coroutine is stopped.
        while (true)
        {
            SetResInfo();
            yield return new WaitForSeconds(1);
        }
    }

    void SetResInfo()
    {

        // Castle is assigned at the end of InitPage, and nothing updates while it is null.
        if (Castle != null)
        {
            // All five tab counts update on every call through UIUsefulTool.NumberFormat,
            // whichever tab is selected.
            Btn_Food.text = UIUsefulTool.NumberFormat(Castle.Res_food.CurrentNum);
            Btn_Wood.text = UIUsefulTool.NumberFormat(Castle.Res_wood.CurrentNum);
            Btn_Stone.text = UIUsefulTool.NumberFormat(Castle.Res_stone.CurrentNum);
            Btn_Iron.text = UIUsefulTool.NumberFormat(Castle.Res_iron.CurrentNum);
            Btn_Sliver.text = UIUsefulTool.NumberFormat(Castle.Res_sliver.CurrentNum);

            // Only the selected panel's detail labels are refreshed; other panels keep their last
            // text until selected. Food is the only one that also shows a consumption rate.
            switch (SeledType)
            {
                case Res_Type.food:
                    Out_Food.text = string.Format("{0}/h", Castle.Res_food.OutputNum.ToString("N0"));
                    Cur_Food.text = Castle.Res_food.CurrentNum.ToString("N0");
                    Sto_Food.text = Castle.Res_food.StoreNum.ToString("N0");
                    Use_Food.text = string.Format("{0}/h", Castle.Res_food.ExpendNum.ToString("N0"));
                    break;
                case Res_Type.wood:
                    Out_Wood.text = string.Format("{0}/h", Castle.Res_wood.OutputNum.ToString("N0"));
                    Cur_Wood.text = Castle.Res_wood.CurrentNum.ToString("N0");
                    Sto_Wood.text = Castle.Res_wood.StoreNum.ToString("N0");
                    break;
                case Res_Type.stone:
                    Out_Stone.text = string.Format("{0}/h", Castle.Res_stone.OutputNum.ToString("N0"));
                    Cur_Stone.text = Castle.Res_stone.CurrentNum.ToString("N0");
                    Sto_Stone.text = Castle.Res_stone.StoreNum.ToString("N0");
  
                    break;
                case Res_Type.iron:
                    Out_Iron.text = string.Format("{0}/h", Castle.Res_iron.OutputNum.ToString("N0"));
                    Cur_Iron.text = Castle.Res_iron.CurrentNum.ToString("N0");
                    Sto_Iron.text = Castle.Res_iron.StoreNum.ToString("N0");
                    break;
                case Res_Type.sliver:
                    Out_Sliver.text = string.Format("{0}/h", Castle.Res_sliver.OutputNum.ToString("N0"));
                    Cur_Sliver.text = Castle.Res_sliver.CurrentNum.ToString("N0");
                    Sto_Sliver.text = Castle.Res_sliver.StoreNum.ToString("N0");
         
                    break;
                default:
                    break;
            }
        }
    }

    void SetResItemList()
    {

        // Clears the previous shop entries before loading the set for the selected resource.
        ResItemGrid.transform.RemoveAllChildImmediate(0);

        List<UIItem> itemList = null;

        // Keys res_1 to res_5 follow the same food, wood, stone, iron, sliver order as the tab
        // tags. An unexpected type leaves itemList null and the grid empty.
        switch (SeledType)
        {
            case Res_Type.food:
                itemList = ItemMgr.Instance.GetItemObjList("res_1", ResItemGrid, "{}");

                break;
            case Res_Type.wood:
                itemList = ItemMgr.Instance.GetItemObjList("res_2", ResItemGrid, "{}");


                break;
            case Res_Type.stone:
                itemList = ItemMgr.Instance.GetItemObjList("res_3", ResItemGrid, "{}");

     
                break;
            case Res_Type.iron:
                itemList = ItemMgr.Instance.GetItemObjList("res_4", ResItemGrid, "{}");


                break;
            case Res_Type.sliver:
                itemList = ItemMgr.Instance.GetItemObjList("res_5", ResItemGrid, "{}");


                break;
            default:
                break;
        }

        if (itemList != null && itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                // Routes each item's buy click to ClickBuyFunc, which opens the purchase popup.
                itemList[i].ClickBuyFunc = ClickBuyFunc;
            }

        }

        // Scrolls back to the start after the contents change.
        itemScrollView.ResetPosition();
    }

    /// <summary>
    /// 点击购买 跳转到背包购买
    /// </summary>
    /// <param name="item"></param>
    void ClickBuyFunc(UIItem item)
    {
        ItemPos pos = new ItemPos();
        pos.ItemId = item.ItemID;
        // Screen position of the clicked item, found through the camera that handled the click, is
        // passed to the popup with the item.
        pos.Pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, item.transform.position);
        pos.BuyType = BuyType.ResourceList;
        pos.Item = item;
        pos.ItemType = ItemMgr.ItemType.backpack;
        // BuyType.ResourceList and the backpack item type travel with the item to the buy popup.
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Buy_Item_Pop, pos);
    }

    void SetDetialInfo_Num(Res_Type type)
    {
        switch (type)
        {
            case Res_Type.food:
                // Food is the only type with a consumption value from castle data; the other cases
                // write a fixed 0/h into Info_MilSpend.
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_food.CurrentNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_food.StoreNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Income/lbl_Num").text = string.Format("{0}/h", Castle.Res_food.OutputNum.ToString("N0"));
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_MilSpend/lbl_Num").text = string.Format("{0}/h", Castle.Res_food.ExpendNum.ToString("N0"));

                break;
            case Res_Type.wood:
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_wood.CurrentNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_wood.StoreNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Income/lbl_Num").text = string.Format("{0}/h", Castle.Res_wood.OutputNum.ToString("N0"));
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_MilSpend/lbl_Num").text = string.Format("{0}/h", 0);


                break;
            case Res_Type.iron:
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_iron.CurrentNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_iron.StoreNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Income/lbl_Num").text = string.Format("{0}/h", Castle.Res_iron.OutputNum.ToString("N0"));
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_MilSpend/lbl_Num").text = string.Format("{0}/h", 0);


                break;
            case Res_Type.stone:
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_stone.CurrentNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_stone.StoreNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Income/lbl_Num").text = string.Format("{0}/h", Castle.Res_stone.OutputNum.ToString("N0"));
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_MilSpend/lbl_Num").text = string.Format("{0}/h", 0);

                break;
            case Res_Type.sliver:
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Has/lbl_Num").text = Castle.Res_sliver.CurrentNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_StoreLimit/lbl_Num").text = Castle.Res_sliver.StoreNum.ToString("N0");
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_Income/lbl_Num").text = string.Format("{0}/h", Castle.Res_sliver.OutputNum.ToString("N0"));
                this.getElement<UILabel>(DetInfo_Top, "Info/Grid/Info_MilSpend/lbl_Num").text = string.Format("{0:N0}/h", 0);

                break;
            default:
                break;
        }

        // Row captions: row i gets key btn_city_management_res_{i+2}, so row 0 → res_2 and row 9 →
        // res_11. Rows 10 and 11 are then overwritten with res_39 and res_12.
        UIGrid grid = this.getElement<UIGrid>(DetInfo_Top.transform, "Info/Grid");
        int gridChildCount = grid.transform.childCount;
        for (int i = 0; i < gridChildCount; i++)
        {
            Transform informationTransform = grid.transform.GetChild(i);
            UILabel Name = informationTransform.Find("lbl_Name").GetComponent<UILabel>();
            Name.text = string.Empty;

            Name.text = I18N.T("btn_city_management_res_" + (i + 2));

           

            if (i == 10)
            {
                Name.text = I18N.T("btn_city_management_res_39");

            }
            if (i == 11)
            {
                Name.text = I18N.T("btn_city_management_res_12");
            }

            // Row 3 is visible only for food; grid.Reposition below closes the gap when it is
            // hidden.
            if (i == 3)
            {
                if (type == Res_Type.food)
                {
                    informationTransform.gameObject.SetActive(true);
                }
                else
                {
                    informationTransform.gameObject.SetActive(false);
                }
            }

            Name.UpdateNGUIText();
        }

        // Fills the bonus rows. If the server data is not cached yet, this may only send a request
        // and return.
        ShowResAdd(type);

        grid.Reposition();
    }

    /// <summary>
    /// 显示加成描述
    /// </summary>
    /// <param name="type"></param>
    void ShowResAdd(Res_Type type)
    {
  
        // Without cached data for the current castle, it sends a request and returns, leaving the
        // bonus labels as they were. The request is for SeledType, while the lookup below uses the
        // type argument.
        if (NetMgr.Instance.UINetCastleMsg.ResDatas == null || !NetMgr.Instance.UINetCastleMsg.ResDatas.ContainsKey(DataMgr.CCastleGuid))
        {
            NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, SeledType);
            return;
        }
        // Find takes the first entry in this castle's cached list whose type matches.
        Res_Data data = NetMgr.Instance.UINetCastleMsg.ResDatas[DataMgr.CCastleGuid].Find(x => { return x.type == type; });
        // Most values are divided by 100 before the percent sign, for example tech_add 1250 →
        // "12.5%". system_add is shown unscaled and without a percent sign.
        this.getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Technology/lbl_Num").text = string.Format("{0}%", data.tech_add * 0.01f);
        this.getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Hreo/lbl_Num").text = string.Format("{0}%", data.hero_add * 0.01f);
        this.getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Regime/lbl_Num").text = string.Format("{0}", data.system_add);
        this.getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Race/lbl_Num").text = string.Format("{0}%", data.race_add * 0.01f);
        this.getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Buff/lbl_Num").text = string.Format("{0}%", data.itemBuff_add * 0.01f);

        this.getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_VIP/lbl_Num").text = string.Format("{0}%", data.vip_add * 0.01f);
        this.getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Relics/lbl_Num").text = string.Format("{0}%", data.relics_add * 0.01f);
        this.getElement<UILabel>(DetInfo_Top.transform, "Info/Grid/Info_Totial/lbl_Num").text = string.Format("{0}%", data.all_add * 0.01f);
    }

    void SetDetialInfo_Build(Res_Type type)
    {
         // Stays btype_none for a type the switch does not handle.
         BuildingType buildType = BuildingType.btype_none;

        // The section title depends on the resource; the column headers below are the same for
        // every type.
        UILabel label = this.getElement<UILabel>(DetInfo_Cont.transform, "Title/lbl_title");
        switch (type)
        {
            case Res_Type.food:
                buildType = BuildingType.btype_food;
                label.text = I18N.T("btn_city_management_res_26");
                break;

            case Res_Type.wood:
                label.text = I18N.T("btn_city_management_res_27");
                buildType = BuildingType.btype_wood;
                break;

            case Res_Type.stone:
                label.text = I18N.T("btn_city_management_res_28");
                buildType = BuildingType.btype_stone;
                break;

            case Res_Type.iron:
                label.text = I18N.T("btn_city_management_res_29");
                buildType = BuildingType.btype_iron;
                break;

            case Res_Type.sliver:
                label.text = I18N.T("btn_city_management_res_30");
                buildType = BuildingType.btype_silver;
                break;
            default:
                break;
        }

        label = this.getElement<UILabel>(DetInfo_Cont.transform, "Column/lbl_Build");
        label.text = I18N.T("btn_city_management_res_36");

        label = this.getElement<UILabel>(DetInfo_Cont.transform, "Column/lbl_Speed");
        label.text = I18N.T("btn_city_management_res_37");

        label = this.getElement<UILabel>(DetInfo_Cont.transform, "Column/lbl_Lv");
        label.text = I18N.T("btn_city_management_res_38");

        // Buildings of the matching type in the current castle; a null list leaves the grid and
        // its height untouched.
        List<CityBuildInfo> childs = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, buildType);

        if (childs != null)
        {
            // Each row is 40 units high, so the parent widget is sized to fit all rows, for
            // example 3 buildings → 120.
            DetInfo_BuildGrid.transform.parent.GetComponent<UIWidget>().height = 40 * childs.Count;
            var funcTable = ConfigMgr.Instance.getTable("city_building_func_c");
            Dictionary<string, string> funcConfig = null;
            List<string> funcConfigKeys = null;
            string funcID = string.Empty;

            for (int i = 0; i < childs.Count; i++)
            {

                // Each building gets a fresh clone of the template row, which is moved into the
                // grid at the end of this pass.
                Transform spawnTrans = DetInfo_Item.InstantiateObj();

                this.getElement<UILabel>(spawnTrans.transform, "lbl_Name").text = I18N.T(ConfigMgr.Instance.getValue(childs[i].BuildID, "key_name", "city_building"));
                funcID = ConfigMgr.Instance.getValue(childs[i].BuildID, "function_id", "city_building");
                // function_id picks the building's row in city_building_func_c.
                funcConfig = funcTable[funcID];
                funcConfigKeys = new List<string>(funcConfig.Keys);
                // Columns 0 and 1 are skipped, and the first later column with a non-empty value
                // is shown as the hourly speed. If every column is empty, lbl_Speed keeps the
                // template's text.
                for (int j = 2; j < funcConfigKeys.Count; j++)
                {
                    if (funcConfig[funcConfigKeys[j]] != string.Empty)
                    {
                        this.getElement<UILabel>(spawnTrans.transform, "lbl_Speed").text = string.Format("{0}/h", funcConfig[funcConfigKeys[j]]);
                        break;
                    }
                }
                this.getElement<UILabel>(spawnTrans.transform, "lbl_Lv").text = childs[i].BuildLv.ToString();
                // Moves the row under the build grid; GotoDetailPan calls Reposition after all
                // rows are added.
                UIUsefulTool.SetGridChild(spawnTrans, DetInfo_BuildGrid.transform);
            }
        }
    }

    #endregion

    #region res Buy
    void BtnGold_View()
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }
    #endregion
}
