/*
 * Static helpers, several of them extension methods, that read fields from named configuration
 * tables through ConfigMgr.Instance.getValue or getLine. Each lookup is keyed by a row id and
 * shaped for the UI. Name getters pass the stored key through I18N.T and format the localized
 * template with a level. Other helpers parse numbers, build sprite names, or fill objects such as
 * MagicCard and LeagueFlagInfo. Most methods fix the table name themselves, so callers supply only
 * the id and field. Values read with int.Parse or float.Parse throw when the field is not numeric.
 */
using System.Collections.Generic;
using proto.new_message;
using DG.Tweening;

namespace UnityEngine
{
public static class FGetTableValue {


    /// <summary>
    /// 获得 名字
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_level"></param>
    /// <returns></returns>
    public static string Get_Gather_point_Name(int _id, int _level)
    {
        // The row's key_name holds a localization key, and its translated text is a format string
        // that takes the level at {0}.
        string name_Key = ConfigMgr.Instance.getValue(_id, "key_name", "map_gather_point");
        return string.Format(I18N.T(name_Key), _level);
    }

    /// <summary>
    ///获得文本
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string Get_Gather_point_String(int _id, string key)
    {
        // Returns any field of a gather-point row as raw text, chosen by the caller.
        return ConfigMgr.Instance.getValue(_id, key, "map_gather_point");
    }


    /// <summary>
    /// 获得 名字
    /// </summary>
    /// <param name="_id"></param>
    public static string Get_Boss_Name(int _id)
    {
        // Boss names take no level, so the localized text is returned unformatted.
        string name_Key = ConfigMgr.Instance.getValue(_id, "key_name", "map_boss");
        return I18N.T(name_Key);
    }


    /// <summary>
    /// 获得Boss的Icon
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static string Get_Boss_Icon(int _id)
    {
        string _values = ConfigMgr.Instance.getValue(_id, "icon", "map_boss");
        return _values;
    }

    //获得Boss的 模型
    public static string Get_Boss_Model(int _id)
    {
        string _values = ConfigMgr.Instance.getValue(_id, "model", "map_boss");
        return _values;
    }


    //获得Boss的 模型CenterY
    public static float Get_Boss_Model_C(int _id)
    {
        // The c field is parsed as a float, and a non-numeric entry throws.
        return float.Parse(ConfigMgr.Instance.getValue(_id, "c", "map_boss"));
    }

    //获得 文本
    public static string Get_Boss_Content(int _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "map_boss");
    }

    /// <summary>
    /// 获得 蛮族名字
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_level"></param>
    /// <returns></returns>
    public static string Get_Barbarian_camp_Name(int _id, int _level)
    {

        string name_Key = ConfigMgr.Instance.getValue(_id, "key_name", "map_barbarian_camp");
        // Same pattern as the gather point name: a localized template with the level at {0}.
        return string.Format(I18N.T(name_Key), _level);
    }

    /// <summary>
    /// 获得 蛮族名字
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static string Get_Barbarian_camp_Name(this string _id)
    {
        // This overload takes the id as a string and reads the level from the same row instead of
        // from a parameter.
        string name_Key = ConfigMgr.Instance.getValue(_id, "key_name", "map_barbarian_camp", true);
        string _level = ConfigMgr.Instance.getValue(_id, "level", "map_barbarian_camp", true);
        return string.Format(I18N.T(name_Key), _level);
    }

    /// <summary>
    /// 获得 名字
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static string Get_Barbarian_camp_Icon(string _id)
    {
        // Returns the icon field of the camp row.
        return ConfigMgr.Instance.getValue(_id, "icon", "map_barbarian_camp", true);
    }

    //用户头像信息
    /// <summary>
    /// 
    /// </summary>
    /// <param name="_id">头像ID</param>
    /// <param name="_key">头像类型 : b icon 方框 2 icon_2 圆形</param>
    /// <returns></returns>
    public static string Get_Player_Avatar_Info(this int _id, string _key)
    {
        // Ids of zero or below fall back to avatar 1.
        if (_id <= 0)
        {
            _id = 1;
        }

        HeadShape _shape = HeadShape.square;

        // Only "icon_2" selects the circular shape; "icon" and any other key give the square one.
        if (_key == "icon")
        {
            _shape = HeadShape.square;
        }
        else if (_key == "icon_2")
        {
            _shape = HeadShape.circular;
        }
        // The result is the sprite name that UIPlayerHeadPop.ShowPlayerHeadIco returns for this id
        // and shape.
        return UIPlayerHeadPop.ShowPlayerHeadIco(_id, _shape);
    }

