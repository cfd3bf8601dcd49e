/*
 * Sets up one tile in an equipment list: icon, quality box, an optional check mark and level
 * label, and a highlight box. Clicks go to the OnItemClicked callback set by the owner. Init loads
 * the item's stats into the base dictionaries and renames the tile's GameObject after its item id,
 * using a static counter shared by all tiles to keep names unique.
 */
using System;
using System.Collections.Generic;

public class EquipItemOnList:EquipItemBase
{
    private readonly UISprite _mIcon;
    private readonly UISprite _box;
    private readonly UISprite _highLightBox;
    public int ItemId { get; private set; }
    public Action<EquipItemOnList> OnItemClicked;
    private readonly UISprite _mCheck;
    private readonly UILabel _mLevel;
    public EquipItemOnList(UnityEngine.Transform trans):base(trans)
    {
        _mIcon = GetElement<UISprite>("Icon");
        _box = GetElement<UISprite>("Box");
        _highLightBox = GetElement<UISprite>("HighLightBox");
        var checkTrans = GetChild("Choice");
        // Check mark and level label are optional children, and Unity's bool conversion skips them
        // when absent.
        if (checkTrans)
        {
            _mCheck = checkTrans.GetComponent<UISprite>();
            ShowCheck(false);
        }
        var levelTrans = GetChild("Grade/Label");
        if(levelTrans)
        {
            _mLevel = levelTrans.GetComponent<UILabel>();
            _mLevel.text = string.Empty;
        }

        UIEventListener.Get(transform).onClick = OnClickFunc;
    }

    void OnClickFunc()
    {
        if (OnItemClicked != null)
        {
            OnItemClicked(this);
        }
        else
        {
            Log.ETag("equip", "please set OnItemClicked");
        }
    }

    public void ShowHighLightBox(bool show)
    {
        if (_highLightBox && _highLightBox.gameObject.activeSelf != show)
        {
            _highLightBox.gameObject.SetActive(show);
        }
    }
    /// <summary>
    /// Counts tiles per item id across all instances; ClearNames restarts the numbering.
    /// </summary>
    private static readonly Dictionary<int, int> Names = new Dictionary<int, int>();
    public static void ClearNames()
    {
        Names.Clear();
    }

    public void Init(int key, proto.new_message.EquipmentInfo value)
    {
        Init(value,key,(int)value.item_id,(int)value.quality);
    }

    public void Init(proto.new_message.EquipData equip)
    {
        Init(equip.equip, (int) equip.equip.ins_id, (int) equip.equip.item_id, (int) equip.equip.quality);
    }

    private void Init(proto.new_message.EquipmentInfo equip,int insId,int itemId,int quality)
    {
        RechangeProData(equip);
        EquipItemInstId = insId;
        
        if (Names.ContainsKey(itemId))
        {
            Names[itemId]++;
        }
        else
        {
            Names.Add(itemId,1);
        }
        // Two tiles of item 1001 are named "1001_1" and "1001_2".
        Trans.name = itemId+"_"+Names[itemId];

        EquipItemId = itemId;
        _mIcon.spriteName = ItemMgr.Instance.GetEquipmentIcon(itemId);
        _box.spriteName = Utils.GetEquipQ(quality);
        ItemId = itemId;
        var lvl = int.Parse(ConfigMgr.Instance.getValue(itemId, "equip_level", "item_equipment"));//所穿装备的等级
        string text;
        // Green when the current hero's level reaches the item's equip_level, red otherwise;
        // CurrentHeroInfo must be non-null here. The label uses NGUI colour markup,
        // [RRGGBB]text[-].
        if (HeroMgr.Instance.CurrentHeroInfo.heroLevel >= lvl)
        {
            text = "008F01";
        }
        else
        {
            text = "FF2200";
        }
        
        if(_mLevel)
            _mLevel.text = string.Format("[{0}]{1}[-]",text,lvl);

        ShowHighLightBox(false);
    }

	public void ShowCheck(bool show)
    {
        if (_mCheck && _mCheck.gameObject.activeSelf != show)
        {
            _mCheck.gameObject.SetActive(show);
        }
    }
}
