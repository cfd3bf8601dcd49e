/*
 * Fills a small equipment summary block: quality frame, icon, level and localized name from the
 * item_equipment config, plus the name of the hero wearing the item. The owner is found by
 * scanning HeroMgr's per-hero equipment lists for an entry with the same ins_id. Given null, Init
 * logs, returns false and leaves the labels unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiEquipInfoMoudle
{
    private readonly UISprite _icon;
    private readonly UISprite _box;
    private readonly UILabel _showLevel;
    private readonly UILabel _equipName;
    private readonly UILabel _haveHero;

    public UiEquipInfoMoudle(Transform trans)
    {
        GameObjectFinder gf = new GameObjectFinder(trans);
        _icon = gf.GetElement<UISprite>("spr_icon2");
        _box = gf.GetElement<UISprite>("spr_icon2/ICON");
        _showLevel = gf.GetElement<UILabel>("lbl_Level");
        _equipName = gf.GetElement<UILabel>("lbl_PName");
        _haveHero = gf.GetElement<UILabel>("lbl_Info");
        AddEventListener();
    }

    private void AddEventListener()
    {
    }

    private void RemoveEventListener()
    {

    }

    public bool Init(proto.new_message.EquipmentInfo equipInfo)
    {
        bool flag = false;
        if (equipInfo == null)
        {
            Log.ETag("gem", "equipmentinfo is null");
        }
        else
        {
            _box.spriteName = Utils.GetEquipQ((int)equipInfo.quality);
            _icon.spriteName = ConfigMgr.Instance.getValue((int)equipInfo.item_id, "icon", "item_equipment");
            // equip_level is parsed to an int before formatting, e.g. "LV：12".
            int level = int.Parse(ConfigMgr.Instance.getValue((int)equipInfo.item_id, "equip_level", "item_equipment"));
            _showLevel.text = string.Format("LV：{0}", level);
            _equipName.text = I18N.T(ConfigMgr.Instance.getValue((int)equipInfo.item_id, "key_name", "item_equipment"));
            long currHero = 0;
            // Iterates a copy of the hero id keys and stops both loops at the first match. A
            // currHero of 0 means the item was not found on any hero.
            List<int> keys = new List<int>(HeroMgr.Instance.EquipmentGroupInHeroBody.Keys);
            for (int i = 0, len = keys.Count; i < len; i++)
            {
                List<proto.new_message.EquipData> listequips = HeroMgr.Instance.EquipmentGroupInHeroBody[keys[i]];
                for (int j = 0, llen = listequips.Count; j < llen; j++)
                {
                    // Empty equipment entries are logged and skipped.
                    if (listequips[j].equip == null)
                    {
                        Log.ETag("equip", "装备为空");
                    }
                    else if (listequips[j].equip != null && listequips[j].equip.ins_id == equipInfo.ins_id)
                    {
                        currHero = keys[i];
                        break;
                    }
                }
                if (currHero > 0)
                    break;
            }
            // When no hero matches, current stays null and the label shows the player_guide_10
            // text instead of a name.
            proto.new_message.HeroInfo current = HeroMgr.Instance.heroGroup.Find((x) => { return (long)x.heroID == currHero; });
            _haveHero.text = string.Format(I18N.T("forge_16"), current == null ? I18N.T("player_guide_10") : current.heroName);
            flag = true;
        }
        return flag;
    }

    public void Dispose()
    {
        RemoveEventListener();
    }
}
