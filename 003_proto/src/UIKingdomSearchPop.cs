/*
 * Lets the player type a kingdom ID and X/Y coordinates, then moves the kingdom map there.
 * fillContent wires the fields and buttons and pre-fills them with the current kingdom ID and
 * camera drag position. Edits to X and Y pass through OnInputChange, which caps them. The search
 * button validates the input before calling KindomSceneMgr.Instance.GotoTargetPosition and
 * closing. Cancel, the black background and the back key all close the page.
 */
using UnityEngine;

public class UIKingdomSearchPop : UIBase
{
    private UIInput _inputK;
    private UIInput _inputX;
    private UIInput _inputY;

    private UIButton _btnCancel;
    private UIButton _btnSearch;
    private Transform _bg;   
   
    //---------------------------系统函数---------------------------
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", "KingdomSerchPop");
    }
    /*
     * 重新打开页面时调用
     */
    protected override void fillContent()
    {
        _inputK = this.getElement<UIInput>("TopPanle/KInput");
        _inputX = this.getElement<UIInput>("TopPanle/XInput");
        _inputY = this.getElement<UIInput>("TopPanle/YInput");
        // The inputs are re-enabled every time the content is filled.
        _inputK.enabled = true;
        _inputX.enabled = true;
        _inputY.enabled = true;
        _btnCancel = getChild("TopPanle/btnCancel").GetComponent<UIButton>();
        _btnSearch = getChild("TopPanle/btnSearch").GetComponent<UIButton>();
        _bg = getChild("BlackBg");
        UIEventListener.Get(_bg).onClick = CloseWindow;
        SetButtonClickEvent(_btnCancel, CloseSearchPanel);
        SetButtonClickEvent(_btnSearch, Btn_GotoTargetPosition);
        _inputK.value = DataMgr.CKingID.ToString();
        _inputX.value = KindomSceneMgr.Instance.m_CameraDrag.lx.ToString();
        _inputY.value = KindomSceneMgr.Instance.m_CameraDrag.ly.ToString();

        UILabel tTitele = this.getElement<UILabel>("TopPanle/temp_BG/PosName");
        tTitele.text = I18N.T("find_info_1");
        tTitele = this.getElement<UILabel>("TopPanle/Label");
        tTitele.text = I18N.T("find_info_2");

        UILabel tLblCancel = this.getElement<UILabel>("TopPanle/btnCancel/Label");
        tLblCancel.text = I18N.T("research_17");//Cancel
        UILabel tLblSearch = this.getElement<UILabel>("TopPanle/btnSearch/Label");
        tLblSearch.text = I18N.T("march_management_6");//搜索

        UIWidget tSearchPanle = this.getElement<UIWidget>("TopPanle/temp_BG");
        // The collider matches the panel size and is centered half a height down, so a 400×300
        // widget gets a 400×300 box centered at (0, -150).
        BoxCollider tboxCollider = UnityCommon.AddComponentEx<BoxCollider>(tSearchPanle);
        if (tboxCollider)
        {
            tboxCollider.size = new Vector3(tSearchPanle.width, tSearchPanle.height);
            tboxCollider.center = new Vector3(0, -tSearchPanle.height / 2f);
        }

        // Each input gets its own delegate bound by method name, with the input itself as the
        // parameter, so OnInputChange knows which field changed. The K field gets no such cap.
        EventDelegate tInputEvent = new EventDelegate(this, "OnInputChange");
        tInputEvent.parameters[0] = new EventDelegate.Parameter(_inputX);
        _inputX.onChange.Add(tInputEvent);
        tInputEvent = new EventDelegate(this, "OnInputChange");
        tInputEvent.parameters[0] = new EventDelegate.Parameter(_inputY);
        _inputY.onChange.Add(tInputEvent);    
    }   
    /*
     * 点击了返回键
     */
    public override void ClickReturnBack()
    {
        CloseSearchPanel();
    }
    //限制输入不超过767
    public void OnInputChange(UIInput input)
    {
        if (input.value == string.Empty)
            return;
        // Typing "900" sets the field to "767". Negative values pass this check and are rejected
        // later in Btn_GotoTargetPosition.
        if(int.Parse(input.value) > 767)
            input.value = 767 + string.Empty;
    }

    /* *************************************【回调函数部分】************************************** */
    private void CloseSearchPanel()
    {
        Close();
    }
    private void CloseWindow()
    {
        CloseSearchPanel();
    }
    private void Btn_GotoTargetPosition()
    {
        // All three fields are parsed; an empty or non-numeric field shows the range dialog.
        int k, x, y;
        bool tParsed = int.TryParse(_inputK.value, out k) & int.TryParse(_inputX.value, out x) & int.TryParse(_inputY.value, out y);
        // k is not range-checked. x and y must each lie in 0..767 inclusive, so y = -1 opens the
        // dialog.
        if (!tParsed || x < 0 || x > 767 || y < 0 || y > 767)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("prompt_info_63"));
            return;
        }
        KindomSceneMgr.Instance.GotoTargetPosition(k, new Vctor2(x, y), false);
        CloseSearchPanel();
    }

}
