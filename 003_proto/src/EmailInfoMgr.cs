/*
 * Fills mail-report info objects from server JSON parsed with LitJson. It covers battle reports,
 * several recon report shapes, gather reports, campaign/activity notices and the sender/receiver
 * notice in Add_trans_notify. Each public static method writes fields onto an info object the
 * caller has already created and appends entries to its lists; nothing is returned, and the class
 * keeps no state of its own. Battle parsing reads an "attack" section and a "defnece" section,
 * then calls Judge_Attack to decide whose loot the viewing user sees. Numbers come from int.Parse
 * or ulong.Parse on the JSON text, so a non-numeric value throws partway through and leaves the
 * object only partly filled.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

/// <summary>
/// Holds only static parsers; the empty constructor does nothing, and callers use the static
/// methods without an instance.
/// </summary>
public class EmailInfoMgr {
	
	public EmailInfoMgr( ) {
	
	}

	/// <summary>
	/// Fills info in a fixed order: the header from "info", attacker fields and lists from
	/// "attack", and defender fields and lists from "defnece". Then it picks the loot and sets
	/// names by battletype. This method only adds to the info lists and never clears them. The
	/// current user's id and NetMgr's shareEmailUserID are both treated as the viewer when choosing
	/// loot.
	/// </summary>
	public static void Add_Battle_type1( Email_Battle_Info info, JsonData jsd ) {
		info.target_kindid 	= int.Parse( jsd[ "info" ][ "target_kingid" ].ToString( ) );
		info.target_pox_x 	= int.Parse( jsd[ "info" ][ "target_pox_x" ].ToString( ) );
		info.target_pox_y 	= int.Parse( jsd[ "info" ][ "target_pox_y" ].ToString( ) );
		
		info.battletype		= int.Parse( jsd[ "info" ][ "battletype" ].ToString( ) );
		info.winner_id		= int.Parse( jsd[ "info" ][ "winner_id" ].ToString( ) );
		
		//Attacker
		info.attack_user_id 		= int.Parse( jsd[ "attack" ][ "user_id" ].ToString( ) );
		info.attack_user_name 		= jsd[ "attack" ][ "castle_name" ].ToString( );
		info.attack_player_name 	= jsd[ "attack" ][ "user_name" ].ToString( );
		info.attack_icon_id 		= int.Parse( jsd[ "attack" ][ "icon_id" ].ToString( ) );
		info.attack_from_x 			= int.Parse( jsd[ "attack" ][ "from_x" ].ToString( ) );
		info.attack_from_y 			= int.Parse( jsd[ "attack" ][ "from_y" ].ToString( ) );
		info.Total_Army_attack 		= int.Parse( jsd[ "attack" ][ "troopsTotal" ].ToString( ) );
		info.wounded_attack 		= int.Parse( jsd[ "attack" ][ "armyWounded" ].ToString( ) );
		info.TribeLost_attack 		= int.Parse( jsd[ "attack" ][ "tribeLost" ].ToString( ) );
		info.dead_attack 			= int.Parse( jsd[ "attack" ][ "armyDead" ].ToString( ) );
		info.left_attack 			= int.Parse( jsd[ "attack" ][ "armyAlive" ].ToString( ) );
		
		info.A_Trap_lose 			= int.Parse( jsd[ "attack" ][ "trapDel" ].ToString( ) );
		info.hero_exp_Attack		= int.Parse( jsd[ "attack" ][ "hero_exp" ].ToString( ) );
		info.culture_Attack			= int.Parse( jsd[ "attack" ][ "culture" ].ToString( ) );
		info.power_attack			= int.Parse( jsd[ "attack" ][ "power" ].ToString( ) );
		
		// Lpeople is kept as its absolute value, so a server value of -120 is stored as 120.
		info.A_people_lose 		= Mathf.Abs( int.Parse( jsd[ "attack" ][ "Lpeople" ].ToString( ) ) );
		
		info.A_Hero_Name			= jsd[ "attack" ][ "hero_name" ].ToString( );
		
		// isMass is not used again until Judge_Attack, where the value 1 lets the attacker count
		// as a mass-attack participant.
		int attack_mass_type 		= int.Parse( jsd[ "attack" ][ "isMass" ].ToString( ) );
		// This placeholder may be replaced in three places: by the attacker's own lists when the
		// viewer is the attacker, by a member's list inside the member loop, and by the defender's
		// list when Judge_Attack returns 0. Any viewer who gets a nonzero result from Judge_Attack
		// has already triggered one of the first two replacements, so the material loop never
		// reads this empty placeholder.
		JsonData jsd_material 		= new JsonData( );
		// Relics stay null, and are skipped below, when the viewer appears only in member_list and
		// is not the attacker.
		JsonData jsd_relic 			= null;
		// The viewer test here is the same one Judge_Attack uses for its result of 1, which is
		// what keeps the loot selection consistent.
		if ( info.attack_user_id == DataMgr.Instance.UserData.UserId || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == info.attack_user_id ) {
			jsd_material 	= jsd[ "attack" ][ "get_material" ];
			jsd_relic 		= jsd[ "attack" ][ "get_relic" ];
		}
		
		// before_attack entries use short keys a, b and c for userid, AID and ACount.
		JsonData att_bef = jsd[ "attack" ][ "before_attack" ];
		for( int i = 0; i < att_bef.Count; i++ ) {
			Army_Info mf 	= new Army_Info( );
			
			mf.userid		= int.Parse( att_bef[ i ][ "a" ].ToString( ) );
			mf.AID      	= int.Parse( att_bef[ i ][ "b" ].ToString( ) );
			mf.ACount  		= int.Parse( att_bef[ i ][ "c" ].ToString( ) );
			
			info.before_attack.Add( mf );
		}
		// after_attack entries add d and e for hurtCont and DeadCont on top of the a to c keys.
		JsonData att_aft = jsd[ "attack" ][ "after_attack" ];
		for( int i = 0; i < att_aft.Count; i++ ) {
			Army_Info mf 	= new Army_Info( );
			
			mf.userid		= int.Parse( att_aft[ i ][ "a" ].ToString( ) );
			mf.AID      	= int.Parse( att_aft[ i ][ "b" ].ToString( ) );
			mf.ACount  		= int.Parse( att_aft[ i ][ "c" ].ToString( ) );
			mf.hurtCont     = int.Parse( att_aft[ i ][ "d" ].ToString( ) );
			mf.DeadCont		= int.Parse( att_aft[ i ][ "e" ].ToString( ) );
			
			info.after_attack.Add( mf );
		}
		
		
		JsonData att_buff_key = jsd[ "attack" ][ "herobufflist" ];
		for( int i = 0; i < att_buff_key.Count; i++ ) {
			Email_Buff_Info hbf = new Email_Buff_Info( );
			// The b key is turned into a display name through ConfigMgr, while v is kept as the
			// raw integer.
			hbf._Name			= ConfigMgr.Instance.getValue( att_buff_key[ i ][ "b" ].ToString( ), "attribute", "scout_attribute", true );
			
			hbf._Count			= int.Parse( att_buff_key[ i ][ "v" ].ToString( ) );
			info.A_hero_buff_list.Add( hbf );
		}
		
		JsonData att_b_key = jsd[ "attack" ][ "fightbufflist" ];
		for( int i = 0; i < att_b_key.Count; i++ ) {
			Email_Buff_Info hbf 	= new Email_Buff_Info( );
			hbf._Name				= ConfigMgr.Instance.getValue( att_b_key[ i ][ "b" ].ToString( ), "attribute", "scout_attribute", true );
			
			hbf._Count				= int.Parse( att_b_key[ i ][ "v" ].ToString( ) );
			info.A_fight_buff_list.Add( hbf );
		}
		
		JsonData jsd_member_list_att 		= jsd[ "attack" ][ "member_list" ];
		for( int i = 0; i < jsd_member_list_att.Count; i++ ) {
			Email_Member_Info em 			= new Email_Member_Info( );
			em._id							= int.Parse( jsd_member_list_att[ i ][ "id" ].ToString( ) );
			em._Name						= jsd_member_list_att[ i ][ "name" ].ToString( );
			info.A_member_list.Add( em );
			// Each match overwrites jsd_material, so if several members match the viewer, the last
			// one wins. A match here also makes Judge_Attack return 2, so the defender's loot
			// never replaces this list.
			if ( em._id == DataMgr.Instance.UserData.UserId || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == em._id ) {
				jsd_material = jsd_member_list_att[ i ][ "get_material" ];
			}
		}
		
		JsonData jsd_magic_list_att 		= jsd[ "attack" ][ "magiclist" ];
		for( int i = 0; i < jsd_magic_list_att.Count; i++ ) {
			// magiclist holds plain numbers rather than objects.
			info.A_Magic_list.Add( int.Parse( jsd_magic_list_att[ i ].ToString( ) ) );
		}
		
		//Defense
		info.defense_user_id			= ulong.Parse( jsd[ "defnece" ][ "user_id" ].ToString( ) );
		info.defense_from_x				= int.Parse( jsd[ "defnece" ][ "from_x" ].ToString( ) );
		info.defense_from_y				= int.Parse( jsd[ "defnece" ][ "from_y" ].ToString( ) );
		info.Total_Army_defense			= int.Parse( jsd[ "defnece" ][ "troopsTotal" ].ToString( ) );
		info.TribeLost_defense			= int.Parse( jsd[ "defnece" ][ "tribeLost" ].ToString( ) );
		info.wounded_defense			= int.Parse( jsd[ "defnece" ][ "armyWounded" ].ToString( ) );
		info.dead_defense				= int.Parse( jsd[ "defnece" ][ "armyDead" ].ToString( ) );
		info.left_defense				= int.Parse( jsd[ "defnece" ][ "armyAlive" ].ToString( ) );
		info.D_Trap_lose				= int.Parse( jsd[ "defnece" ][ "trapDel" ].ToString( ) );
		info.hero_exp_defense			= int.Parse( jsd[ "defnece" ][ "hero_exp" ].ToString( ) );
		info.culture_defense			= int.Parse( jsd[ "defnece" ][ "culture" ].ToString( ) );
		info.power_defense				= int.Parse( jsd[ "defnece" ][ "power" ].ToString( ) );
		
		info.D_Hero_Name				= jsd[ "defnece" ][ "hero_name" ].ToString( );
		
		// The captured-hero block is optional and sits under the attack section, even though it is
		// read here among the defender fields. When it is absent, the Arrest fields keep whatever
		// they already held.
		if(jsd["attack"].Contains("captive_hero")){
			JsonData jsd_arrest = jsd["attack"]["captive_hero"];
			// Concatenating with "" turns the JsonData value into text in the same way ToString
			// does.
			info.ArrestFaceIcon			= int.Parse(jsd_arrest["hero_icon"]+"");
			info.ArrestHeroID			= int.Parse(jsd_arrest["hero_id"]+"");
			info.ArrestName 			= jsd_arrest["hero_name"].ToString();
		}
		
		// The defender's army lists use the same a to e keys as the attacker's.
		JsonData att_bef_de = jsd[ "defnece" ][ "before_attack" ];
		for( int i = 0; i < att_bef_de.Count; i++ ) {
			Army_Info mf 	= new Army_Info( );
			
			mf.userid		= int.Parse( att_bef_de[ i ][ "a" ].ToString( ) );
			mf.AID      	= int.Parse( att_bef_de[ i ][ "b" ].ToString( ) );
			mf.ACount  	= int.Parse( att_bef_de[ i ][ "c" ].ToString( ) );
			
			info.before_defense.Add( mf );
		}
		JsonData att_aft_de = jsd[ "defnece" ][ "after_attack" ];
		for( int i = 0; i < att_aft_de.Count; i++ ) {
			Army_Info mf 	= new Army_Info( );
			
			mf.userid		= int.Parse( att_aft_de[ i ][ "a" ].ToString( ) );
			mf.AID      	= int.Parse( att_aft_de[ i ][ "b" ].ToString( ) );
			mf.ACount  	= int.Parse( att_aft_de[ i ][ "c" ].ToString( ) );
			mf.hurtCont	= int.Parse( att_aft_de[ i ][ "d" ].ToString( ) );
			mf.DeadCont	= int.Parse( att_aft_de[ i ][ "e" ].ToString( ) );
			
			info.after_defense.Add( mf );
		}
		
		// Defender buffs are resolved through ConfigMgr with the same arguments as the attacker
		// buffs.
		JsonData de_buff_key_de = jsd[ "defnece" ][ "herobufflist" ];
		for( int i = 0; i < de_buff_key_de.Count; i++ ) {
			Email_Buff_Info hbf 	= new Email_Buff_Info( );
			hbf._Name				= ConfigMgr.Instance.getValue( de_buff_key_de[ i ][ "b" ].ToString( ), "attribute", "scout_attribute", true );
			
			hbf._Count				= int.Parse( de_buff_key_de[ i ][ "v" ].ToString( ) );
			info.D_hero_buff_list.Add( hbf );
		}
		
		JsonData de_b_key = jsd[ "defnece" ][ "fightbufflist" ];
		for( int i = 0; i < de_b_key.Count; i++ ) {
			Email_Buff_Info hbf 	= new Email_Buff_Info( );
			hbf._Name				= ConfigMgr.Instance.getValue( de_b_key[ i ][ "b" ].ToString( ), "attribute", "scout_attribute", true );
			
			hbf._Count				= int.Parse( de_b_key[ i ][ "v" ].ToString( ) );
			info.D_fight_buff_list.Add( hbf );
		}
		
		// Unlike the attacker's member loop, this one never picks the loot source.
		JsonData jsd_member_list_de 			= jsd[ "defnece" ][ "member_list" ];
		for( int i = 0; i < jsd_member_list_de.Count; i++ ) {
			Email_Member_Info em 				= new Email_Member_Info( );
			em._id							= int.Parse( jsd_member_list_de[ i ][ "id" ].ToString( ) );
			em._Name						= jsd_member_list_de[ i ][ "name" ].ToString( );
			info.D_member_list.Add( em );
		}
		
		JsonData jsd_magic_list_de 		= jsd[ "defnece" ][ "magiclist" ];
		for( int i = 0; i < jsd_magic_list_de.Count; i++ ) {
			info.D_Magic_list.Add( int.Parse( jsd_magic_list_de[ i ].ToString( ) ) );
		}
		
		//Calc the role the user get the gift
		int judge_attack_user = Judge_Attack( info.attack_user_id, info.A_member_list, attack_mass_type );
		
		// Only a result of 0 matters here; 1 and 2 are handled alike. Example: viewer 500,
		// attacker 42, member ids [42, 77]. Nothing matches, so Judge_Attack returns 0, loot
		// switches to the defender's get_material, and relics are still read from the attack
		// section.
		if ( judge_attack_user == 0 ) {
			jsd_material 	= jsd[ "defnece" ][ "get_material" ];
			jsd_relic 		= jsd[ "attack" ][ "get_relic" ];
		}
		
		// ItemType picks the target list. "res" goes to get_resource without a type, table or
		// sprite set. The four item kinds go to get_material with their table and sprite names,
		// and any other ItemType is dropped.
		for( int i = 0; i < jsd_material.Count; i++ ) {
			Materialitem mi 	= new Materialitem( );
			mi.count 			= int.Parse( jsd_material[ i ][ "Count" ].ToString( ) );
			mi.Matial_id 		= int.Parse( jsd_material[ i ][ "Item" ].ToString( ) );
			
			switch( jsd_material[ i ][ "ItemType" ].ToString( ) ) {
				case "res":
					info.get_resource.Add( mi );
					break;
				case "item":
					mi.Matial_type 		= MaterialType.item;
					mi.table_name 		= "item_bag";
					mi.sprite_name 		= "spr_item";
					info.get_material.Add( mi );
					break;
				case "equip":
					mi.Matial_type 		= MaterialType.equip;
					mi.table_name 		= "item_equipment";
					mi.sprite_name 		= "spr_equip";
					info.get_material.Add( mi );
					break;
				case "gem":
					mi.Matial_type 		= MaterialType.gem;
					mi.table_name 		= "item_gem";
					mi.sprite_name 		= "spr_gem";
					info.get_material.Add( mi );
					break;
				case "material":
					mi.Matial_type 		= MaterialType.material;
					mi.table_name 		= "item_material";
					mi.sprite_name 		= "spr_material";
					info.get_material.Add( mi );
					break;
				
				default:
					break;
			}
		}
		
		//get relic item
		if( jsd_relic != null ) {
			for( int i = 0; i < jsd_relic.Count; i++ ) {
				RelicItemInfo mi 	= new RelicItemInfo( );
				mi.Matial_id 		= int.Parse( jsd_relic[ i ][ "template_id" ].ToString( ) );
				// end_time is stored as text without being parsed.
				mi.End_use_Time 	= jsd_relic[ i ][ "end_time" ].ToString( );
				info.get_Relics.Add(mi);
			}
		}
		
		// battletype decides how the defender is named, and for type 7 also the attacker. Types 3
		// and any unlisted values leave the name fields as they were.
		switch( info.battletype ) {
			case 1:
				info.defense_user_name 		= jsd[ "defnece" ][ "castle_name" ].ToString( );
				info.defense_player_name 	= jsd[ "defnece" ][ "user_name" ].ToString( );
				info.defense_league_tag 	= jsd[ "defnece" ][ "leagueTag" ].ToString( );
				// For type 1, Lpeople is again stored as a magnitude, just as for the attacker.
				info.D_people_lose 	    = Mathf.Abs( int.Parse( jsd[ "defnece" ][ "Lpeople" ].ToString( ) ) );
				info.defense_icon_id		= int.Parse( jsd[ "defnece" ][ "icon_id" ].ToString( ) );
				
				break;
			case 2:
				info.defense_user_name = jsd[ "defnece" ][ "castle_name" ].ToString( );
				break;
			case 3:
				break;
			case 4:
				// For type 4, the name comes from the barbarian camp table keyed by the defender
				// id rather than from the JSON.
				info.defense_user_name			= FGetTableValue.Get_Barbarian_camp_Name( info.defense_user_id.ToString( ) ) ;
				break;
			case 5:
				info.defense_user_name = jsd[ "defnece" ][ "castle_name" ].ToString( );
				info.defense_league_tag = jsd[ "defnece" ][ "leagueTag" ].ToString( );
				// boom is stored as its absolute value.
				info.people_defense = Mathf.Abs(int.Parse(jsd[ "defnece" ][ "boom" ].ToString()));
				string fstr = I18N.T("union_battle_29");
				
				// This replaces the castle name read just above. With the tag ABC, the name
				// becomes "(ABC)" followed by the localized union_battle_29 text.
				info.defense_user_name = string.Format("({0}){1}", info.defense_league_tag, fstr);
				break;
			case 6:
				info.defense_league_tag = jsd[ "defnece" ][ "leagueTag" ].ToString( );
				// The defender id doubles as the map_zone_node key, and its name entry is
				// localized.
				string monsterName = I18N.T( ConfigMgr.Instance.getValue((int)info.defense_user_id,"name","map_zone_node"));
				// Without an alliance tag the monster name is shown on its own instead of with
				// empty parentheses.
				if(info.defense_league_tag != null && info.defense_league_tag != string.Empty) {
					info.defense_user_name = string.Format("({0}){1}", info.defense_league_tag, monsterName);
				}
				else {
					info.defense_user_name = monsterName;
				}
				break;
			case 7:
				// For type 7 the naming roles flip: the attacker is named from the barbarian camp
				// table, and the defender takes the castle name.
				info.attack_user_name			= FGetTableValue.Get_Barbarian_camp_Name( info.attack_user_id.ToString( ) ) ;
				info.defense_user_name 			= jsd[ "defnece" ][ "castle_name" ].ToString( );
				break;
		}
		
	}
	
	/// <summary>
	/// An empty spy_tip means a full report. Any other tip is stored on its own, and every other
	/// field is left unchanged. A full report requires castle_info, resource_info, support_info,
	/// trap_info and fight_info to be present.
	/// </summary>
	public static void Add_Recon_Type1( Email_Recon_Info info, JsonData jsd ) {
		string str_info = jsd["spy_tip"].ToString( );
		if( str_info == string.Empty ) {
			info.spy_tip		= str_info;
			info.playerName		= jsd["castle_info"]["playerName"].ToString();
			info.castleName		= jsd["castle_info"]["castleName"].ToString();
			info.iconID			= int.Parse(jsd["castle_info"]["iconID"].ToString());
			info.leagueFlag		= jsd["castle_info"]["leagueFlag"].ToString();
			info.kingdomID		= int.Parse(jsd["castle_info"]["kingdomID"].ToString());
			info.posX			= int.Parse(jsd["castle_info"]["posX"].ToString());
			info.posY			= int.Parse(jsd["castle_info"]["posY"].ToString());
			info.magicPower		= ulong.Parse(jsd["castle_info"]["magicPower"]["value"].ToString());
			// Each value is paired with its isValueFuzzy flag, which is parsed as ulong just like
			// the value.
			info.mp_isValueFuzzy	= ulong.Parse(jsd["castle_info"]["magicPower"]["isValueFuzzy"].ToString());
			info.food_value		= ulong.Parse(jsd["resource_info"]["food"]["value"].ToString());
			info.fv_isValueFuzzy	= ulong.Parse(jsd["resource_info"]["food"]["isValueFuzzy"].ToString());
			info.wood_value		= ulong.Parse(jsd["resource_info"]["wood"]["value"].ToString());
			info.wv_isValueFuzzy	= ulong.Parse(jsd["resource_info"]["wood"]["isValueFuzzy"].ToString());
			info.stone_value		= ulong.Parse(jsd["resource_info"]["stone"]["value"].ToString());
			info.sv_isValueFuzzy	= ulong.Parse(jsd["resource_info"]["stone"]["isValueFuzzy"].ToString());
			info.iron_value		= ulong.Parse(jsd["resource_info"]["iron"]["value"].ToString());
			info.iv_isValueFuzzy	= ulong.Parse(jsd["resource_info"]["iron"]["isValueFuzzy"].ToString());
			
			// silver is optional in resource_info; Contains is checked first so that a missing key
			// is never indexed.
			if( jsd["resource_info"].Contains("silver")) {
				info.sliver_value		= ulong.Parse(jsd["resource_info"]["silver"]["value"].ToString());
				info.sli_isValueFuzzy	= ulong.Parse(jsd["resource_info"]["silver"]["isValueFuzzy"].ToString());
			}
			else {
				info.sliver_value		= ulong.Parse(jsd["resource_info"]["iron"]["value"].ToString());
				info.sli_isValueFuzzy	= ulong.Parse(jsd["resource_info"]["iron"]["isValueFuzzy"].ToString());
			}
			
			//added support in the recon info
			info.supportTotal		= int.Parse(jsd["support_info"]["supportTotal"].ToString());
			// supportInfo is kept as raw text rather than parsed.
			info.supportInfo		= jsd["support_info"]["supportInfo"].ToString();
			//Added Trap Gruop Info;
			info.trapTotal = int.Parse(jsd["trap_info"]["trapTotal"].ToString());
			JsonData jsd_traps = jsd["trap_info"]["trapInfo"];
			// Traps and armies share ReconArmyStruct and the keys a to d, which fill ArmyId,
			// ArmyNumber, isNameHide and isValueFuzzy as ints.
			for(int i = 0; i<jsd_traps.Count; i++) {
				ReconArmyStruct trap = default(ReconArmyStruct);
				trap.ArmyId=int.Parse(jsd_traps[i]["a"].ToString());
				trap.ArmyNumber=int.Parse(jsd_traps[i]["b"].ToString());
				trap.isNameHide=int.Parse(jsd_traps[i]["c"].ToString());
				trap.isValueFuzzy=int.Parse(jsd_traps[i]["d"].ToString());
				info.trapGroup.Add(trap);
			}
			//Add armry group info
			info.armyTotal = int.Parse(jsd["fight_info"]["armyTotal"].ToString());
			JsonData jsd_army =jsd["fight_info"]["armyInfo"];
			for(int i = 0; i<jsd_army.Count; i++) {
				ReconArmyStruct army = default(ReconArmyStruct);
				army.ArmyId=int.Parse(jsd_army[i]["a"].ToString());
				army.ArmyNumber=int.Parse(jsd_army[i]["b"].ToString());
				army.isNameHide=int.Parse(jsd_army[i]["c"].ToString());
				army.isValueFuzzy=int.Parse(jsd_army[i]["d"].ToString());
				info.armyGroup.Add(army);
			}
			//Add hero buff info
			JsonData jsd_buff =jsd["fight_info"]["buffInfo"];
			// Buff entries use b for the ConfigMgr name lookup, v for the value and i for the
			// fuzzy flag.
			for(int i =0; i<jsd_buff.Count; i++) {
				BuffStruct buff = default(BuffStruct);
				buff.BuffName = ConfigMgr.Instance.getValue( jsd_buff[i]["b"].ToString(), "attribute", "scout_attribute", true );
				buff.Value = int.Parse(jsd_buff[i]["v"].ToString());
				buff.isValueFuzzy = int.Parse(jsd_buff[i]["i"].ToString());
				info.BuffGroup.Add(buff);
			}
			
		}
		else {
			info.spy_tip = str_info;
		}
	}
	
	//Fail get recon
	public static void Add_Recon_Type6( Email_Recon_Info info, JsonData jsd ) {
		// Reads playerName, iconID and leagueFlag from the top level of jsd, not from a
		// castle_info block as the other recon parsers do.
		info.playerName = jsd["playerName"].ToString();
		info.iconID = int.Parse(jsd["iconID"].ToString());
		info.leagueFlag =  jsd["leagueFlag"].ToString();
	}
		
	/// <summary>
	/// Uses the same spy_tip gate and the same castle and fight parsing as Add_Recon_Type1, but
	/// reads no resource, support or trap sections, so those fields stay untouched.
	/// </summary>
	public static void Add_Recon_Type2( Email_Recon_Info info, JsonData jsd ) {
		string str_info = jsd["spy_tip"].ToString( );
		if( str_info == string.Empty ) {
			info.spy_tip								= str_info;
			info.playerName							= jsd["castle_info"]["playerName"].ToString();
			info.castleName						= jsd["castle_info"]["castleName"].ToString();
			info.iconID								= int.Parse(jsd["castle_info"]["iconID"].ToString());
			info.leagueFlag							= jsd["castle_info"]["leagueFlag"].ToString();
			info.kingdomID							= int.Parse(jsd["castle_info"]["kingdomID"].ToString());
			info.posX								= int.Parse(jsd["castle_info"]["posX"].ToString());
			info.posY								= int.Parse(jsd["castle_info"]["posY"].ToString());
			info.magicPower						= ulong.Parse(jsd["castle_info"]["magicPower"]["value"].ToString());
			info.mp_isValueFuzzy					= ulong.Parse(jsd["castle_info"]["magicPower"]["isValueFuzzy"].ToString());
			info.armyTotal			= int.Parse(jsd["fight_info"]["armyTotal"].ToString());
			JsonData jsd_army =jsd["fight_info"]["armyInfo"];
			for(int i = 0; i<jsd_army.Count; i++) {
				ReconArmyStruct army = default(ReconArmyStruct);
				army.ArmyId=int.Parse(jsd_army[i]["a"].ToString());
				army.ArmyNumber=int.Parse(jsd_army[i]["b"].ToString());
				army.isNameHide=int.Parse(jsd_army[i]["c"].ToString());
				army.isValueFuzzy=int.Parse(jsd_army[i]["d"].ToString());
				info.armyGroup.Add(army);
			}
			//Add hero buff info
			JsonData jsd_buff =jsd["fight_info"]["buffInfo"];
			for(int i =0; i<jsd_buff.Count; i++) {
				BuffStruct buff = default(BuffStruct);
				buff.BuffName = ConfigMgr.Instance.getValue( jsd_buff[i]["b"].ToString(), "attribute", "scout_attribute", true );
				buff.Value = int.Parse(jsd_buff[i]["v"].ToString());
				buff.isValueFuzzy = int.Parse(jsd_buff[i]["i"].ToString());
				info.BuffGroup.Add(buff);
			}
		}
		else {
			info.spy_tip = str_info;
		}
	}
	
	/// <summary>
	/// Has no spy_tip check; it always reads name, icon, league flag and position from castle_info
	/// and nothing else.
	/// </summary>
	public static void Add_Recon_Type3( Email_Recon_Info info, JsonData jsd ) {
		info.playerName							= jsd["castle_info"]["playerName"].ToString();
		info.iconID								= int.Parse(jsd["castle_info"]["iconID"].ToString());
		info.leagueFlag							= jsd["castle_info"]["leagueFlag"].ToString();
		info.posX								= int.Parse(jsd["castle_info"]["posX"].ToString());
		info.posY								= int.Parse(jsd["castle_info"]["posY"].ToString());
	}
	
	/// <summary>
	/// Reads the header coordinates and the attacker's user_id and user_name, then puts every res
	/// entry into get_resource. These entries carry only Count and Item and are not filtered by
	/// ItemType.
	/// </summary>
	public static void Add_Battle_type7( Email_Info info, JsonData jsd, proto.new_message.MailData _info ) {
		info.target_kindid = int.Parse( jsd[ "info" ][ "target_kingid" ].ToString( ) );
		info.target_pox_x = int.Parse( jsd[ "info" ][ "target_pox_x" ].ToString( ) );
		info.target_pox_y = int.Parse( jsd[ "info" ][ "target_pox_y" ].ToString( ) );
		info.email_sender_iconid		= int.Parse( jsd[ "attack" ][ "user_id" ].ToString());
		info.Sender_name				= jsd[ "attack" ][ "user_name" ].ToString();
		info.email_content              = jsd[ "attack" ][ "user_name" ].ToString();

		JsonData data = jsd[ "res" ];
		
		for( int i = 0; i < data.Count; i++ ) {
			Materialitem mi 	= new Materialitem( );
			mi.count 			= int.Parse( data[ i ][ "Count" ].ToString( ) );
			mi.Matial_id 		= int.Parse( data[ i ][ "Item" ].ToString( ) );
			info.get_resource.Add( mi );
		}
	}
	
	/// <summary>
	/// Parses content itself, reads the header keys, then rebinds jsd to the res array. Unlike the
	/// battle parser, resource entries here get a type, table and sprite, and "glyph" is accepted.
	/// </summary>
	public static void Add_Gather_Report_info( Email_Gather_Info info, string content ) {
		JsonData jsd = JsonMapper.ToObject(content);
		info.res_id			= int.Parse( jsd["gather_id"].ToString( ) );
		info.target_kindid 	= int.Parse( jsd[ "target_kingid" ].ToString( ) );
		info.target_pox_x 	= int.Parse( jsd[ "target_pox_x" ].ToString( ) );
		info.target_pox_y 	= int.Parse( jsd[ "target_pox_y" ].ToString( ) );
		
		// From here on jsd is the res array, not the root object, so no more header keys can be
		// read through it.
		jsd = jsd[ "res" ];
		
		for( int i = 0; i < jsd.Count; i++ ) {
			Materialitem mi 	= new Materialitem( );
			mi.count 			= int.Parse( jsd[ i ][ "Count" ].ToString( ) );
			mi.Matial_id 		= int.Parse( jsd[ i ][ "Item" ].ToString( ) );
			
			switch( jsd[ i ][ "ItemType" ].ToString( ) )
			{
				case "res":
					mi.Matial_type 		= MaterialType.res;
					mi.table_name 		= "item_bag";
					mi.sprite_name 		= "spr_item";
					info.get_resource.Add( mi );
					break;	
				case "item":
					mi.Matial_type 		= MaterialType.item;
					mi.table_name 		= "item_bag";
					mi.sprite_name 		= "spr_item";
					info.get_material.Add( mi );
					break;
				case "equip":
					mi.Matial_type 		= MaterialType.equip;
					mi.table_name 		= "item_equipment";
					mi.sprite_name 		= "spr_equip";
					info.get_material.Add( mi );
					break;
				case "glyph":
					mi.Matial_type 		= MaterialType.glyph;
					mi.table_name 		= "magic_item_exp";
					mi.sprite_name 		= "spr_magic";
					info.get_material.Add( mi );
					break;
				case "gem":
					mi.Matial_type 		= MaterialType.gem;
					mi.table_name 		= "item_gem";
					mi.sprite_name 		= "spr_gem";
					info.get_material.Add( mi );
					break;
				case "material":
					mi.Matial_type 		= MaterialType.material;
					mi.table_name 		= "item_material";
					mi.sprite_name 		= "spr_material";
					info.get_material.Add( mi );
					break;
				
				default:
					break;
			}
		}
	}
	
	
	public static void Add_Campaign_Info( Email_System_LNotify_info info, string content ,string reward ) {
		//Content.
		JsonData jsd = new JsonData();
		jsd = JsonMapper.ToObject( content );
		// Email_Sub_Type is cast to SubMailType_activity; any sub type not listed leaves
		// _dis_content unchanged.
		switch( (SubMailType_activity) info.Email_Sub_Type) {
			case SubMailType_activity.activity_common:
				info._dis_content	= info.email_content;
			break;	
			
			case SubMailType_activity.activity_time:
				string monter = string.Empty;
				// Without event_id, the name slot in mail_90 is filled with an empty string.
				if(jsd.Contains("event_id"))
				{
					monter = I18N.T( ConfigMgr.Instance.getValue(jsd["event_id"]+"","event_word_key","time_limited_event", true) );
				}
				// level is passed as a JsonData object, so string.Format renders it through its
				// ToString.
				info._dis_content	= string.Format( I18N.T("mail_90") , jsd["level"],monter );
				break;
			case SubMailType_activity.monster_Top:
				// rank is inserted as text into the localized world_boss_16 template.
				info._dis_content	= string.Format( I18N.T("world_boss_16") , jsd["rank"].ToString( ) );
				break;
			case SubMailType_activity.monster_Bottom:
				info._dis_content	= I18N.T("world_boss_17");
				break;
			case SubMailType_activity.monster_Other:
				info._dis_content	= I18N.T("world_boss_18");
				break;
		}
		
		//from Content.
		if( jsd != null && jsd.Contains("dropList") && jsd["dropList"].ToJson( ) != null && jsd["dropList"].Count > 0 )
		{
		    // dropList is used only when it is a non-empty collection, and SetResource receives
		    // its JSON text rather than the object.
		    JsonData data = jsd["dropList"];
		    info.SetResource( data.ToJson( ) );	
		}
		
		//From reward
		if( reward.ToString( ) != string.Empty ) {
		    // An empty reward string is skipped. Otherwise reward is parsed and turned back into
		    // text, so SetResource is called a second time, after any dropList.
		    JsonData data2 = JsonMapper.ToObject( reward );
			info.SetResource( data2.ToJson( ) );
		}
	}
	
	public static void Add_trans_notify( Email_Trans_Info info, string content ) {
		JsonData jsd = JsonMapper.ToObject( content );
		// Sub type 3 carries only a tip key to localize; every other sub type must supply the full
		// sender, receiver and res fields.
		if( info.Email_Sub_Type == 3 ) {
			info.dis_content = I18N.T( jsd["tip"].ToString( ) );
		}
		else {
			//Sender
			info.Sender_K_Id 		= int.Parse( jsd[ "sender_kingid" ].ToString( ) );
			info.Sender_pox_x 		= int.Parse( jsd[ "sender_pox_x" ].ToString( ) );
			info.Sender_pox_y 		= int.Parse( jsd[ "sender_pox_y" ].ToString( ) );
		
			info.email_sender_Rank 	= int.Parse( jsd[ "sender_rank" ].ToString( ) );
			info.Sender_name 		= jsd[ "sender_name" ].ToString( );
			info.Sender_head_id 	= int.Parse( jsd[ "sender_icon" ].ToString( ) );
			info.Sender_id 			= int.Parse( jsd[ "sender_id" ].ToString( ) );
		
			//Receiver
			info.Receiver_x 		= int.Parse( jsd[ "target_pox_x" ].ToString( ) );
			info.Receiver_y 		= int.Parse( jsd[ "target_pox_y" ].ToString( ) );
			info.Receiver_name 		= jsd[ "target_name" ].ToString( );
			info.Receiver_Rank 		= int.Parse( jsd[ "target_rank" ].ToString( ) );
			info.Receiver_head_id 	= int.Parse( jsd[ "target_icon" ].ToString( ) );
			// Receiver_id is parsed as ulong while Sender_id is int.
			info.Receiver_id 		= ulong.Parse( jsd[ "target_id" ].ToString( ) );
		
			JsonData data = jsd[ "res" ];
		
			// res entries supply only Count and Item and all go to get_resource.
			for( int i = 0; i < data.Count; i++ ) {
				Materialitem mi 	= new Materialitem( );
				mi.count 			= int.Parse( data[ i ][ "Count" ].ToString( ) );
				mi.Matial_id 		= int.Parse( data[ i ][ "Item" ].ToString( ) );
				info.get_resource.Add( mi );
			}
		}
	}
	

	/// <summary>
    /// Judges the role of the viewing user in the attack.
    /// </summary>
    /// <returns>
    /// 2 if the user is in the attacker member list or is the attacker of a mass attack,
    /// 1 if the user is the attacker, otherwise 0.
    /// </returns>
    /// <param name='_attackid'>
    /// Id of the attacking user.
    /// </param>
	private static int Judge_Attack( int _attackid, List< Email_Member_Info > _list, int attack_mass_type ) {
		// The checks run in priority order. A member_list match returns 2 before the attacker is
		// considered, so an attacker who is also listed as a member gets 2 even when
		// attack_mass_type is 0.
		for( int i = 0; i < _list.Count; i++ ) {
			// The shared-mail user id counts as the viewer too, so a shared report picks loot from
			// that user's side.
			if( DataMgr.Instance.UserData.UserId == _list[ i ]._id || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID==_list[ i ]._id) {
				return 2;
			}
		}
		if ( _attackid == DataMgr.Instance.UserData.UserId || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == _attackid) {
			// Example: viewer 42, attacker 42, empty member list. With mass type 0 the result is
			// 1; with mass type 1 it is 2.
			if ( attack_mass_type == 1 ) {
				return 2;
			}
		}
	

		if ( _attackid == DataMgr.Instance.UserData.UserId || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == _attackid) {
			return 1;
		}
		
		// 0 means the viewer is neither the attacker nor listed, which sends Add_Battle_type1 to
		// the defender's material.
		return 0;
    }
}
