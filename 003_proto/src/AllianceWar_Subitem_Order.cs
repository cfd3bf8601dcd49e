/*
 * Plain data holders for alliance orders, artwork sales and alliance reinforcements. None has
 * behavior beyond its constructor, so callers fill the remaining public fields.
 */
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;


/// <summary>
/// 联盟委托
/// </summary>
public class Player_AidArmy{
	/// <summary>
	/// The constructor sets only name, arrival time and rank. aid_list stays null and Total_Num
	/// stays 0 until a caller assigns them.
	/// </summary>
	public string player_name ;
	public int league_Rank ;
	public int arrived_time ;
	public List<Army_Info> aid_list ;
	public int Total_Num ;
	public Player_AidArmy(string _name ,int _time ,int _Rank){
		this.player_name = _name ;
		this.arrived_time = _time ;
		this.league_Rank = _Rank ;
	}
}

public class Alliance_Order_Info{
	public int indent_id ;
	public int Update_Time ;
	public List<Artware_Info> list_Ainfo ;
	public int Reward_id ;
	public Alliance_Order_Info(){}
}

public class Artware_Info{
	public int table_id ;
	public int state ;
	public ulong total_time ;
	public ulong left_time ;
	/// <summary>
	/// A new Artware_Info starts at quality 1 unless the caller changes it.
	/// </summary>
	public int quality = 1 ;
	public Artware_Info(){

	}
}

public class Indent_Reward_Info{
	public int silver ;
	public int leagueFund ;
	public int manuscript ;
	public int itemID ;
	public int itemCount ;
	public Indent_Reward_Info(int _sli,int _lef,int _man,int _iid,int _ico){
		this.silver = _sli ;
		this.leagueFund = _lef ;
		this.manuscript = _man;
		this.itemID = _iid ;
		this.itemCount = _ico ;
	}
}

//原画
public class ArtwareSell_Info{
	public int table_id ;
	public int quality ;
	public int isLeague ;
	public string seller_name;
	public int posK ;
	public int posX ;
	public int posY ;
	public ArtwareSell_Info(int _tid,int _qid,int isl,string _name,int _k,int _x ,int _y){
		this.table_id = _tid ;
		this.quality = _qid;
		this.isLeague = isl ;
		this.seller_name = _name ;
		this.posK = _k ;
		this.posX = _x ;
		this.posY = _y ;
	}
}

public class Acc_Purchase_Info{
	public bool _Can_Buy ;
	/// <summary>
	/// The list starts empty, so callers can add entries without allocating it.
	/// </summary>
	public List<ArtwareSell_Info> list_info = new List<ArtwareSell_Info>();
	public Acc_Purchase_Info(){}
}
