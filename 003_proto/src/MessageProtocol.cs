/// <summary>
/// Converts server-to-client protocol messages from proto.new_message into JSON text. There is one
/// static extension class per message type, and each has a single ToJson method. Each method builds
/// a LitJson.JsonData. When the message is not null, it copies each field under a key spelled
/// exactly like the field name, then returns JsonData.ToJson. Scalar fields are assigned directly
/// or after a (long) or (double) cast, repeated fields become JSON arrays, and nested messages go
/// through their own ToJson. The classes keep no state, so the methods can be called in any order.
/// </summary>
public static class s2c_create_castle_responseExtend {
    /// <summary>
    /// For a null message the if block is skipped and no key is set, so obj itself never causes an
    /// exception. The result is whatever LitJson writes for a JsonData that was never given a
    /// value.
    /// </summary>
    public static string ToJson(this proto.new_message.s2c_create_castle_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            // A field assigned without a cast must already match one of JsonData's implicit
            // conversions (int, long, double, bool or string). Without that match, this assignment
            // would not compile.
            data["error_code"] = obj.error_code;
            // The nested message is turned into JSON text by its own ToJson, and that string is
            // stored. A string stored under a JsonData key is written as a quoted JSON string. So
            // unlike the list elements elsewhere, which are parsed back with JsonMapper.ToObject,
            // this value comes out escaped inside quotes rather than as a nested object.
            data["castle_info"] = obj.castle_info.ToJson();
        }
        // The JSON text is produced only after every field has been assigned. A key added after
        // this call would not appear in the output.
        return data.ToJson();
    }

}
public static class s2c_create_fire_army_trap_responseExtend {
    public static string ToJson(this proto.new_message.s2c_create_fire_army_trap_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            // The (long) cast selects JsonData's long conversion. A long holds every value of a
            // 32-bit unsigned field, such as 3000000000, which is above the int range.
            data["city_id"] = (long)obj.city_id;
            data["pos_index"] = obj.pos_index;
            data["config_id"] = obj.config_id;
            data["count"] = obj.count;
            // cost_time and the fields around it are assigned with no cast, so they use whatever
            // implicit JsonData conversion matches their declared type.
            data["cost_time"] = obj.cost_time;
            data["op_id"] = obj.op_id;
            data["error_code"] = obj.error_code;
        }
        return data.ToJson();
    }

}
public static class s2c_create_levelup_building_responseExtend {
    public static string ToJson(this proto.new_message.s2c_create_levelup_building_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["city_id"] = (long)obj.city_id;
            data["error_code"] = obj.error_code;
            // build_info is embedded as its own ToJson string, so readers must parse this value a
            // second time to reach its fields.
            data["build_info"] = obj.build_info.ToJson();
        }
        return data.ToJson();
    }

}
public static class s2c_daily_task_responseExtend {
    public static string ToJson(this proto.new_message.s2c_daily_task_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            // taskType is widened to long in the same way as the city ids, so values above
            // int.MaxValue keep their digits.
            data["taskType"] = (long)obj.taskType;
            data["leftFlush"] = obj.leftFlush;
            // A fresh JsonData only becomes an array on its first Add. If taskData is empty, Add
            // is never called, so nothing marks this value as an array.
            LitJson.JsonData __taskData_data = new LitJson.JsonData();
            // foreach dereferences obj.taskData, so this line relies on the list itself being
            // non-null even when it has no items.
            foreach (proto.new_message.DailyTaskData item in obj.taskData) {
                // Each element is written to JSON text by its own ToJson and then parsed back with
                // JsonMapper.ToObject. This makes it enter the array as a JSON object rather than
                // a quoted string, at the cost of one serialize and one parse per element.
                __taskData_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            // The array is attached only after the loop, so the key always holds the full list in
            // its original order.
            data["taskData"] = __taskData_data;
            data["curTask"] = (long)obj.curTask;
            // tarot is a single nested message rather than a list, so it is stored as its ToJson
            // string and is not parsed back.
            data["tarot"] = obj.tarot.ToJson();
        }
        return data.ToJson();
    }

}
public static class s2c_dailytask_brief_responseExtend {
    public static string ToJson(this proto.new_message.s2c_dailytask_brief_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            LitJson.JsonData __barefData_data = new LitJson.JsonData();
            // The key barefData copies the field name as it stands. Anything reading this JSON
            // must use that exact spelling.
            foreach (proto.new_message.DailyTaskBriefData item in obj.barefData) {
                __barefData_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["barefData"] = __barefData_data;
        }
        return data.ToJson();
    }

}
public static class s2c_dailytask_op_responseExtend {
    public static string ToJson(this proto.new_message.s2c_dailytask_op_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["taskType"] = (long)obj.taskType;
            // The four ids here are widened to long, while leftTime and special_reward are
            // assigned directly. This mirrors the field types: only fields that need the long
            // conversion get the cast.
            data["taskid"] = (long)obj.taskid;
            data["op"] = (long)obj.op;
            data["error_id"] = (long)obj.error_id;
            data["leftTime"] = obj.leftTime;
            data["special_reward"] = obj.special_reward;
        }
        return data.ToJson();
    }

}
public static class s2c_delete_card_from_ready_responseExtend {
    public static string ToJson(this proto.new_message.s2c_delete_card_from_ready_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            // This message casts error_code to long, whereas others assign error_code unchanged,
            // so the cast follows each message's own field type rather than a shared rule.
            data["error_code"] = (long)obj.error_code;
            data["castle_id"] = (long)obj.castle_id;
            LitJson.JsonData __skill_list_data = new LitJson.JsonData();
            // Each numeric element is wrapped in new JsonData((long)item). JsonData has a
            // constructor for long but none for uint, so a value such as 4294967295 is kept
            // exactly as a JSON number.
            foreach (uint item in obj.skill_list) {
                __skill_list_data.Add(new LitJson.JsonData((long)item));
            }
            data["skill_list"] = __skill_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_destroy_building_responseExtend {
    public static string ToJson(this proto.new_message.s2c_destroy_building_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["city_id"] = (long)obj.city_id;
            data["error_code"] = obj.error_code;
            // Same shape as the build response above: city id, error code, then build_info as a
            // nested ToJson string.
            data["build_info"] = obj.build_info.ToJson();
        }
        return data.ToJson();
    }

}
public static class s2c_develop_system_responseExtend {
    public static string ToJson(this proto.new_message.s2c_develop_system_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_id"] = obj.error_id;
            data["city_id"] = (long)obj.city_id;
            // type is handed to its own ToJson, like a nested message, rather than being stored as
            // a plain number.
            data["type"] = obj.type.ToJson();
            data["sys_id"] = (long)obj.sys_id;
        }
        return data.ToJson();
    }

}
public static class s2c_develop_technology_responseExtend {
    public static string ToJson(this proto.new_message.s2c_develop_technology_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = obj.error_code;
            data["tech_info"] = obj.tech_info.ToJson();
        }
        return data.ToJson();
    }

}
public static class s2c_eague_impeach_responseExtend {
    public static string ToJson(this proto.new_message.s2c_eague_impeach_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = obj.error_code;
            // The key reverce copies the field name exactly, so consumers must look it up under
            // that spelling.
            data["reverce"] = obj.reverce;
        }
        return data.ToJson();
    }

}
public static class s2c_enter_map_responseExtend {
    public static string ToJson(this proto.new_message.s2c_enter_map_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["server_id"] = (long)obj.server_id;
            // ErrCode keeps the field's capitalisation, so this message reports its error under a
            // different key than the error_code used by most others.
            data["ErrCode"] = (long)obj.ErrCode;
            // map_info is stored as the JSON string from its own ToJson, not as an object.
            data["map_info"] = obj.map_info.ToJson();
        }
        return data.ToJson();
    }

}
public static class s2c_equip_decompose_responseExtend {
    public static string ToJson(this proto.new_message.s2c_equip_decompose_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = (long)obj.error_code;
            LitJson.JsonData __equip_id_data = new LitJson.JsonData();
            // The numeric ids are wrapped one by one with a long cast, as in the skill list. An
            // empty equip_id adds nothing, so nothing marks the value as an array.
            foreach (uint item in obj.equip_id) {
                __equip_id_data.Add(new LitJson.JsonData((long)item));
            }
            data["equip_id"] = __equip_id_data;
            // reserve is written after the array, so the key order in the output follows the order
            // of these assignments.
            data["reserve"] = obj.reserve;
        }
        return data.ToJson();
    }

}
public static class s2c_equipment_enchantment_responseExtend {
    public static string ToJson(this proto.new_message.s2c_equipment_enchantment_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = (long)obj.error_code;
            data["equip_id"] = (long)obj.equip_id;
            // enchat_level is written under the field's own spelling, next to the nested
            // equip_info string.
            data["enchat_level"] = (long)obj.enchat_level;
            data["equip_info"] = obj.equip_info.ToJson();
            data["reserve"] = obj.reserve;
        }
        return data.ToJson();
    }

}
public static class s2c_error_code_ntfExtend {
    public static string ToJson(this proto.new_message.s2c_error_code_ntf obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_type"] = obj.error_type;
            data["error_code"] = obj.error_code;
            // A notification with no casts: error_type, error_code and reserver each rely on a
            // direct JsonData conversion.
            data["reserver"] = obj.reserver;
        }
        return data.ToJson();
    }

}
public static class s2c_fight_report_ntfExtend {
    public static string ToJson(this proto.new_message.s2c_fight_report_ntf obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            // email_id goes through JsonData's double conversion. A double holds every integer
            // exactly only up to 2^53 (9007199254740992), so a larger id would be rounded to the
            // nearest representable value.
            data["email_id"] = (double)obj.email_id;
            data["time_stamp"] = obj.time_stamp;
            data["email_state"] = obj.email_state;
            // The key email_Title keeps the field's mixed case.
            data["email_Title"] = obj.email_Title;
            // fight_report is stored with a direct conversion, so whatever it holds is written as
            // a single JSON value.
            data["fight_report"] = obj.fight_report;
        }
        return data.ToJson();
    }

}
public static class s2c_finish_event_responseExtend {
    public static string ToJson(this proto.new_message.s2c_finish_event_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = obj.error_code;
            // eventAttrID keeps its camel-case key, unlike the snake_case keys around it.
            data["eventAttrID"] = obj.eventAttrID;
        }
        return data.ToJson();
    }

}
public static class s2c_first_recharge_info_responseExtend {
    public static string ToJson(this proto.new_message.s2c_first_recharge_info_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["first_pay_index"] = obj.first_pay_index;
            // Both first_pay fields convert directly. The reward response below repeats them after
            // error_code.
            data["first_pay_state"] = obj.first_pay_state;
        }
        return data.ToJson();
    }

}
public static class s2c_first_recharge_reward_responseExtend {
    public static string ToJson(this proto.new_message.s2c_first_recharge_reward_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = obj.error_code;
            data["first_pay_index"] = obj.first_pay_index;
            data["first_pay_state"] = obj.first_pay_state;
        }
        return data.ToJson();
    }

}
public static class s2c_fleet_trade_info_responseExtend {
    public static string ToJson(this proto.new_message.s2c_fleet_trade_info_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["city_id"] = (long)obj.city_id;
            data["trade_type"] = obj.trade_type;
            // left_trade_id and right_trade_id are each widened to long on their own, so the two
            // values never affect one another.
            data["left_trade_id"] = (long)obj.left_trade_id;
            data["right_trade_id"] = (long)obj.right_trade_id;
        }
        return data.ToJson();
    }

}
public static class s2c_fleet_trade_reward_responseExtend {
    public static string ToJson(this proto.new_message.s2c_fleet_trade_reward_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_id"] = obj.error_id;
            data["city_id"] = (long)obj.city_id;
            // trade_id is widened to long like city_id, while error_id is assigned as it is.
            data["trade_id"] = (long)obj.trade_id;
        }
        return data.ToJson();
    }

}
public static class s2c_flush_mshop_responseExtend {
    public static string ToJson(this proto.new_message.s2c_flush_mshop_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_id"] = obj.error_id;
            // nextFlushGold converts directly with no cast.
            data["nextFlushGold"] = obj.nextFlushGold;
        }
        return data.ToJson();
    }

}
public static class s2c_get_AllCity_army_trap_data_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_AllCity_army_trap_data_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            LitJson.JsonData __army_list_data = new LitJson.JsonData();
            // The element type here is AllCity_army_Info, the same type later used for
            // calluping_group. Both lists therefore produce objects of the same shape.
            foreach (proto.new_message.AllCity_army_Info item in obj.army_list) {
                __army_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["army_list"] = __army_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_ReserveService_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_ReserveService_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            // Three arrays are built, each with its own accumulator, so elements from one repeated
            // field never mix with another. Each key is set only after its loop has finished.
            LitJson.JsonData __reserveservice_list_data = new LitJson.JsonData();
            foreach (proto.new_message.army_num_info item in obj.reserveservice_list) {
                __reserveservice_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["reserveservice_list"] = __reserveservice_list_data;
            LitJson.JsonData __calluping_group_data = new LitJson.JsonData();
            // calluping_group is looped and round-tripped through JsonMapper.ToObject in the same
            // way as the reserve list.
            foreach (proto.new_message.AllCity_army_Info item in obj.calluping_group) {
                __calluping_group_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["calluping_group"] = __calluping_group_data;
            LitJson.JsonData __callupmaxvalue_group_data = new LitJson.JsonData();
            // Each rsincity_callupmaxvalue element enters the third array as a parsed JSON object.
            foreach (proto.new_message.rsincity_callupmaxvalue item in obj.callupmaxvalue_group) {
                __callupmaxvalue_group_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["callupmaxvalue_group"] = __callupmaxvalue_group_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_act_detail_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_act_detail_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = obj.error_code;
            data["type_id"] = (long)obj.type_id;
            LitJson.JsonData __act_list_data = new LitJson.JsonData();
            // Each WonderFulActStatus is written and parsed back, so act_list becomes an array of
            // objects next to error_code and type_id.
            foreach (proto.new_message.WonderFulActStatus item in obj.act_list) {
                __act_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["act_list"] = __act_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_activation_code_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_activation_code_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = obj.error_code;
            LitJson.JsonData __item_list_data = new LitJson.JsonData();
            // Reward_Item_Data elements are round-tripped into item_list. activation_code is set
            // after the list.
            foreach (proto.new_message.Reward_Item_Data item in obj.item_list) {
                __item_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["item_list"] = __item_list_data;
            data["activation_code"] = obj.activation_code;
        }
        return data.ToJson();
    }

}
public static class s2c_get_actualNeed_timegold_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_actualNeed_timegold_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_id"] = obj.error_id;
            data["op_type"] = obj.op_type;
            data["city_id"] = (long)obj.city_id;
            data["op_id"] = obj.op_id;
            // op_id and param2 are assigned with no cast, while city_id is widened to long.
            data["param2"] = obj.param2;
            data["actual_time"] = obj.actual_time;
            // actual_time and actual_gold are copied as they are, so the JSON reports exactly the
            // values received.
            data["actual_gold"] = obj.actual_gold;
        }
        return data.ToJson();
    }

}
public static class s2c_get_aid_army_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_aid_army_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            LitJson.JsonData __player_aid_list_data = new LitJson.JsonData();
            // Each PlayerAidArmy element becomes one object in player_aid_list. An empty list adds
            // nothing, so nothing marks the value as an array.
            foreach (proto.new_message.PlayerAidArmy item in obj.player_aid_list) {
                __player_aid_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["player_aid_list"] = __player_aid_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_army_trap_data_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_army_trap_data_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["city_id"] = (long)obj.city_id;
            // oper_type goes through its own ToJson and is stored as its result, not converted to
            // a number here.
            data["oper_type"] = obj.oper_type.ToJson();
            LitJson.JsonData __army_list_data = new LitJson.JsonData();
            foreach (proto.new_message.army_num_info item in obj.army_list) {
                // army_num_info elements are round-tripped into objects, using the same element
                // type as reserveservice_list.
                __army_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["army_list"] = __army_list_data;
            data["time_speed"] = obj.time_speed;
            data["expend_speed"] = obj.expend_speed;
            // time_speed, expend_speed and reserve follow the array in assignment order.
            data["reserve"] = obj.reserve;
        }
        return data.ToJson();
    }

}
public static class s2c_get_attr_comprise_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_attr_comprise_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["city_id"] = (long)obj.city_id;
            LitJson.JsonData __attr_list_data = new LitJson.JsonData();
            foreach (proto.new_message.AttrData item in obj.attr_list) {
                // Each AttrData element becomes an object under attr_list, after the widened
                // city_id.
                __attr_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["attr_list"] = __attr_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_block_player_and_league_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_block_player_and_league_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            // player_list and league_list each get a single ToJson call rather than a loop, so
            // each lands as one value and not as an array built here.
            data["player_list"] = obj.player_list.ToJson();
            data["league_list"] = obj.league_list.ToJson();
        }
        return data.ToJson();
    }

}
public static class s2c_get_card_help_info_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_card_help_info_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["card_id"] = (long)obj.card_id;
            data["count"] = obj.count;
            data["total_count"] = obj.total_count;
            // reverse, like the three fields before it, is copied under its own field name; only
            // card_id is widened.
            data["reverse"] = obj.reverse;
        }
        return data.ToJson();
    }

}
public static class s2c_get_card_stars_time_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_card_stars_time_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = (long)obj.error_code;
            LitJson.JsonData __card_group_data = new LitJson.JsonData();
            foreach (proto.new_message.ItemInfo item in obj.card_group) {
                // ItemInfo elements are round-tripped into card_group. stars, time and reserve
                // follow directly.
                __card_group_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["card_group"] = __card_group_data;
            data["stars"] = obj.stars;
            data["time"] = obj.time;
            data["reserve"] = obj.reserve;
        }
        return data.ToJson();
    }

}
public static class s2c_get_casino_info_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_casino_info_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["casino_info"] = obj.casino_info.ToJson();
            // casino_info and history both go through their own ToJson and are stored as the
            // strings it returns.
            data["history"] = obj.history.ToJson();
            data["reserve"] = obj.reserve;
        }
        return data.ToJson();
    }

}
public static class s2c_get_change_zone_circle_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_change_zone_circle_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            // This message uses the key error, with a long cast, rather than error_code.
            data["error"] = (long)obj.error;
            data["circle_id"] = (long)obj.circle_id;
        }
        return data.ToJson();
    }

}
public static class s2c_get_chapter_reward_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_chapter_reward_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = obj.error_code;
            data["opt_type"] = obj.opt_type;
            // task_id is widened to long; error_code and opt_type convert directly.
            data["task_id"] = (long)obj.task_id;
        }
        return data.ToJson();
    }

}
public static class s2c_get_city_build_attribute_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_city_build_attribute_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = obj.error_code;
            data["city_id"] = (long)obj.city_id;
            data["build_id"] = (long)obj.build_id;
            LitJson.JsonData __attr_single_data = new LitJson.JsonData();
            // attr_single and attr_total share the attr_info element type, but each fills its own
            // array. The same element never appears in both unless it is in both source lists.
            foreach (proto.new_message.attr_info item in obj.attr_single) {
                __attr_single_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["attr_single"] = __attr_single_data;
            LitJson.JsonData __attr_total_data = new LitJson.JsonData();
            foreach (proto.new_message.attr_info item in obj.attr_total) {
                __attr_total_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["attr_total"] = __attr_total_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_city_relic_info_ex_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_city_relic_info_ex_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["city_id"] = (long)obj.city_id;
            LitJson.JsonData __relic_list_data = new LitJson.JsonData();
            // The _ex response writes relic_list in the same way as the plain response below, then
            // adds pos_list as a second array.
            foreach (proto.new_message.CityRelicInfo item in obj.relic_list) {
                __relic_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["relic_list"] = __relic_list_data;
            LitJson.JsonData __pos_list_data = new LitJson.JsonData();
            foreach (proto.new_message.RelicPosInfo item in obj.pos_list) {
                __pos_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["pos_list"] = __pos_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_city_relic_info_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_city_relic_info_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["city_id"] = (long)obj.city_id;
            LitJson.JsonData __relic_list_data = new LitJson.JsonData();
            // Only relic_list is written here, so this JSON is the _ex form without pos_list.
            foreach (proto.new_message.CityRelicInfo item in obj.relic_list) {
                __relic_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["relic_list"] = __relic_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_city_relic_worship_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_city_relic_worship_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["city_id"] = (long)obj.city_id;
            LitJson.JsonData __pos_list_data = new LitJson.JsonData();
            // pos_list and disapper_list both hold RelicPosInfo elements, which are serialized the
            // same way into two separate arrays.
            foreach (proto.new_message.RelicPosInfo item in obj.pos_list) {
                __pos_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["pos_list"] = __pos_list_data;
            LitJson.JsonData __disapper_list_data = new LitJson.JsonData();
            // The key disapper_list copies the field name exactly.
            foreach (proto.new_message.RelicPosInfo item in obj.disapper_list) {
                __disapper_list_data.Add(LitJson.JsonMapper.ToObject(item.ToJson()));
            }
            data["disapper_list"] = __disapper_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_config_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_config_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            // config and type convert directly. config is stored as a single value, with no
            // parsing applied.
            data["config"] = obj.config;
            data["type"] = obj.type;
        }
        return data.ToJson();
    }

}
public static class s2c_get_daily_perfer_info_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_daily_perfer_info_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            LitJson.JsonData __perfer_list_data = new LitJson.JsonData();
            foreach (int item in obj.perfer_list) {
                // Elements are plain int values, which JsonData's int constructor accepts with no
                // cast.
                __perfer_list_data.Add(new LitJson.JsonData(item));
            }
            data["perfer_list"] = __perfer_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_found_info_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_found_info_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["player_level"] = (long)obj.player_level;
            data["found_id"] = (long)obj.found_id;
            LitJson.JsonData __get_list_data = new LitJson.JsonData();
            foreach (int item in obj.get_list) {
                // get_list elements are wrapped as int values in the same way as perfer_list,
                // after the two widened fields.
                __get_list_data.Add(new LitJson.JsonData(item));
            }
            data["get_list"] = __get_list_data;
        }
        return data.ToJson();
    }

}
public static class s2c_get_found_reward_responseExtend {
    public static string ToJson(this proto.new_message.s2c_get_found_reward_response obj) {
        LitJson.JsonData data = new LitJson.JsonData();
        if (obj != null) {
            data["error_code"] = obj.error_code;
            // get_level is assigned directly next to error_code, with no cast on either.
            data["get_level"] = obj.get_level;
        }
        return data.ToJson();
    }

}
