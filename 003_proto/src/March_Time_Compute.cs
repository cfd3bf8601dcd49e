/*
 * Estimates march time in seconds between two map positions, where any stretch inside a fixed
 * rectangular forest zone costs extra by a snow multiplier. Init converts the zone's four corners
 * to real coordinates once, and GetForestEffectDate relies on them, so Init has to run first.
 * GetForestEffectDate finds where the route crosses the zone's edges and splits the distance into
 * plain and slowed parts. The Get_March_Speed_Time overloads build the per-distance factor from
 * troop table speeds and percentage gains before calling it. Judge_March_Limit then checks the
 * result against a castle-level cap, which Show_March_limit_Tips reports.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public static class March_Time_Compute
{
/// <summary>
/// Cap in minutes from the last failed Judge_March_Limit check, shown by Show_March_limit_Tips.
/// </summary>
public static int March_Time_Max = 0;
static CellOrd LeftBottomPoint;
static CellOrd RightBottomPoint;

static CellOrd LeftUpPoint;
static CellOrd RightUpPoint;


static CellReal ForestLeftBottom;
static CellReal ForestRightBottom;
static CellReal ForestLeftUp;
static CellReal ForestRightUp;

/// <summary>
/// Forest zone bounds in grid coordinates, read only when Init runs.
/// </summary>
public static int LBX = 400;
public static int LBY = 400;
public static int RUX = 800;
public static int RUY = 800;

    /// <summary>
    /// Factor applied to the time spent inside the forest zone.
    /// </summary>
    public static  float SnowValue = 2.0f;
    public static void Init()
	{
		// The four corners come from combining the two bounds pairs; later code reads the
		// bottom-left and top-right ones as the zone's limits.
		LeftBottomPoint = new CellOrd(new Vctor2(LBX, LBY));
		RightBottomPoint = new CellOrd(new Vctor2(RUX, LBY));

		LeftUpPoint = new CellOrd(new Vctor2(LBX, RUY));
		RightUpPoint = new CellOrd(new Vctor2(RUX, RUY));

		ForestLeftBottom = LeftBottomPoint.GetReal();
		ForestRightBottom = RightBottomPoint.GetReal();
		ForestLeftUp = LeftUpPoint.GetReal();
		ForestRightUp = RightUpPoint.GetReal();
	}

	static float Distance(Vctor2 vec1,Vctor2 vec2)
	{
		// Snaps both positions to cell centers before measuring, so the distance is between
		// centers and not raw positions.
		CellOrd CellCenter1 = new CellOrd(vec1);
		CellOrd CellCenter2 = new CellOrd(vec2);

		CellReal Cellpos1 = CellCenter1.GetReal();
		CellReal Cellpos2 = CellCenter2.GetReal();
		return Cellpos1.Distance(Cellpos2);

	}

	static float min(float x,float y)
	{
		return x<y?x:y;
	}

	static float max(float x,float y)
	{
		return x>y?x:y;
	}
	/// <summary>
	/// Bounding-box overlap test, a cheap way to rule out segments that cannot meet before the
	/// cross-product test.
	/// </summary>
	private static bool IsRectCross(CellReal p1, CellReal p2, CellReal q1,CellReal q2)
	{
		bool ret = min(p1.x, p2.x) <= max(q1.x, q2.x)
			&& min(q1.x, q2.x) <= max(p1.x, p2.x)
			&& min(p1.y, p2.y) <= max(q1.y, q2.y)
			&& min(q1.y, q2.y) <= max(p1.y, p2.y);
		return ret;
	}

	private static bool IsLineSegmentCross(CellReal P1, CellReal P2, CellReal Q1,CellReal Q2)
	{
		// Each side of each segment must lie strictly on opposite sides of the other (product <
		// 0), so touching at an endpoint or lying on the same line does not count.
		if ((((Q1.x - P1.x) * (Q1.y - Q2.y) - (Q1.y - P1.y) * (Q1.x - Q2.x)) *
			 ((Q1.x - P2.x) * (Q1.y - Q2.y) - (Q1.y - P2.y) * (Q1.x - Q2.x))) < 0
			&& (((P1.x - Q1.x) * (P1.y - P2.y) - (P1.y - Q1.y) * (P1.x - P2.x)) *
				((P1.x - Q2.x) * (P1.y - P2.y) - (P1.y - Q2.y) * (P1.x - P2.x))) < 0)
		{
			return true;
		}

		return false;
	}


		//计算交点
	private static bool GetCrossPoint(CellReal p1, CellReal p2, CellReal q1, CellReal q2,ref float x, ref float y)
	{
		// x and y are written only when a crossing exists; on false the caller's values stay as
		// they were.
		if (IsRectCross(p1, p2, q1, q2) && IsLineSegmentCross(p1, p2, q1, q2))
		{
			float b, a;
			// Closed-form line intersection: each coordinate is a ratio of terms built from the
			// two segments' endpoints.
			a = (q2.x - q1.x) * (p1.y - p2.y) - (p2.x - p1.x) * (q1.y - q2.y);
			b = (p1.y - q1.y) * (p2.x - p1.x) * (q2.x - q1.x) + q1.x * (q2.y - q1.y) * (p2.x - p1.x) -
				p1.x * (p2.y - p1.y) * (q2.x - q1.x);
			x = b / a;
			a = (p1.x - p2.x) * (q2.y - q1.y) - (p2.y - p1.y) * (q1.x - q2.x);
			b = p2.y * (p1.x - p2.x) * (q2.y - q1.y) + (q2.x - p2.x) * (q2.y - q1.y) * (p1.y - p2.y) -
				q2.y * (q1.x - q2.x) * (p2.y - p1.y);
			y = b / a;
			return true; //存在交点 
		}
		return false; //不存在交点
	}

	//求射线A,B 与四条线段是否存在焦点,返回交点
	static bool GetPointCrossBlackForest(CellReal pA, CellReal pB, List<CellReal> pointVec)
	{
	
		//黑森林范围
		bool hasCross = false;
		// x and y are reused for all four edges; each hit is copied into a new CellReal, so later
		// edges do not overwrite earlier results.
		float x = 0, y = 0;

		// Edges are tested in the order bottom, left, right, top, so pointVec holds crossings in
		// that order and not by distance.
		if (GetCrossPoint(pA, pB, ForestLeftBottom, ForestRightBottom, ref x, ref y))
		{
			hasCross = true;
			pointVec.Add(new CellReal(x, y));
		}

		if (GetCrossPoint(pA, pB, ForestLeftBottom, ForestLeftUp, ref x, ref y))
		{
			hasCross = true;
			pointVec.Add(new CellReal(x, y));
		}

		if (GetCrossPoint(pA, pB, ForestRightBottom, ForestRightUp, ref x, ref y))
		{
			hasCross = true;
			pointVec.Add(new CellReal(x, y));
		}

		if (GetCrossPoint(pA, pB, ForestLeftUp, ForestRightUp, ref x, ref y))
		{
			hasCross = true;
			pointVec.Add(new CellReal(x, y));
		}

		return hasCross;
	}

	static bool  IsPointInBlackForest(Vctor2 vec)
	{
		//矩形
		if (vec.x >= LeftBottomPoint.x && vec.x <= RightUpPoint.x &&
			vec.y >= LeftBottomPoint.y && vec.y <= RightUpPoint.y)
		{
			return true;
			}
		return false;
	}

	static bool TestBlackForest(CellReal pA, CellReal pB,List<CellReal> vec)
	{
		if (GetPointCrossBlackForest(pA,pB,vec))
		{
				return true;
			}
		return false;
	}

	//获得雪地相关数据
	public static int GetForestEffectDate(Vctor2 start,Vctor2 end,float realSpeed)
	{
		int total = 0;
		List<CellReal> pointVec = new List<CellReal>();
		bool startIsInBlackForest = IsPointInBlackForest(start);
		bool endIsInBlackForest = IsPointInBlackForest(end);
		CellOrd centerA = new CellOrd(start);
		CellOrd centerB = new CellOrd(end);
		CellReal cellA = centerA.GetReal();
		CellReal cellB = centerB.GetReal();
		// Whole route inside: all distance is slowed. Example: realSpeed 8, distance 3, SnowValue
		// 2 gives ceil(48) = 48.
		if (startIsInBlackForest && endIsInBlackForest)
		{
			float dis1 = cellA.Distance(cellB);
			int time1 = Mathf.CeilToInt(realSpeed * dis1 * SnowValue);
			total += time1;
			return total;
		}
		else if (startIsInBlackForest && !endIsInBlackForest)
		{
			TestBlackForest(cellA, cellB, pointVec);
			for (int i = 0; i < pointVec.Count; i++)
			{
				// A crossing within 1 in x and 0.866 in y of either endpoint's cell center is
				// treated as that endpoint's own cell and skipped.
				if (Mathf.Abs(pointVec[i].x - cellA.x) < 1 && Mathf.Abs(pointVec[i].y - cellA.y) < 0.866f)
				{
					continue;
				}

				if (Mathf.Abs(pointVec[i].x - cellB.x) < 1 && Mathf.Abs(pointVec[i].y - cellB.y) < 0.866f)
				{
					continue;
				}

				// The first crossing that survives splits the route: start-to-crossing is slowed,
				// crossing-to-end is plain. Each part is rounded up on its own.
				float dis = cellA.Distance(pointVec[i]);
				int time = Mathf.CeilToInt(realSpeed * dis*SnowValue);
				total += time;
				dis = cellB.Distance(pointVec[i]);
				time = Mathf.CeilToInt(realSpeed * dis);
				total += time;
				break;

			}

			// When no crossing survived, the first raw crossing is used anyway. If there is none,
			// the crossing is the start cell itself, so the whole route is charged as plain.
			if (total == 0)
			{
				CellReal cross = pointVec.Count > 0 ? pointVec[0] : cellA;
				total = Mathf.CeilToInt(realSpeed * cellA.Distance(cross) * SnowValue)
					+ Mathf.CeilToInt(realSpeed * cellB.Distance(cross));
			}

			return total;
		}
		else if (!startIsInBlackForest && endIsInBlackForest)
		{
			TestBlackForest(cellA, cellB, pointVec);
			for (int i = 0; i < pointVec.Count; i++)
			{
				if (Mathf.Abs(pointVec[i].x - cellA.x) < 1 && Mathf.Abs(pointVec[i].y - cellA.y) < 0.866f)
				{
					continue;
				}

				if (Mathf.Abs(pointVec[i].x - cellB.x) < 1 && Mathf.Abs(pointVec[i].y - cellB.y) < 0.866f)
				{
					continue;
				}
				float dis = cellA.Distance(pointVec[i]);
				// Mirror of the start-inside case: the plain part comes first and the slowed part
				// ends at the target.
				int time = Mathf.CeilToInt(realSpeed * dis);
				total += time;
				dis = cellB.Distance(pointVec[i]);
				time = Mathf.CeilToInt(realSpeed * dis*SnowValue);
				total += time;
				break;

			}

			if (total == 0)
			{
				// With no crossing, the fallback point is the target cell, so the whole route is
				// again charged as plain.
				CellReal cross = pointVec.Count > 0 ? pointVec[0] : cellB;
				total = Mathf.CeilToInt(realSpeed * cellA.Distance(cross))
					+ Mathf.CeilToInt(realSpeed * cellB.Distance(cross) * SnowValue);
			}

			return total;
		}
		else if(!startIsInBlackForest && !endIsInBlackForest)
		{
			
			TestBlackForest(cellA, cellB, pointVec);

			// With fewer than two edge crossings the route never passes through the zone, and it
			// is charged as plain distance.
			if (pointVec.Count < 2)
			{
				float dis2 = cellA.Distance(cellB);
				int time2 = Mathf.CeilToInt(realSpeed * dis2);
				total += time2;
				}
			else
			{
				// Only the first two crossings are used. They are ordered by distance from the
				// start, so pointA is the entry and pointB is the exit.
				float dis2 = cellA.Distance(pointVec[0]);
				float dis3 = cellA.Distance(pointVec[1]);
				CellReal pointA;
				CellReal pointB;
				if (dis2 <= dis3)
				{
					pointA = pointVec[0];
					pointB = pointVec[1];
				}
				else
				{
					pointA = pointVec[1];
					pointB = pointVec[0];
				}

				float dis = cellA.Distance(pointA);
				int time = Mathf.CeilToInt(realSpeed * dis);
				total += time;
				dis = pointA.Distance(pointB);
				time = Mathf.CeilToInt(realSpeed * dis*SnowValue);
				total += time;

				dis = cellB.Distance(pointB);
				time = Mathf.CeilToInt(realSpeed * dis);
				total += time;
			}
		}

		return total;
	}




	/// <summary> 获得部队的基础速度 (路程/S)
	/// 部队当前速度=部队最小的速度
	/// </summary>
	public static float Get_Army_Base_Speed(int Hero_id, List<int> army_list,march_Type _type)
	{
		if (_type == march_Type.hero_go)
		{
			// Hero outbound marches ignore the troop list and use the fixed hero speed.
			return DataMgr.Instance.InitHeroSpeed;
		}
		if (army_list != null && army_list.Count > 0)
		{
			float min = 0f;
			float _spd = 0f;
			// Keeps the largest parsed table speed among the troops; despite its name, min holds
			// the maximum. Since this value multiplies distance to give time, the largest is the
			// slowest unit.
			for (int i = 0; i < army_list.Count; i++)
			{
				_spd = float.Parse(FGetTableValue.Get_Fight_Arms_Info(army_list[i], "speed"));
				if (_spd > min)
				{
					min = _spd;
				}
			}
			return min;
		}
		// With no troops, a non-zero hero id still gives the hero speed; otherwise 0, which makes
		// every march time 0.
		if (Hero_id != 0)
			return DataMgr.Instance.InitHeroSpeed;
		else
			return 0;

	}

	/// <summary> 获得加速比率 千分比
	/// 所有加成*100 ，返回值需要除以10000
	/// 
	/// </summary>
	public static int Get_March_Speed_Gain(int heroId, march_Type type)
	{
		int speedPer = 0;
		UserCastleInfo userCastle = DataMgr.CurCastleInfo;
		// Sums the percentage bonuses that apply to the march type. Hero marches add the
		// monster-march, explore-skill and general bonuses; trade, transport and donation marches
		// add only the trade bonus; every other type adds the march-speed skill and the general
		// bonus.
		switch (type)
		{
		case march_Type.hero_go:
		case march_Type.hero_back:
			speedPer += userCastle.Monster_March_Speed_Increase;
			speedPer += HeroMgr.Instance.HaveCurrentPre(heroId, SkillPropertyType.explore_speed);
			speedPer += userCastle.March_Speed_Increase;
			break;
		case march_Type.transport_res_go:
		case march_Type.transport_res_back:
		case march_Type.trade_go:
		case march_Type.trade_back:
		case march_Type.league_donation_go:
		case march_Type.league_donation_back:
			speedPer += userCastle.Trade_March_Speed_Increase;//资源交易相关移速部队速度
			break;
		default:
				speedPer += HeroMgr.Instance.HaveCurrentPre(heroId, SkillPropertyType.hero_march_speed);
				speedPer += userCastle.March_Speed_Increase;
			break;
		}
		return speedPer;
	}

	/// <summary>
	/// vip加成
	/// </summary>
	/// <returns></returns>
	static int Get_Vip_March_Speed_Gain(march_Type _type)
	{
		int speedPer = 0;
		// Without remaining VIP time the gain is 0.
		if (DataMgr.Instance.UserData.VipTime > 0)
		{
			Dictionary<string,string> dic = GetCurrentVipAttribute(DataMgr.Instance.UserData.VipLv);
			if (dic.ContainsKey("march_speed"))
			{
				speedPer = int.Parse(dic["march_speed"]);
			}
			if (_type == march_Type.hero_go || _type == march_Type.hero_back)
			{
				if (dic.ContainsKey("monster_march_speed"))
				{
					speedPer += int.Parse(dic["monster_march_speed"]);
				}
			}

		}
		// Scaled by 100 to match the other gains, which callers divide by 10000. Example:
		// march_speed 5 plus monster_march_speed 3 on a hero march gives 800.
		return speedPer*100;

	}
	/// <summary>
	/// 获取vip效果
	/// </summary>
	/// <returns>The vip effec.</returns>
	static Dictionary<string,string> GetCurrentVipAttribute(int vipLv)
	{
		Dictionary<string,string> dic = ConfigMgr.Instance.getLine(string.Format("vip_{0}",vipLv),"attribute_id", true);
		// Effect names split on ';' and values on '|' must line up by index; empty names are
		// skipped, and a repeated name keeps the later value.
		string[] key = dic["efffect_name"].Split(new char[]{';'});
		string[] value = dic["value"].Split(new char[]{'|'});
		Dictionary<string,string> res = new Dictionary<string,string>();
		for(int i =0,max = key.Length; i < max ; i ++)
		{
			if(string.IsNullOrEmpty(key[i]))
				continue;
			res[key[i]] = value[i];
		}
		return res;
	}

	/// <summary> 获得部队行进所需时间 (单位:秒 )
	/// 
	/// </summary>
	/// <returns>The march speed time.</returns>
	/// <param name="Hero_id">Hero_id.</param>
	/// <param name="list_Army">List_ army.</param>
	/// <param name="_Type">_ type.</param>
	public static int Get_March_Speed_Time(int Hero_id, List<int> list_Army, march_Type _Type, Vctor2 start,Vctor2 target)
	{
		float speed = Get_Army_Base_Speed(Hero_id, list_Army, _Type);
		int  gainCount = Get_March_Speed_Gain(Hero_id,_Type);
		// Gains shrink the time factor. Example: gainCount 2500 gives 10 / (0.25 + 1) = 8.
		speed = speed / ((gainCount / 10000f) + 1);
		return GetForestEffectDate(start, target, speed);
	}

	/// <summary>
	/// Same as the overload above, but the caller supplies the gain total.
	/// </summary>
	public static int Get_March_Speed_Time(int gainCount,int heroId, List<int> listArmy, march_Type type, Vctor2 start, Vctor2 target)
	{
		float speed = Get_Army_Base_Speed(heroId, listArmy, type);
		speed = speed / ((gainCount / 10000f) + 1);
		return GetForestEffectDate(start, target, speed);
	}

	/// <summary>
	/// Uses a ready time factor, skipping table lookups and gains.
	/// </summary>
	public static int Get_March_Speed_Time(float speed,Vctor2 start,Vctor2 target)
	{
		return GetForestEffectDate(start,target,speed);
	}

	public static bool Judge_March_Limit(int _time)
	{
		int castle_lv = DataMgr.Instance.UserData.Level;
		// Tiers are checked from the lowest level up, and the first matching tier decides. Level 4
		// with 1500 s fails the 20-minute tier and sets the cap to 20. Above level 10, every time
		// passes.
		if(castle_lv <=3 && _time > 10 * 60)
		{
			March_Time_Max = 10;
			return false;
		}
		else if(castle_lv <= 5 && _time > 20 * 60)
		{
			March_Time_Max = 20;
			return false;
		}
		else if(castle_lv <= 8 && _time > 30 * 60)
		{
			March_Time_Max = 30;
			return false;
		}
		else if(castle_lv <= 10 && _time > 60 * 60)
		{
			March_Time_Max = 60;
			return false;
		}
		return true;
	}

	public static void Show_March_limit_Tips()
	{
		// Reads March_Time_Max, so it is meaningful only after Judge_March_Limit has returned
		// false.
		UIMgr.Instance.PopupDialog ((Action)null, I18N.T ("prompt_info_43"), I18N.T ("magic_btn_4"),
			string.Format (I18N.T ("prompt_info_83"), March_Time_Max));
	}



}
