/*
 * Gives many proto.new_message types, plus ChatFlagType, a ToJson extension method that copies
 * named fields into a LitJson JsonData under matching keys and returns its serialized text. Scalar
 * fields are assigned through JsonData's conversions, and the explicit (long) and (double) casts
 * choose among the types LitJson converts from (bool, int, long, double, string). Repeated fields
 * are rebuilt element by element: each element's own ToJson text is parsed back with
 * JsonMapper.ToObject and added to an array. No state is shared between the classes, and each call
 * builds a fresh JsonData.
 */
using ProtoBuf;
using LitJson;
using UnityEngine;

public static class ActiveInfoExtend {
/// <summary>
/// A null obj skips all assignments, so the result is the text of a JsonData that was never given a
/// type or value.
/// </summary>
public static string ToJson(this proto.new_message.ActiveInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		// Assigning through the string indexer turns jsond into a JSON object; each later
		// assignment adds or replaces one key.
		jsond["id"]=(JsonData)obj.id;
		jsond["value"]=(JsonData)obj.value;
		jsond["finish"]=(JsonData)obj.finish;

	}
	return jsond.ToJson();
}
}

public static class AidArmyInfoExtend {
public static string ToJson(this proto.new_message.AidArmyInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["aid_id"]=(JsonData)obj.aid_id;
		jsond["aid_count"]=(JsonData)obj.aid_count;

	}
	return jsond.ToJson();
}
}

public static class AllCity_army_InfoExtend {
public static string ToJson(this proto.new_message.AllCity_army_Info obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["city_id"]=(JsonData)obj.city_id;
		// jsonb becomes a JSON array only on its first Add; if trap_InfoGroup is empty it stays an
		// untyped JsonData, just like the null-input result.
		JsonData jsonb=new  JsonData();
		foreach(proto.new_message.army_num_info item in obj.trap_InfoGroup) {
			// Each element goes through army_num_infoExtend.ToJson and is reparsed by
			// JsonMapper.ToObject, so it nests as a JSON object instead of a quoted string.
			jsonb.Add(JsonMapper.ToObject(army_num_infoExtend.ToJson(item)));
		}
		jsond["trap_InfoGroup"]=jsonb;
		JsonData jsonc=new  JsonData();
		foreach(proto.new_message.army_num_info item in obj.army_InfoGroup) {
			// Same pattern as the trap list, writing into a separate JsonData so the two lists
			// never share one array.
			jsonc.Add(JsonMapper.ToObject(army_num_infoExtend.ToJson(item)));
		}
		jsond["army_InfoGroup"]=jsonc;

	}
	return jsond.ToJson();
}
}

public static class AllianceBarracksInfoExtend {
public static string ToJson(this proto.new_message.AllianceBarracksInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		// The (long) casts send these values through JsonData's Int64 conversion; for example,
		// armsId 12 stores the number 12 under the armsId key.
		jsond["armsId"]=(JsonData)(long)obj.armsId;
		jsond["createnumber"]=(JsonData)(long)obj.createnumber;
		jsond["donateNumber"]=(JsonData)(long)obj.donateNumber;
		jsond["createTimer"]=(JsonData)obj.createTimer;
		// createTimer and buildnumber have no cast, so each field's own type must have a JsonData
		// conversion for this to compile.
		jsond["buildnumber"]=(JsonData)obj.buildnumber;

	}
	return jsond.ToJson();
}
}

public static class AllianceGiftExtend {
public static string ToJson(this proto.new_message.AllianceGift obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["this_id"]=(JsonData)obj.this_id;
		jsond["gift_id"]=(JsonData)(long)obj.gift_id;
		jsond["receive_time"]=(JsonData)obj.receive_time;
		jsond["gift_state"]=(JsonData)obj.gift_state;
		JsonData jsona=new  JsonData();
		foreach(proto.new_message.Reward_Item_Data item in obj.item_list) {
			// Reward items are nested the same way: serialize with Reward_Item_DataExtend.ToJson,
			// reparse, then Add; an item_list of three elements yields a three-element array.
			jsona.Add(JsonMapper.ToObject(Reward_Item_DataExtend.ToJson(item)));
		}
		jsond["item_list"]=jsona;

	}
	return jsond.ToJson();
}
}

public static class AllyEventDataExtend {
public static string ToJson(this proto.new_message.AllyEventData obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["hero_pos"]=(JsonData)(long)obj.hero_pos;
		jsond["hero_icon"]=(JsonData)(long)obj.hero_icon;
		jsond["ally_id"]=(JsonData)(long)obj.ally_id;
		jsond["ally_name"]=(JsonData)obj.ally_name;
		jsond["ally_power"]=(JsonData)(long)obj.ally_power;
		jsond["ally_level"]=(JsonData)(long)obj.ally_level;
		jsond["ally_icon"]=(JsonData)obj.ally_icon;
		jsond["event_index"]=(JsonData)obj.event_index;

	}
	return jsond.ToJson();
}
}

