/*
 * Plain data for one hero: city, ids, name, level, strength, state and a capture countdown, with
 * nested structs for skill and armes id/level pairs and for an equipment type/item id pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hero {

	void Start () 
	{
	
	}
	
	void Update () {
	
	}

	public int CityID;
	public int HeroID;
	public string heroName;
	public int Lv;
	public int strength;
	public int modleResID;
	public int advanceNum;
	public int state;
	public string ByCapturedheroName;
	public ulong ToPuttodeathCountdown;
	public struct skillstruct
	{
		public int skillID;
		public int skillLv;
	}
	public struct armesStruct
	{
		public int armesID;
		public int armesLv;
	}
	public List<skillstruct> SkillGroup;
	public List<armesStruct> armesGroup;
	/// <summary>
	/// 英雄装备，新手引导用
	/// </summary>
	public struct ItemEquipment
	{
		public int Equiptype;
		public uint ItemID;
	}
}
