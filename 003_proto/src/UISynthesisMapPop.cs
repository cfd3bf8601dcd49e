/*
 * Popup for merging materials, treasure maps and gems, and for inlaying or removing gems, driven
 * by the PopData argument. fillContent binds widgets, wires both buttons to ClickBtn and calls
 * InitUiEx. InitUiEx picks the visible button, the attribute list, the slider and the background
 * height from PopData.Type. The slider and the right input stay in step: OnSliderChanged derives
 * _itemCount from the slider fraction, and OnInputChanged clamps typed values and moves the
 * slider. ClickBtn checks silver and per-type conditions, then sends a composite, add-gem or
 * remove-gem request or uses the item, and closes. Responses only show a notice or a server error
 * and update forge data.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class UISynthesisMapPop : UIBase
{
    private UISlider _slider;
    private UIInput _inputRight;
    private UIInput _inputLeft; // 消耗量材料数量输入框

    private UIButton _btnMerge;
    private UIButton _btnMerge2;

    /// <summary>
    /// Set in fillContent from the open argument and read by every initializer and handler.
    /// </summary>
    private PopData _popData;


    private int _itemId;
    /// <summary>
    /// Most merges the current stock allows: floor(CurrentNum / Multiple). Set in InitSlider.
    /// </summary>
    private int _maxMultiple;
    /// <summary>
    /// Merge count currently chosen through the slider or the right input.
    /// </summary>
    private int _itemCount;
    private UIWidget _bg;

    #region    // 图片材料所需的变量

    private Transform _panel;
    private Transform _panelBg;

    #endregion

    #region    // 碎片材料所需变量

    private Transform _title;
    private Transform _item;
    private Transform _sliderPanel;
    private UILabel _lblDesc1;
    private UILabel _lblDesc2;

    #endregion

    private AttributeList _list;
    private UIGrid _grid;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Synthesis_mapPOP");
    }

    public override void Dispose()
    {
        base.Dispose();
        if (_list != null)
        {
            _list.Dispose();
        }
    }

    private void ShowBtn(int type)
    {
        // Type 1 shows Btn1. Any other value shows Btn2, the button that carries the "Money" cost
        // label.
        _btnMerge.transform.SetActive(type == 1);
        _btnMerge2.transform.SetActive(type != 1);
    }

    private void ShowSlider(bool show)
    {
        // The slider panel and lblDesc2 are never shown together. Both description labels hold the
        // same text (see InitDesc), so one of them is always in view.
        _sliderPanel.SetActive(show);
        _lblDesc2.transform.SetActive(!show);
    }

    private void InitUiEx()
    {
        // A null PopData stops setup here, so both buttons stay hidden as fillContent left them.
        if (_popData == null)
        {
            Log.ETag("gem", "_popData is null");
            return;
        }

        ((UIWidget) getElement<UILabel>("Btn2/Money")).color = new Color(249/255f, 1, 201/255f);

        InitItem();
        InitDesc();

        switch (_popData.Type)
        {
            // Inlay and removal show Btn2, the attribute list and lblDesc2, with no slider. The
            // cost is a single BtnMoney, not scaled by a count.
            case PopOperationType.InlayGem:
            case PopOperationType.OutlayGem:
                ShowBtn(2);
                ShowView(true);
                InitList();
                ShowSlider(false);
                _bg.height = WindowStyle.List;

                // The cost turns red when BtnMoney exceeds current silver. ClickBtn repeats this
                // check before sending.
                getElement<UILabel>("Btn2/Money").text = _popData.BtnMoney.ToPermil();
                ((UIWidget) getElement<UILabel>("Btn2/Money")).color = _popData.BtnMoney <= DataMgr.CurCastleInfo.Res_sliver.CurrentNum
                    ? new Color(249/255f, 1, 201/255f)
                    : Color.red;
                break;
            // Gem merge shows both the attribute list and the slider, and its cost is updated per
            // count in OnSliderChanged.
            case PopOperationType.MergeGem:
                ShowBtn(2);
                ShowView(true);
                InitList();
                ShowSlider(true);
                InitSlider();
                _bg.height = WindowStyle.List;
                break;
            // The three merge types show Btn1 with no list, the slider, and the shorter 200-pixel
            // background.
            case PopOperationType.MergeMaterial:
            case PopOperationType.MergeTreasureMap:
            case PopOperationType.MergeFragmentTreasureMap:
                ShowBtn(1);
                ShowView(false);
                ShowSlider(true);
                InitSlider();
                _bg.height = WindowStyle.SList;
                break;
        }
    }

    private void ClickBtn()
    {
        // type stays empty for every branch that must not send a composite request at the end of
        // this method.
        string type = string.Empty;
        switch (_popData.Type)
        {
            case PopOperationType.MergeFragmentTreasureMap:
                // Uses the item directly. For example, 3 merges with Multiple 5 use 15 items. type
                // stays empty, so only Close follows.
                ItemMgr.Instance.UseItem_Request(_itemId, _itemCount * _popData.Multiple);
                break;
            case PopOperationType.MergeTreasureMap:
                type = "treasure";
                break;
            case PopOperationType.MergeMaterial:
                type = "material";
                break;
            case PopOperationType.InlayGem:
                type = string.Empty;
                break;
            case PopOperationType.OutlayGem:
                type = string.Empty;
                break;
            case PopOperationType.MergeGem:
                type = "gem";
                break;
            default:
                Log.ETag("item", "unkwon err");
                break;
        }

        // Inlay refuses in this order: not enough silver (opens the silver popup), a "pos"
        // argument of 5, then a false "canInlay" argument. Each refusal returns before Close, so
        // the window stays open.
        if (_popData.Type == PopOperationType.InlayGem)
        {
            if (_popData.BtnMoney > DataMgr.CurCastleInfo.Res_sliver.CurrentNum)
            {
                UIMgr.Instance.Open_UI_Silver_pop();
                return;
            }

            int pos = _popData.GetArg<int>("pos");
            if (pos == 5)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("forge_78"));
                return;
            }

            bool canInlay = _popData.GetArg<bool>("canInlay");
            if (!canInlay)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("forge_80"));
                return;
            }

            // After sending, control falls to the end. type is empty, so the window just closes.
            SendInlayGemReq();
        }
        else if (_popData.Type == PopOperationType.OutlayGem)
        {
            if (_popData.BtnMoney > DataMgr.CurCastleInfo.Res_sliver.CurrentNum)
            {
                UIMgr.Instance.Open_UI_Silver_pop();
                return;
            }
            SendOutlayGemReq();
        }
        else if (_popData.Type == PopOperationType.MergeGem)
        {
            // Gem merge cost scales with the count. For example, 4 merges at 250 each need 1000
            // silver. When silver suffices, execution continues to the composite request with type
            // "gem".
            if (_itemCount*_popData.BtnMoney > DataMgr.CurCastleInfo.Res_sliver.CurrentNum)
            {
                UIMgr.Instance.Open_UI_Silver_pop();
                return;
            }
        }

        if (!string.IsNullOrEmpty(type))
        {
            // The count is parsed again from the right input rather than taken from _itemCount.
            // SendSynthesisReq multiplies it by Multiple.
            SendSynthesisReq(_itemId, int.Parse(_inputRight.value), type);
        }
        // The window closes right after sending. The response handlers only show notices and
        // update forge data.
        Close();
    }

    private void InitSlider()
    {
        _slider = getElement<UISlider>("Mid_info/Bar");
        _inputRight = getElement<UIInput>("Mid_info/Input2");
        _inputLeft = getElement<UIInput>("Mid_info/Input1");

        _inputRight.onChange.Add(new EventDelegate(OnInputChanged));
        _slider.onChange.Add(new EventDelegate(OnSliderChanged));

        // A Multiple of zero hides the slider and disables both buttons before the division below
        // can run.
        if (_popData.Multiple == 0)
        {
            DisableSliderAndBtn();
        }
        else
        {
            if (_popData.Type == PopOperationType.MergeMaterial)
            {
                // 判断图片是否为最高阶
                string nextId = ConfigMgr.Instance.getValue(_itemId, "next", "item_material");
                // A "next" of "0" in item_material marks the material as having no higher tier, so
                // merging is disabled. The gem check also treats an empty value as the highest
                // tier.
                if (nextId == "0")
                {
                    DisableSliderAndBtn();
                    return;
                }
            }
            else if (_popData.Type == PopOperationType.MergeGem)
            {
                // 圣物最高品质
                string nextId = ConfigMgr.Instance.getValue(_itemId, "next", "item_gem");
                if (nextId == "0" || string.IsNullOrEmpty(nextId))
                {
                    DisableSliderAndBtn();
                    return;
                }
            }
            // Btn1 is enabled only when at least one full merge is in stock.
            _btnMerge.isEnabled = (_popData.CurrentNum >= _popData.Multiple);

            // For example, CurrentNum 17 and Multiple 5 give floor(3.4) = 3.
            _maxMultiple = Mathf.FloorToInt((float) _popData.CurrentNum/_popData.Multiple);
            if (_popData.CurrentNum >= _popData.Multiple)
            {
                // The input starts at one merge when at least one is possible, otherwise at zero.
                _inputRight.value = "1";
            }
            else
            {
                _inputRight.value = "0";
            }
        }
    }

    private void OnSliderChanged()
    {
        // With nothing affordable, the slider is pinned to 0, so the count becomes 0 and both
        // buttons are disabled below.
        if (_maxMultiple <= 0)
        {
            _slider.value = 0;
        }

        // For example, slider 0.5 and max 3 give floor(1.5) = 1 merge.
        _itemCount = Mathf.FloorToInt(_slider.value*_maxMultiple);
        _inputRight.value = _itemCount.ToString();
        // The left input shows the materials consumed, count × Multiple. For example, 1 × 5 = 5.
        _inputLeft.value = _itemCount*_popData.Multiple + string.Empty;

        // Total silver for the chosen count. The label turns red when it exceeds current silver.
        int money = _itemCount*_popData.BtnMoney;
        getElement<UILabel>("Btn2/Money").text = money.ToPermil();
        ((UIWidget) getElement<UILabel>("Btn2/Money")).color = money <= DataMgr.CurCastleInfo.Res_sliver.CurrentNum
                    ? new Color(249 / 255f, 1, 201 / 255f)
                    : Color.red;
        // Both buttons follow the count, whichever one is visible. Zero merges disables them.
        if (_itemCount <= 0)
        {
            _btnMerge.isEnabled = false;
            _btnMerge2.isEnabled = false;
        }
        else
        {
            _btnMerge.isEnabled = true;
            _btnMerge2.isEnabled = true;
        }
    }

    private void OnInputChanged()
    {
        // An empty input is treated as 0. Other non-numeric text makes int.Parse throw.
        if (string.IsNullOrEmpty(_inputRight.value))
        {
            _inputRight.value = "0";
        }
        _itemCount = int.Parse(_inputRight.value);

        // Typed values above the affordable maximum are clamped, and the clamped value is written
        // back to the field.
        if (_itemCount > _maxMultiple)
        {
            _itemCount = _maxMultiple;
            _inputRight.value = _itemCount.ToString();
        }
        // Moves the slider to count / max. For example, 2 of 3 gives about 0.667.
        _slider.value = _itemCount*1f/_maxMultiple;
    }

    private void DisableSliderAndBtn()
    {
        ShowSlider(false);
        // The Unity object checks skip widgets that are missing or destroyed.
        if (_lblDesc2)
        {
            _lblDesc2.text = string.Empty;
        }
        if (_btnMerge)
        {
            _btnMerge.isEnabled = false;
        }
        if (_btnMerge2)
        {
            _btnMerge2.isEnabled = false;
        }
    }

    private void InitItem()
    {
        // Fills the header (icon, quality frame, name, description and owned count) straight from
        // PopData.
        UISprite icon = getElement<UISprite>("Top_info/Icon");
        icon.spriteName = _popData.ItemIcon;

        UISprite box = getElement<UISprite>("Top_info/Icon/BOX");
        box.spriteName = _popData.ItemQuality;

        UILabel name = getElement<UILabel>("Top_info/Lbl_name");
        name.text = _popData.ItemName;

        UILabel desc = getElement<UILabel>("Top_info/Lbl_desc");
        desc.text = _popData.ItemDesc;

        UILabel num = getElement<UILabel>("Top_info/Icon/Lbl_num");
        num.text = _popData.CurrentNum.ToPermil();
    }

    /// <summary>
    /// 加载属性列表
    /// </summary>
    private void InitList()
    {
        // PopData.Items is shown as a single untitled category.
        var categories = new List<AttributeList.PropertyCategory>
        {
            new AttributeList.PropertyCategory
            {
                Items = _popData.Items
            }
        };

        _list.Init(_grid, categories);
    }

    private void InitDesc()
    {
        string text = _popData.LabelDesc;
        // Both description labels get the same text. ShowSlider decides which one is visible.
        _lblDesc2.text = _lblDesc1.text = text; 
    }

    protected override void fillContent()
    {
        _popData = GetArgData<PopData>();

        var mask = getElement<Transform>("Bg-black");
        UIEventListener.Get(mask).onClick = Close;

        UILabel title = getElement<UILabel>("Top_Title");
        title.text = _popData.Title;

        _bg = getElement<UIWidget>("Bg");

        // 图片材料
        _panel = getChild("Top_info/view");
        _panelBg = getChild("Top_info/BG");

        _btnMerge = getElement<UIButton>("Btn1");
        _btnMerge2 = getElement<UIButton>("Btn2");
        // Both buttons start hidden. InitUiEx's ShowBtn reveals one of them.
        _btnMerge.transform.SetActive(false);
        _btnMerge2.transform.SetActive(false);

        _title = getChild("attriTips");
        _item = getChild("attri");
        // AttributeList builds rows from these two templates, which are hidden right after. It is
        // disposed in Dispose.
        _list = new AttributeList(_title, _item);
        _grid = getElement<UIGrid>(_panel, "attributeGrid");

        _sliderPanel = getChild("Mid_info");
        _lblDesc1 = getElement<UILabel>(_sliderPanel, "lblDesc1");
        _lblDesc2 = getElement<UILabel>("lblDesc2");

        _title.SetActive(false);
        _item.SetActive(false);

        getElement<UILabel>("Btn1/Lbl").text = _popData.BtnText;
        getElement<UILabel>("Btn2/Lbl").text = _popData.BtnText;
        SetButtonClickEvent(_btnMerge, ClickBtn);
        SetButtonClickEvent(_btnMerge2, ClickBtn);

        // Cached before InitUiEx because InitSlider and the requests read _itemId.
        _itemId = _popData.ItemId;
        InitUiEx();
    }

    private void ShowView(bool show)
    {
        _panel.SetActive(show);
        _panelBg.SetActive(show);
    }

    public override void ClickReturnBack()
    {
        Close();
    }

    /// <summary>
    /// 合成请求
    /// </summary>
    /// <param name="itemid">道具编号</param>
    /// <param name="itemNum">合成次数</param>
    /// <param name="type">道具类型</param>
    private void SendSynthesisReq(int itemid, int itemNum, string type)
    {
        var replace = new c2s_item_composite_request();
        replace.item_type = type;
        replace.item_id = (uint) itemid;
        // The server gets the total material count. For example, 3 merges × Multiple 4 = 12.
        replace.item_num = (uint) (itemNum*_popData.Multiple);
        var msg = Serialize.GetProtocolBuffer(replace);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_item_composite_request, msg, RespSynthesis);
    }

    #region 摘下圣物

    private void SendOutlayGemReq()
    {
        var req = new c2s_remove_gem_request();
        // Slot and equipment come from PopData arguments, and the city is the current castle.
        req.pos = (uint) _popData.GetArg<int>("pos");
        req.city_id = (uint) DataMgr.CCastleGuid;
        req.equip_id = (uint) _popData.GetArg<int>("equipId");

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_remove_gem_request, Serialize.GetProtocolBuffer(req), RespOutlayGem);
    }

    private void RespOutlayGem(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_remove_gem_response>(msg);
        ProcessOutlayGem(resp);
    }

    private void ProcessOutlayGem(s2c_remove_gem_response resp)
    {
        // An error code of 0 means success. The returned equipment then replaces the local copy
        // through ForgeDataMgr.
        if (resp.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("forge_76"));
            ForgeDataMgr.Instance.UpdateEquipment(resp.equip_info);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    #endregion

    #region 镶嵌圣物 <AddGemItem>

    private void SendInlayGemReq()
    {
        var req = new c2s_add_gem_request();
        req.pos = (uint) _popData.GetArg<int>("pos");
        req.city_id = (uint) DataMgr.CCastleGuid;
        req.equip_id = (uint) _popData.GetArg<int>("equipId");
        // The gem inlaid is the popup's item.
        req.gem_id = (uint) _itemId;

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_add_gem_request, Serialize.GetProtocolBuffer(req), RespInlayGem);
    }

    private void RespInlayGem(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_add_gem_response>(msg);
        ProcessInlayGem(resp);
    }

    private void ProcessInlayGem(s2c_add_gem_response resp)
    {
        if (resp.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("forge_77"));
            ForgeDataMgr.Instance.UpdateEquipment(resp.equip_info);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    #endregion

    #region 合成响应

    private void RespSynthesis(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_item_composite_response>(msg);
        if (resp.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("forge_special_11"));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    #endregion

    /// <summary>
    /// Background heights, in pixels, for the layouts chosen in InitUiEx.
    /// </summary>
    private static class WindowStyle
    {
        public const int NoList = 145;
        public const int SList = 200;
        public const int List = 280;
    }
}