public static class AreaInfoExtend {
public static string ToJson(this proto.new_message.AreaInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["area_id"]=(JsonData)(long)obj.area_id;
		jsond["league_id"]=(JsonData)(long)obj.league_id;
		jsond["league_name"]=(JsonData)obj.league_name;
		jsond["league_tag"]=(JsonData)obj.league_tag;
		jsond["color"]=(JsonData)obj.color;

	}
	return jsond.ToJson();
}
}

public static class ArmyDataExtend {
public static string ToJson(this proto.new_message.ArmyData obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["army_id"]=(JsonData)(long)obj.army_id;
		jsond["army_count"]=(JsonData)obj.army_count;

	}
	return jsond.ToJson();
}
}

public static class ArmyInfoExtend {
public static string ToJson(this proto.new_message.ArmyInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["AID"]=(JsonData)(long)obj.AID;
		jsond["ACount"]=(JsonData)obj.ACount;
		// userID goes through the double conversion, so it is held as a Double-typed JsonData
		// rather than an integer one.
		jsond["userID"]=(JsonData)(double)obj.userID;

	}
	return jsond.ToJson();
}
}

public static class ArtwareInfoExtend {
public static string ToJson(this proto.new_message.ArtwareInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["table_id"]=(JsonData)(long)obj.table_id;
		jsond["state"]=(JsonData)(long)obj.state;
		jsond["quality"]=(JsonData)(long)obj.quality;
		// Both times are stored as Double-typed JsonData values, while the ids above go through
		// Int64.
		jsond["total_time"]=(JsonData)(double)obj.total_time;
		jsond["left_time"]=(JsonData)(double)obj.left_time;

	}
	return jsond.ToJson();
}
}

public static class ArtwareSellInfoExtend {
public static string ToJson(this proto.new_message.ArtwareSellInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["table_id"]=(JsonData)(long)obj.table_id;
		jsond["quality"]=(JsonData)(long)obj.quality;
		jsond["isLeague"]=(JsonData)(long)obj.isLeague;
		jsond["seller_name"]=(JsonData)obj.seller_name;
		jsond["posK"]=(JsonData)(long)obj.posK;
		jsond["posX"]=(JsonData)(long)obj.posX;
		jsond["posY"]=(JsonData)(long)obj.posY;
	}
	return jsond.ToJson();
}
}

public static class AttrCompriseExtend {
public static string ToJson(this proto.new_message.AttrComprise obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["type"]=(JsonData)obj.type;
		jsond["value"]=(JsonData)obj.value;

	}
	return jsond.ToJson();
}
}

public static class AttrDataExtend {
public static string ToJson(this proto.new_message.AttrData obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["attr_name"]=(JsonData)obj.attr_name;
		JsonData jsonb=new  JsonData();
		// Each AttrComprise becomes a nested object built from its type and value keys; for
		// example, two comprise entries give comprise_list an array of two objects.
		foreach(proto.new_message.AttrComprise item in obj.comprise_list) {
			jsonb.Add(JsonMapper.ToObject(AttrCompriseExtend.ToJson(item)));
		}
		jsond["comprise_list"]=jsonb;

	}
	return jsond.ToJson();
}
}

public static class AttrGroupExtend {
public static string ToJson(this proto.new_message.AttrGroup obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["groupID"]=(JsonData)(long)obj.groupID;
		// Example: groupID 2 and rValue 15 give an object whose groupID is 2 and whose rValue is
		// 15.
		jsond["rValue"]=(JsonData)(long)obj.rValue;

	}
	return jsond.ToJson();
}
}

public static class C_InfoExtend {
public static string ToJson(this proto.new_message.C_Info obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["ID"]=(JsonData)(long)obj.ID;
		jsond["kingid"]=(JsonData)(long)obj.kingid;
		jsond["xID"]=(JsonData)obj.xID;
		jsond["yID"]=(JsonData)obj.yID;
		jsond["cName"]=(JsonData)obj.cName;
		jsond["cType"]=(JsonData)obj.cType;

	}
	return jsond.ToJson();
}
}

public static class C_TypeExtend {
/// <summary>
/// obj is never read, so every C_Type value produces the same text as an untouched JsonData.
/// </summary>
public static string ToJson(this proto.new_message.C_Type obj) {
	JsonData jsond = new JsonData();
	return jsond.ToJson();
}
}