    //设置用户 头像 组
    public static void SetPlayerHeadIconGroup(this Transform parent, string _key, int _id, int _vipLv = 0)
    {
        parent.GetComponent<UISprite>().spriteName = Get_Player_Avatar_Info(_id, _key);
        // The parent must carry a UISprite and a child named player_box. A VIP level of zero or
        // below hides that frame; a higher level shows it with the box sprite from that level's
        // vip row.
        if (_vipLv <= 0)
        {
            parent.FindChild("player_box").gameObject.SetActive(false);
        }
        else
        {
			parent.FindChild("player_box").gameObject.SetActive(true);
			parent.FindChild ("player_box").GetComponent<UISprite> ().spriteName = ConfigMgr.Instance.getValue (_vipLv, "box", "vip");
        }
    }





    //hero头像
    public static string Get_Hero_Avatar_Info(int _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "hero_avatar");
    }


    //联盟兵种信息
    public static string Get_Fight_Arms_Info(int _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "fight_arms");
    }

    /// <summary>
    /// 获得Icon
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static string Get_Arms_Icon(int _id)
    {

        // The sprite name ends with the row's lv field, so lv 3 gives Spr_LianMeng_3.
        return string.Format("Spr_LianMeng_{0}", ConfigMgr.Instance.getValue(_id, "lv", "fight_arms"));
    }


    //魔法卡添加本身需要的列表中没有的信息。
    public static void Add_Table_info(this MagicCard _info)
    {
        // magic_exp rows are keyed by card id times 1000 plus level, so id 12 at level 3 reads row
        // 12003. Rarity still comes from magic_skill by the plain id.
        int tableID = _info.id * 1000 + _info.level;

        // Each int.Parse throws if its field is not numeric, which leaves the card partly filled.
        _info.rarity = int.Parse( ConfigMgr.Instance.getValue(_info.id, "type", "magic_skill"));
        _info.tower_level = int.Parse(ConfigMgr.Instance.getValue(tableID, "tower_level", "magic_exp"));
        _info.consumption = int.Parse(ConfigMgr.Instance.getValue(tableID, "consumption", "magic_exp"));
        _info.item = int.Parse(ConfigMgr.Instance.getValue(tableID, "item", "magic_exp"));
        _info.Stars = int.Parse(ConfigMgr.Instance.getValue(tableID, "mochen", "magic_exp"));
        _info.wait_time = int.Parse(ConfigMgr.Instance.getValue(tableID, "wait", "magic_exp"));
        _info.keep_time = int.Parse(ConfigMgr.Instance.getValue(tableID, "keep", "magic_exp"));
        _info.Arrtibute = ConfigMgr.Instance.getValue(tableID, "change", "magic_exp");

        // Packs state, rarity and cost into one number: state 1, rarity 2 and consumption 5 give
        // 12005. The digits keep their places while rarity stays below 10 and consumption below
        // 1000.
        _info.rarity_consumption = _info.card_State * 10000 + _info.rarity * 1000 + _info.consumption;     //卡牌_(使用状态) + 类型_(卡牌零时显示用) + 消耗血

        UserCastleInfo _userCastelInfo = DataMgr.CurCastleInfo;
        // The tower requirement counts as met when the highest built level of the magic building
        // is at least tower_level.
        if (_info.tower_level <= _userCastelInfo.BuildData.GetHighestLvByBuildType(BuildingType.btype_magic))
        {
            _info.isTowerLevel_R = true;
        }
        else {
            _info.isTowerLevel_R = false;
        }

        // Level_itemCount is set only for cards in state 0; cards in other states keep their
        // earlier value.
        if (_info.card_State == 0)
        {
          

          int  haveCount =  ItemMgr.Instance.GetHaveCountByItemID_CardItem(_info.id);

          // The held count is reduced to a 0/1 flag that shows whether the card's required item
          // count is covered.
          if (_info.item <= haveCount)
          {
              haveCount = 1;
          }
          else haveCount = 0;

            if (_info.isTowerLevel_R)
            {
                _info.Level_itemCount =  300 + haveCount;
            }
            else
            {
                // Example: tower_level 5 not yet reached and too few items give 300 - 50 + 0 =
                // 250. A met requirement gives 300 or 301.
                _info.Level_itemCount = 300 - _info.tower_level * 10 + haveCount;
            }
            
        }

     

    }


    //魔法技能
    public static string Get_magic_skill_Str(int id , string field)
    {
     return   ConfigMgr.Instance.getValue(id, field, "magic_skill");

    }


     public static List<int>  Get_magic_skill_Color(int id, string key)
     {
         string color = ConfigMgr.Instance.getValue(id, key, "magic_skill");

         // The field holds three '|'-separated integers such as 255|128|0. Fewer parts throw, and
         // any extra parts are ignored.
         string[] colors = color.Split('|');
         List<int> change_colors = new List<int>();
         change_colors.Add(int.Parse(colors[0]));
         change_colors.Add(int.Parse(colors[1]));
         change_colors.Add(int.Parse(colors[2]));

         return change_colors;
     }



    //魔法卡附带buff的特效
     public static string Get_Buff_Effect_Str(int _id, string _key)
     {
         return ConfigMgr.Instance.getValue(_id, _key, "buff_effect");

     }


     public static string Get_item_shop_Str(int _id, string _key)
     {
         // This getter and the item, trade, task, alliance and flag getters below each return one
         // raw field from their own table, with the caller choosing the field name.
         return ConfigMgr.Instance.getValue(_id, _key, "item_shop");

     }

     public static string Get_item_bag_Str(int _id, string _key)
     {
         return ConfigMgr.Instance.getValue(_id, _key, "item_bag");

     }
     public static string Get_Trade_Order_Str(int _id, string _key) {
         return ConfigMgr.Instance.getValue(_id, _key, "trade_order");
     }
     public static string Get_Trade_Crafts_Str(int _id, string _key)
     {
         return ConfigMgr.Instance.getValue(_id, _key, "trade_crafts");
     }
     public static string Get_Trade_Prize_Str(int _id, string _key) {
         return ConfigMgr.Instance.getValue(_id, _key, "trade_prize");
     }
     public static string Get_Empire_Taskstring(int _id, string _key) {
         return ConfigMgr.Instance.getValue(_id, _key, "task_empire");
     }

     public static string Get_Fght_Armstring(int _id, string _key) {
         return ConfigMgr.Instance.getValue(_id, _key, "fight_arms");
     }

     public static string Get_Alliance_Authority_string(int _id, string _key) {
         return ConfigMgr.Instance.getValue(_id, _key, "union_authority");
     }
     
     
     public static string Get_Alliance_Level_string(int _id, string _key) {
         return ConfigMgr.Instance.getValue(_id, _key, "union_level");
     }

     public static string Get_Union_Flag_string(int _id, string _key) {
         return ConfigMgr.Instance.getValue(_id, _key, "union_flag");
     }
    
    /// <summary>
    /// 联盟旗帜颜色ID 数据接口
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_key"></param>
    /// <returns></returns>
     public static string Get_Union_Flag_Color_string(int _id, string _key) {
         return ConfigMgr.Instance.getValue(_id, _key, "union_flag_colour");
     }

     public static void Get_Union_Flag_Color(int _id, int[] _Color) {

         // Fills the caller's array in place from the row's r, g and b fields, so the array needs
         // at least three slots.
         Dictionary<string, string> data = ConfigMgr.Instance.getLine(_id, "union_flag_colour");
         _Color[0] = int.Parse(data["r"]);
         _Color[1] = int.Parse(data["g"]);
         _Color[2] = int.Parse(data["b"]);
     }

     public static LeagueFlagInfo Get_Union_Flag_Default(int _id) {
         LeagueFlagInfo data = new LeagueFlagInfo();

         Dictionary<string, string> table = ConfigMgr.Instance.getLine(_id, "union_flag_default");

         // Missing keys leave their slot as LeagueFlagInfo set it. Slot 1 is always set to 201,
         // and this method never writes slot 3.
         if (table.ContainsKey("shape"))
         {
             data.flag_value_id[0] = int.Parse(table["shape"]);
         }
         data.flag_value_id[1] = 201;
         if (table.ContainsKey("color1"))
         {
             data.flag_value_id[2] = int.Parse(table["color1"]);
         }
         if (table.ContainsKey("heraldry"))
         {
             data.flag_value_id[4] = int.Parse(table["heraldry"]);
         }
         if (table.ContainsKey("color"))
         {
             data.flag_value_id[5] = int.Parse(table["color"]);
         }
         if (table.ContainsKey("effect"))
         {
             data.flag_value_id[6] = int.Parse(table["effect"]);
         }
         // The color lookups must come after the id reads, because they use the ids stored in
         // slots 2 and 5 as union_flag_colour row ids.
         Get_Union_Flag_Color(data.flag_value_id[2], data.bg_color1);
         Get_Union_Flag_Color(data.flag_value_id[5], data.Logo_color);

         return data;

     }

     /// <summary>
     /// 猎人领地 按钮 数据接口
     /// </summary>
     /// <param name="_id"></param>
     /// <param name="_key"></param>
     /// <returns></returns>
     public static string Get_Union_Building_Button(int _id, string _key)
     {
         return ConfigMgr.Instance.getValue(_id, _key, "union_building_button");
     }



     public static string Get_Union_Building_List(int _id, string _key)
     {
         return ConfigMgr.Instance.getValue(_id, _key, "union_building_list");
     }

     public static string Get_Union_Warehouse_string(int _id, string _key)
     {
         return ConfigMgr.Instance.getValue(_id, _key, "union_build_warehouse");
     }


    /// <summary>
    /// 猎人领地研究 数据接口
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_key"></param>
    /// <returns></returns>
     public static string Get_Union_Research_string(int _id, string _key)
     {
         return ConfigMgr.Instance.getValue(_id, _key, "union_research");
     }


     public static string Get_Union_Research_Goal_string(int _id, string _key)
     {
         return ConfigMgr.Instance.getValue(_id, _key, "union_research_goal");
     }



     /// <summary>
     /// 遗物类型图表 数据接口
     /// </summary>
     /// <param name="_id"></param>
     /// <param name="_key"></param>
     /// <returns></returns>
     public static string Get_Relic_Type_Icon_string(this int _id, string _key) {
         return ConfigMgr.Instance.getValue(_id, _key, "relic_type");
     }

     /// <summary>
     ///  遗物等级底板
     /// </summary>
     /// <param name="_id"></param>
     /// <returns></returns>
     public static string Get_Relic_Level_Bg_string(this int _id) {
         // Builds the sprite name from the id alone, with no table lookup: 4 gives
         // relic_type_color_4.
         return  string.Format( "relic_type_color_{0}",_id);
     }


     /// <summary>
     /// 遗物的名字
     /// </summary>
     /// <param name="_id"></param>
     /// <returns></returns>
     public static string Get_Relic_Name(int _Type, int _level)
     {
        // The relic type's name key is localized first. It then goes into the relic_info_6
        // template as argument {1}, with the level as {0}.
        string name = I18N.T( Get_Relic_Type_Icon_string(_Type, "name") );
        return string.Format(I18N.T("relic_info_6"), _level, name);
     }


     /// <summary>
     /// 附魔属性表
     /// </summary>
     /// <param name="_id"></param>
     /// <param name="_key"></param>
     /// <returns></returns>
     public static string Get_Attribute_Id_string(string _id, string _key) {
         // The id is passed as a string, with the extra true argument, as in the other string-id
         // lookups in this class.
         return ConfigMgr.Instance.getValue(_id, _key, "attribute_id",true);
     }


    /// <summary>
     /// 获得王国中建筑 地形 资源散件的 显示图标
     /// </summary>
     /// <param name="_id"></param>
     /// <param name="_key">参数是 TableName</param>
     /// <returns></returns>
     public static string Get_Kingdom_SpirteName(int _id, string _Tabel)
     {
         // An empty table name gives an empty sprite name without a lookup.
         // GetKingdom_Build_tableName returns an empty name for point types it does not list.
         if (_Tabel != string.Empty)
             return ConfigMgr.Instance.getValue(_id, "model", _Tabel);
         return string.Empty;
     }

     /// <summary>
     /// 获取魔法属性的核心图标
     /// </summary>
     public static string GetMagicProperty(int type)
     {
         string name = string.Empty;
         // Types 1 to 3 map to card core sprites, and any other value returns an empty string.
         switch (type)
         {
             case 1:
                 name = "Card_PuTong";
                 break;
             case 2:
                 name = "Card_XiYou";
                 break;
             case 3:
                 name = "Card_ShiShi";
                 break;
         }
         return name;
     }


     public static string GetKingdom_Build_tableName(PointType type)
     {
         string resultStr = string.Empty;
         // Player and guild castles share city_level, and point types not listed return an empty
         // string.
         switch (type)
         {
             case PointType.type_playercastle:
                 resultStr = "city_level";
                 break;
             case PointType.type_guildcastle:
                 resultStr = "city_level";
                 break;
             case PointType.type_tribecastle:
                 resultStr = "map_barbarian_camp";
                 break;
             case PointType.type_monster:
                 resultStr = "map_boss";
                 break;
             case PointType.type_resourcepoint:
                 resultStr = "map_gather_point";
                 break;
         }
         return resultStr;
     }


}

}
