/*
 * Confirmation page for breaking down one equipment item. Open loads the page prefab. fillContent
 * reads the EquipmentInfo argument and fills the title, icon, level, and main and sub property
 * texts, then previews the returned items. The preview comes from a suit_decompose config row
 * keyed by a number built from the equipment. Any socketed gems are added to it, one clone of the
 * third grid slot per gem. Clicking the decompose button sends a request. On success it shows the
 * reward list computed earlier, posts a notice and a success event, then closes the page. On
 * failure it shows the server error.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;


public class UIEquipDecomposite : UIBase
{
    /// <summary>
    /// Set from the page argument in fillContent. Every other method reads it, so none of them can
    /// run before fillContent.
    /// </summary>
    private EquipmentInfo _equipInfo; 

    /// <summary>
    /// Filled while the preview is built and only shown after the server confirms the decompose.
    /// </summary>
    private readonly List<RewardListItem> _parseItemData = new List<RewardListItem>();

    


    public override void Open(UIData uidata ,object data = null)
    {
        base.Open(uidata,data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Forging_decompose");
    }

    protected override void fillContent()
    {
        base.fillContent();

        _equipInfo = GetArgData<EquipmentInfo>();

        var tbtn = getElement<UIButton>("Title/btn_Close");
        // The lambda calls Close with no arguments, because the click handler takes none.
        SetButtonClickEvent(tbtn, () => Close());

        var lblTitle = getElement<UILabel>("Title/lbl_Title");
        lblTitle.text = I18N.T("forge_46");

        var spr = getElement<UISprite>("Upper_BG/spr_icon2/ICON");
        spr.spriteName = Utils.GetEquipQ((int) _equipInfo.quality);

    



        spr = getElement<UISprite>("Upper_BG/spr_icon2");
        spr.spriteName = ItemMgr.Instance.GetEquipmentIcon((int)_equipInfo.item_id);

        lblTitle = getElement<UILabel>("Upper_BG/lbl_PName");
        lblTitle.text = I18N.T(ConfigMgr.Instance.getValue((int) _equipInfo.item_id, "key_name", "item_equipment"));

        lblTitle = getElement<UILabel>("Upper_BG/lbl_Info");
        lblTitle.text = string.Format(I18N.T("forge_42"), EquipLevel);

       lblTitle = getElement<UILabel>("Upper_BG/Label_1");
        lblTitle.text = I18N.T("hero_29");

      lblTitle = getElement<UILabel>("Upper_BG/Label_2");
        lblTitle.text = I18N.T("hero_30");

        lblTitle = getElement<UILabel>("Upper_BG/Title/Label");
        lblTitle.text = I18N.T("forge_47");


        var btn = getElement<UIButton>("bottom/btn_4");
        SetButtonClickEvent(btn, ClickDecomposite);
        SetButtonEnable(btn, I18N.T("forge_48"));


        var btnHelp = getElement<UIButton>("Upper_BG/btn_Help");

        SetButtonPressEvent(btnHelp.gameObject, (go, pressed) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("forge_49"), pressed, new Vector2(220f, 400f), false);
        });
        ShowDecompositeResult();
        CreateMainAttri();
        CreateLastAttri();
    }


    private void CreateMainAttri()
    {
        var lable = getElement<UILabel>("Upper_BG/Label_1_info");
        lable.text = string.Empty;
        var states = _equipInfo.main_property;
        for (int i = 0, imax = states.Count; i < imax; i++)
        {
            if (i > 0)
            {
                lable.text += "\n";
            }
            // Replacing "{0}" with "{0:N2}" makes the stored value, divided by 100, show with two
            // decimals: a value of 1250 reads as 12.50. Only a placeholder written exactly as
            // "{0}" gets this format.
            lable.text += string.Format(I18N.T(states[i].propertytype).Replace("{0}", "{0:N2}"), states[i].value * 0.01f);
        }

    }

    private void CreateLastAttri()
    {
        var lable = getElement<UILabel>("Upper_BG/Label_2_info");
        lable.text = string.Empty;
        var states = _equipInfo.sub_property;
        for (int i = 0, imax = states.Count; i < imax; i++)
        {
            if (i > 0)
            {
                lable.text += "\n";
            }
            // Same formatting as the main properties, applied to the sub properties in the second
            // label.
            lable.text += string.Format(I18N.T(states[i].propertytype).Replace("{0}", "{0:N2}"), states[i].value * 0.01f);
        }
    }


    private int EquipLevel
    {
        // The config is looked up again on every read. int.Parse throws if the equip_level entry
        // is not an integer.
        get { return int.Parse(ConfigMgr.Instance.getValue((int) _equipInfo.item_id, "equip_level", "item_equipment")); }
    }


    /// <summary>
    /// 物品信息初始化
    /// </summary>
    /// <param name="trans">子节点</param>
    /// <param name="id">物品id</param>
    /// <param name="num">物品数量</param>
    /// <param name="type">物品类型</param>
    private void InitMaterial(Transform trans, int id, int num, ItemMgr.ItemType type)
    {
        if (trans == null)
        {
            Log.ETag("material", "trans is null");
            return;
        }

        // Fills the icon, quality frame, name and count of one grid slot. The type tells ItemMgr
        // which table holds the id.
        var spr = getElement<UISprite>(trans, "Icon");
        spr.spriteName = ItemMgr.Instance.GetItemIcon(id, type);
        spr = getElement<UISprite>(trans, "Icon/Side");
        spr.spriteName = ItemMgr.Instance.GetItemQuality(id, type);
        var lbl = getElement<UILabel>(trans, "Item_Name");
        lbl.text = ItemMgr.Instance.GetItemName(id, type);
        lbl = getElement<UILabel>(trans, "Item_Info");
        lbl.text = string.Empty + num;
    }


    private void ShowDecompositeResult()
    {
        // The config key is quality*100000 + suit*1000 + (pos+1)*100 + level. For quality 3, suit
        // 12, pos 0 and level 40 that gives 300000 + 12000 + 100 + 40 = 312140. Each part keeps
        // its own digits only while suit stays below 100 and level below 100.
        var suitdecompose = 100000L * _equipInfo.quality +
                            int.Parse(ConfigMgr.Instance.getValue((int)_equipInfo.item_id, "suit", "item_equipment")) * 1000 +
                            (_equipInfo.pos + 1) * 100 +
                            EquipLevel;


        // 分解返还配置
        var costdata = ConfigMgr.Instance.getLine(suitdecompose.ToString(), "suit_decompose");
        // 分解返还id
        int material1id = int.Parse(costdata["material_1"]);
        // 分解返还个数
        int cost1count = int.Parse(costdata["num_1"]);
        // The second and third materials are parsed just like the first. Every one of these
        // columns must hold an integer, or int.Parse throws.
        int materia2id = int.Parse(costdata["material_2"]);
        int costc2ount = int.Parse(costdata["num_2"]);
        int materia3id = int.Parse(costdata["material_3"]);
        int costc3ount = int.Parse(costdata["num_3"]);

        _parseItemData.Clear();
        // The reward list shown after a successful decompose comes from ForgeDataMgr, separately
        // from the config row used for the preview below.
        _parseItemData.AddRange(ForgeDataMgr.GetEquipDecomposeRewardList(new List<EquipmentInfo>(){_equipInfo}));


        // The first three grid children are fixed slots, so the grid needs at least three children
        // before any clones are added.
        var grid = getChild("Upper_BG/ScrollView/Jewel_Grid");
        // first material
        InitMaterial(grid.GetChild(0), material1id, cost1count, ItemMgr.ItemType.material);
        // second material
        InitMaterial(grid.GetChild(1), materia2id, costc2ount, ItemMgr.ItemType.material);
        // third material
        InitMaterial(grid.GetChild(2), materia3id, costc3ount, ItemMgr.ItemType.material);
        var hasEmbed = false;

        // A fourth returned material is optional. An empty material_4 entry skips it; otherwise
        // Item_3 is cloned as a template and named Item_4.
        if (!string.IsNullOrEmpty(costdata["material_4"]))
        {
            // first material
            var newmaterial = int.Parse(costdata["material_4"]);
            var newcost1count = int.Parse(costdata["num_4"]);

            var item3 = getChild(grid, "Item_3");      // 取出Item_3作为模板
            var instance = item3.InstantiateObj();
            if (instance != null)
            {
                UIUsefulTool.SetGridChild(instance, grid);
                instance.name = "Item_4";

                InitMaterial(instance, newmaterial, newcost1count, ItemMgr.ItemType.material);

                hasEmbed = true;
            }
            else
            {
                Log.ETag("material", "item ins fail");
            }


        }
        var extendData = _equipInfo.GetExtendData();
        // Each socket with a GemId above 0 gets a clone named Item_{i+5} with a count of 1. The
        // gem in socket 0 becomes Item_5, which keeps it after the optional Item_4.
        for (int i = 0; i < extendData.Infos.Count; i++)
        {
            var item  = extendData.Infos[i];
           
            if ((item.GemId > 0))
            {
              
                var item3 = getChild(grid, "Item_3");      // 取出Item_3作为模板
                var instance = item3.InstantiateObj();
                if (instance != null)
                {
                    UIUsefulTool.SetGridChild(instance, grid);
                    instance.name = string.Format("Item_{0}", i+5);

                    InitMaterial(instance, item.GemId, 1, ItemMgr.ItemType.gem);

                    hasEmbed = true;
                }
                else
                {
                    Log.ETag("material", "item ins fail");
                }

            }
        }

        // The grid is laid out again, and the scroll view reset, only when clones were added; the
        // three fixed slots are already in place.
        if (hasEmbed)
        {
            grid.GetComponent<UIGrid>().Reposition();
            grid.parent.GetComponent<UIScrollView>().ResetPosition();
        }


    }


    private void ClickDecomposite()
    {
        // Asks to decompose exactly one item of type "equip", identified by its instance id rather
        // than its config id.
        var req = new c2s_item_decompose_request();
        req.item_type = "equip";
        req.item_id = _equipInfo.ins_id;
        req.item_num = 1;
        var reqInfo = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_item_decompose_request, reqInfo, EquipDecompositeResp);
    }

    private void EquipDecompositeResp(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_item_decompose_response>(msg);
        // An error_code of 0 means success. Any other code shows the server error dialog and
        // leaves the page open.
        if (resp.error_code == 0)
        {
            UIMgr.Instance.OpenWithList<RewardListItem>(EUIPage.UI_Get_LiveNessBox, _parseItemData);
            UIMgr.Instance.AddMainUINotify(I18N.T("forge_52"));
            // UIEquipDetails listens for this event and closes itself, so both pages go away after
            // a successful decompose.
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)USER_EVENT.WareHouseEquipmentDeCompositeSucc, true));
            Close();
            return;
        }
        UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
    }
}