public static class CardReleaseDataExtend {
public static string ToJson(this proto.new_message.CardReleaseData obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["card_id"]=(JsonData)(long)obj.card_id;
		jsond["castle_id"]=(JsonData)(long)obj.castle_id;
		jsond["tar_castle_id"]=(JsonData)(long)obj.tar_castle_id;
		jsond["state"]=(JsonData)obj.state;
		jsond["reverse"]=(JsonData)obj.reverse;

	}
	return jsond.ToJson();
}
}

public static class CardReleaseInfoExtend {
public static string ToJson(this proto.new_message.CardReleaseInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["card_id"]=(JsonData)(long)obj.card_id;
		jsond["castle_id"]=(JsonData)(long)obj.castle_id;
		jsond["tar_castle_id"]=(JsonData)(long)obj.tar_castle_id;
		jsond["reverse"]=(JsonData)obj.reverse;

	}
	return jsond.ToJson();
}
}

public static class CarryRelicInfoExtend {
public static string ToJson(this proto.new_message.CarryRelicInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["player_id"]=(JsonData)(double)obj.player_id;
		jsond["player_icon"]=(JsonData)(long)obj.player_icon;
		jsond["player_level"]=(JsonData)obj.player_level;
		jsond["player_power"]=(JsonData)obj.player_power;
		jsond["player_name"]=(JsonData)obj.player_name;
		jsond["league_id"]=(JsonData)(long)obj.league_id;
		jsond["league_tag"]=(JsonData)obj.league_tag;
		jsond["left_time"]=(JsonData)obj.left_time;
		// The key is written exactly as tatol_time, so anything reading this JSON must look it up
		// under that spelling.
		jsond["tatol_time"]=(JsonData)obj.tatol_time;
		jsond["hand_speed"]=(JsonData)(double)obj.hand_speed;

	}
	return jsond.ToJson();
}
}

public static class CastleInfoExtend {
public static string ToJson(this proto.new_message.CastleInfo obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		// CastleInfo has no nested lists; all seventeen fields are copied as flat keys.
		jsond["userID"]=(JsonData)(double)obj.userID;
		jsond["userName"]=(JsonData)obj.userName;
		jsond["castle_id"]=(JsonData)(long)obj.castle_id;
		jsond["castle_Name"]=(JsonData)obj.castle_Name;
		jsond["castle_Lv"]=(JsonData)obj.castle_Lv;
		jsond["leagueName"]=(JsonData)obj.leagueName;
		jsond["league_flag"]=(JsonData)obj.league_flag;
		jsond["league_id"]=(JsonData)(long)obj.league_id;
		jsond["kingID"]=(JsonData)(long)obj.kingID;
		jsond["kingName"]=(JsonData)obj.kingName;
		jsond["protected_buff"]=(JsonData)obj.protected_buff;
		jsond["gainBuff"]=(JsonData)obj.gainBuff;
		jsond["debuff"]=(JsonData)obj.debuff;
		jsond["gridX"]=(JsonData)obj.gridX;
		jsond["gridY"]=(JsonData)obj.gridY;
		jsond["MoveCastleType"]=(JsonData)obj.MoveCastleType;
		jsond["extend"]=(JsonData)obj.extend;

	}
	return jsond.ToJson();
}
}

public static class Change_Name_TypeExtend {
/// <summary>
/// As in C_TypeExtend, the argument is ignored and the output never varies.
/// </summary>
public static string ToJson(this proto.new_message.Change_Name_Type obj) {
	JsonData jsond = new JsonData();
	return jsond.ToJson();
}
}

public static class ChatFlagTypeExtend {
/// <summary>
/// obj is unused here too, so all ChatFlagType values map to one identical string.
/// </summary>
public static string ToJson(this ChatFlagType obj) {
	JsonData jsond = new JsonData();
	return jsond.ToJson();
}
}

public static class ChatRecordExtend {
public static string ToJson(this proto.new_message.ChatRecord obj) {
	JsonData jsond = new JsonData();
	if (obj != null) {
		jsond["chatType"]=(JsonData)(long)obj.chatType;
		// role is converted to its JSON text and stored as a JSON string, not reparsed, so the
		// output holds it as an escaped string value, unlike the list elements elsewhere that are
		// reparsed into objects.
		jsond["role"]=(JsonData)ChatRoleInfoExtend.ToJson(obj.role);
		jsond["chat_index"]=(JsonData)(long)obj.chat_index;
		jsond["timeStamp"]=(JsonData)(long)obj.timeStamp;
		jsond["chatContent"]=(JsonData)obj.chatContent;

	}
	return jsond.ToJson();
}
}
