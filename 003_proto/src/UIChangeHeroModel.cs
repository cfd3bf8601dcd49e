/*
 * Lets the player preview and choose a face (avatar) for the current hero. fillContent puts the
 * hero's current face in curKey, spawns its 3D model under modelParent and builds one toggle per
 * selectable hero_avatar row. The current face comes first, followed by every other row whose VIP
 * requirement the player's VIP level meets. Clicking a toggle, pressing an arrow or receiving a
 * ChangeFace event changes curKey and rebuilds the model. The change button opens the confirmation
 * popup with curKey. The static ani field hands the model's Animator to that popup and is cleared
 * whenever the model is replaced or the window goes away.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIChangeHeroModel : UIBase
{
    private readonly string UIAssetName = "Change_imageUI";
    private UnityEngine.Transform modelParent;
    private string Path = "Hero/";
    private string modleStr = string.Empty;
    UILabel lblTitle, lblName, lblBtnName, lblPrice;
    UnityEngine.Transform _grid;
    UnityEngine.Transform _item;
    UIScrollView _scroll;
    private int curKey = 0;
    private UILabel _gold;
    private int _curIndex = 0;
    private GameObject modle;
    UnityEngine.Transform btnLeft;
    UnityEngine.Transform btnRight;
    UnityEngine.Transform btnChange;
    UILabel btnChangeName;

    private List<UIToggle> toggles;
    /// <summary>
    /// The setter ignores values outside the toggle list. With 3 toggles at index 2, ClickRight
    /// tries 3, the index stays 2 and toggle 2 is reselected, though the scroll still moves.
    /// toggles must be created before any assignment.
    /// </summary>
    private int curIndex
    {
        get { return _curIndex; }
        set
        {
            if (value < 0 || value >= toggles.Count)
                return;
            _curIndex = value;
        }
    }

    /// <summary>
    /// Static so UIChangeHeroModelPop can drive the model's animation. It is nulled whenever the
    /// model is destroyed or this window closes.
    /// </summary>
    internal static UnityEngine.Animator ani;
    public override void ClickReturnBack()
    {
        // The back action is handled only when IsMax() is true.
        if (!IsMax())
        {
            return;
        }
        Btn_ReturnFunc();
    }
    protected override void addEventListener()
    {
        EventSysteam.ChangeFace += EventSysteam_ChangeFace;
        EventMgr.Instance.AddEventListener<int>((int)eEvents.OnUpdateUserData, OnRefresh_MainMenu);
    }
    void EventSysteam_ChangeFace(int faceID)
    {
        // The face id is written to the current hero's info and the model is rebuilt. The selected
        // toggle is not changed.
        HeroMgr.Instance.CurrentHeroInfo.heroFace = faceID;
        curKey = faceID;
        Creat3Dmodle();
    }
    protected override void fillContent()
    {
        modelParent = getChild("modelCollider");
        lblTitle = getElement<UILabel>("Top/Bg/lbl_Title");
        lblName = getElement<UILabel>("Heroname/NameLabel");
        _gold = getElement<UILabel>("Top/Btn_Charge/Label");
        _gold.text = DataMgr.Instance.UserData.Gold.ToPermil();
        btnLeft = getChild("Image_info/Btn_left");
        btnRight = getChild("Image_info/Btn_right");
        btnChange = getChild("Bottom_button/Btn");
        btnChangeName = getElement<UILabel>("Bottom_button/Btn/Label");
        _grid = getChild("DragPanel/Panel/grid");
        _scroll = getElement<UIScrollView>("DragPanel/Panel");
        _item = getChild("Item_Head");
        UIEventListener.Get(getChild("Top/Btn_Return")).onClick = Btn_ReturnFunc;
        curKey = HeroMgr.Instance.CurrentHeroInfo.heroFace;
        lblName.text = HeroMgr.Instance.CurrentHeroName;
        lblTitle.text = I18N.T("hero_chooice_4");
        btnChangeName.text = I18N.T("hero_chooice_5");
        var tab = ConfigMgr.Instance.get_All_key("hero_avatar");
        // One wheel step per avatar row across all rows, e.g. 4 rows give 0.25, even though the
        // VIP filter may show fewer toggles.
        _scroll.scrollWheelFactor = 1f / tab.Count;
        toggles = new List<UIToggle>();
        // Creat3Dmodle needs curKey and CreateItems needs the toggles list, so both are set first.
        // Index 0 is the current face because CreateItems adds it first.
        Creat3Dmodle();
        CreateItems();
        curIndex = 0;
        UIEventListener.Get(btnLeft).onClick = ClickLeft;
        UIEventListener.Get(btnRight).onClick = ClickRight;
        UIEventListener.Get(btnChange).onClick = ClickBuy;
        var fxShowHeroNew = getChild("FX_HeroShow");
        fxShowHeroNew.gameObject.transform.SetMaterialRenderQueue(3100);
        _scroll.DisableSpring();
        if ((bool)_scroll)
        {
            // Scrolls by half the row count, e.g. 6 rows scroll by 3.
            _scroll.Scroll(tab.Count / 2f);
        }
    }
    void ClickBuy()
    {
        // Sets ActionCMD to 1 on the model before opening the popup. The popup's return path sets
        // it back to Idle.
        if (ani != null)
        {
            ani.SetInteger(AnimatorParams.ActionCMD.ToString(), 1);
        }
        UIMgr.Instance.OpenWithInt(EUIPage.UI_Change_Hero_Model_Pop, curKey);
    }
    void ClickLeft()
    {
        curIndex -= 1;
        _scroll.Scroll(-1);
        ClickItem(toggles[curIndex].transform);
    }
    void ClickRight()
    {
        curIndex += 1;
        _scroll.Scroll(1);
        ClickItem(toggles[curIndex].transform);
    }
    void Btn_ReturnFunc()
    {
        // ani is cleared before closing so the popup cannot reach an Animator that is about to go
        // away.
        ani = null;
        Close();
        Utils.SetCameraVisible(true);
        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo);
        HeroMgr.Instance.ReqHeroEquip(HeroMgr.Instance.CurrentHeroID);//重新请求装备 和属性
        HeroMgr.Instance.ReqHeroProperty(HeroMgr.Instance.CurrentHeroID);
    }
    protected override void handleLanguage()
    {
       
    }
    protected override void removeEventListener()
    {
        EventSysteam.ChangeFace -= EventSysteam_ChangeFace;
        EventMgr.Instance.RemoveEventListener<int>((int)eEvents.OnUpdateUserData, OnRefresh_MainMenu);
    }
    void OnRefresh_MainMenu(CoreEvent<int> e)
    {
        // The gold label is refreshed only for the eDefault kind of user-data update.
        if (e.Data == (int)eUpdateUserData.eDefault)
        {
            _gold.text = DataMgr.Instance.UserData.Gold.ToPermil();
        }
    }
    protected override void afterFillContent()
    {
    }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    void Creat3Dmodle()
    {
        // Destroys the previous model immediately and drops its Animator before the replacement is
        // made.
        if (!!modle)
        {
            modle.transform.DestroyImmediateObj();
            modle = null;
            ani = null;
        }
        Dictionary<string, string> heroTable = ConfigMgr.Instance.getLine(curKey, "hero_avatar");
        // If curKey has no hero_avatar row, modleStr keeps its previous value (initially empty).
        if (heroTable != null)
        {
            modleStr = heroTable["model"];
        }
        modle = UnityEngine.Object.Instantiate(Resources.Load(Path + modleStr)) as GameObject;
        // `as GameObject` yields null for a loaded asset that is not a GameObject. In that case
        // nothing is parented and ani stays null.
        if (!modle)
        {
            return;
        }
        modle.transform.parent = modelParent;
        modle.transform.localPosition = Vector3.zero;
        modle.transform.localScale = Vector3.one;
        modle.transform.localRotation = new Quaternion();
        // The prefab is expected to carry an Animator. The new model starts with ActionCMD 0.
        ani = modle.GetComponent<Animator>();
        ani.SetInteger(AnimatorParams.ActionCMD.ToString(), 0);
    }
    void CreateItems()
    {
        // The current face is added first with startsActive set, so it starts selected. All
        // toggles share group 1, so only one is on at a time.
        UnityEngine.Transform item = _item.InstantiateObj();
        // Each toggle is named by its avatar key. ClickItem parses that name back into curKey.
        item.name = curKey.ToString();
        UIToggle tob = item.GetComponent<UIToggle>();
        UIEventListener.Get(item).onClickTransform = ClickItem;
        UISprite sp = item.GetComponent<UISprite>();
        var tab = ConfigMgr.Instance.getTable("hero_avatar");
        sp.spriteName = tab[curKey.ToString()]["icon"];
        tob.group = 1;
        tob.startsActive = true;
        toggles.Add(tob);
        UIUsefulTool.SetGridChild(item, _grid);
        int vip;
        foreach (string temp in tab.Keys)
        {
            if (temp == curKey.ToString())
            {
                continue;
            }
            // A row is skipped when the player's VIP level is below its "VIP" column, e.g. a row
            // needing 3 is hidden at level 2. The remaining toggles follow tab.Keys order.
            vip = int.Parse(tab[temp]["VIP"]);
            if (DataMgr.Instance.UserData.VipLv < vip)
            {
                continue;
            }
            item = _item.InstantiateObj();
            if (!item)
            {
                continue;
            }
            item.name = temp;
            tob = item.GetComponent<UIToggle>();
            sp = item.GetComponent<UISprite>();
            sp.spriteName = tab[temp]["icon"];
            UIEventListener.Get(item).onClickTransform = ClickItem;
            tob.group = 1;
            tob.startsActive = false;
            toggles.Add(tob);
            UIUsefulTool.SetGridChild(item, _grid);
        }
    }
    void ClickItem(UnityEngine.Transform go)
    {
        // The index is found by matching the toggle's name. A name with no match gives -1, which
        // the setter rejects, leaving the previous index in place.
        curIndex = toggles.FindIndex((item) => { return item.name == go.name; });
        curKey = int.Parse(go.name);
        toggles[curIndex].value = true;
        Creat3Dmodle();
    }
    public override void Dispose()
    {
        // Both disposal paths clear the static ani so it never outlives this window's model.
        ani = null;
        base.Dispose();
    }
    void OnDestroy()
    {
        ani = null;
    }
}
